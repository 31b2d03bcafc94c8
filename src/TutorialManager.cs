/*
 * Drives the tutorial screen. Awake requests a top banner ad. The Back item and the device back
 * key each play the click sound and load MainMenuScreen.
 */
using UnityEngine;

public class TutorialManager : GUIItemsManager 
{
	public GUITexture _TapToThow;

    private void Awake()
    {
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads, string.Empty);
    }
	void Start()
	{
		Init ();
	}

	/// <summary>
	/// On Selected Event On when  user clicked on Button.
	/// </summary>
	/// <param name="item">Item.</param>
	public override void OnSelectedEvent (GUIItem item)
	{
		// Item presses are ignored while no screen manager is set; OnBackButton has no such check.
		if (_screenManager != null)
		{
			if (item.name == "Back")
			{
				SoundControll._instances.PlaySfx(eSound_Name.Button_Click_Sf);
				_screenManager.LoadScreen("MainMenuScreen");
			}
		}
	}
    public override void OnBackButton()
    {
        SoundControll._instances.PlaySfx(eSound_Name.Button_Click_Sf);
        _screenManager.LoadScreen("MainMenuScreen");
    }
}
