using UnityEngine;

/// <summary>
/// A button on a GUITexture: a press and a release both on it select it, while it is enabled and
/// its screen takes input. It shows _texSelectedState while pressed and _texDisabledState while
/// disabled.
/// </summary>
public class GUIItemButton : GUIItem
{
	public Texture2D _texNormalState, _texSelectedState, _texDisabledState;
	private bool mbMouseClicked, mbDisabled;

	void Update()
	{
		if (mbDisabled || _guiItemsManager == null || !_guiItemsManager.RespondsToInput())
			return;
		GUITexture texture = GetComponent<GUITexture>();
		if (Input.GetMouseButtonDown(0) && texture.HitTest(Input.mousePosition))
		{
			mbMouseClicked = true;
			texture.texture = _texSelectedState;
		}
		if (Input.GetMouseButtonUp(0) && mbMouseClicked)
		{
			mbMouseClicked = false;
			texture.texture = _texNormalState;
			if (texture.HitTest(Input.mousePosition))
				_guiItemsManager.OnSelectedEvent(this);
		}
	}

	public void setDisabled(bool disabled)
	{
		mbDisabled = disabled;
		mbMouseClicked = false;
		GetComponent<GUITexture>().texture = disabled ? _texDisabledState : _texNormalState;
	}
}
