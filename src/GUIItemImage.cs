using UnityEngine;

/// <summary>
/// Type is assigned in Start, so it is unset before then.
/// </summary>
public class GUIItemImage : GUIItem {
	// Use this for initialization
	void Start () {
		meGUIItemType = eGUI_ITEM_TYPE.Image;
	}
}
