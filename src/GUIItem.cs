using UnityEngine;

public enum eGUI_ITEM_TYPE { Image, Text, Button }

/// <summary>
/// An item of a screen. The screen's Init hands it _guiItemsManager, which it notifies when selected.
/// </summary>
public class GUIItem : MonoBehaviour
{
	public GUIItemsManager _guiItemsManager;
	public eGUI_ITEM_TYPE meGUIItemType;
	public Camera ar;

	public void setCamera(Camera pCam)
	{
		ar = pCam;
	}
}
