using UnityEngine;

/// <summary>
/// Only caches the texture, its start time and its alpha; nothing else happens.
/// </summary>
public class ChangeColor : MonoBehaviour {

	public float alphaValue ;
	public float _speed ;
	
	GUITexture mMyTransForm ;
	float mtime ;
	float a1;
	void Start () {
	
		mMyTransForm = GetComponent<GUITexture>();
		mtime = Time.time ;
		a1 = mMyTransForm.color.a ;
	}
}
