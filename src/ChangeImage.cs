/*
 * Cycles _Object's renderer texture through _image, switching once more than _delay seconds pass
 * and wrapping to the first entry after the last.
 */
using UnityEngine;

public class ChangeImage : MonoBehaviour {
	public Transform _Object;
	public Texture[] _image;
	float mtime;
	public float _delay;
	int counter =0;
	
	
	void Start () {
		mtime = Time.time;
        
	}
	
	
	void Update () {
        

		if(Time.time-mtime>_delay)
		{
            
			mtime = Time.time;
			if(counter>=_image.Length)
			{
				counter = 0;
			}
            
			_Object.transform.GetComponent<Renderer>().material.mainTexture = _image[counter];
			counter++;
		}
	}
}
