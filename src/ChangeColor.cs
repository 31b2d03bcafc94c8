/*
 * Caches the attached GUITexture, the start time and the texture's starting alpha when the
 * component starts.
 */
using UnityEngine;

public class ChangeColor : MonoBehaviour {

	public float alphaValue ;
	public float _speed ;
	
	GUITexture mMyGuiTexture ;
	float mtime ;
	float mStartAlpha;
	void Start () {
	
		mMyGuiTexture = GetComponent<GUITexture>();
		mtime = Time.time ;
		mStartAlpha = mMyGuiTexture.color.a ;
	}
}
