/*
 * Drags t1 horizontally. A press that hits it stores the pointer's offset in viewport units, and
 * while the button is held its x follows the pointer minus that offset.
 */
using UnityEngine;

public class movehit : MonoBehaviour {

	public GUITexture t1 ; 
	
	
	private float dragOffset;
	private float newMousePos;
	void Start () {
	
	}
	
	void Update () {
		if(Input.GetMouseButtonDown(0) && t1.HitTest(Input.mousePosition))
		{
			newMousePos = Input.mousePosition.x/Screen.width;
			dragOffset = Input.mousePosition.x/Screen.width - t1.transform.position.x;
		}
		
		if(Input.GetMouseButton(0))
		{
			newMousePos = Input.mousePosition.x/Screen.width;
			t1.transform.position = new Vector3(newMousePos - dragOffset,t1.transform.position.y,t1.transform.position.z);
		}
		
	}
}
