/*
 * Tags the item as text, first scaling its font by screen height over 320, so a 640-pixel-tall
 * screen doubles it.
 */
using UnityEngine;

public class GUIItemText : GUIItem {
	public bool _ResizeFontSize=true;
	// Use this for initialization
	void Start () {
		if (_ResizeFontSize) {
			GetComponent<GUIText>().fontSize=(int)(((float)Screen.height/320f)*GetComponent<GUIText>().fontSize);
		}
		meGUIItemType = eGUI_ITEM_TYPE.Text;
	}
}
