/*
 * Scales this GUIText's font in proportion to screen width over 480 pixels.
 */
using UnityEngine;

public class ResizeGUIText : MonoBehaviour 
{
	public GUIText _coinstext;
	
    void Start () 
	{
		GetComponent<GUIText>().fontSize = GetComponent<GUIText>().fontSize * Screen.width / 480;

	
	}
	
}
