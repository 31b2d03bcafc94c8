using UnityEngine;

/// <summary>
/// The aquarium screen ("AquariumUIScreen"): Back and the back key return to the main menu.
/// </summary>
public class AquariumScreen : GUIItemsManager
{
	void Start()
	{
		Init();
	}

	public override void OnSelectedEvent(GUIItem item)
	{
		if (item.name == "Back")
			OnBackButton();
	}

	public override void OnBackButton()
	{
		SoundControll._instances.PlaySfx(eSound_Name.Button_Click_Sf);
		_screenManager.LoadScreen("MainMenuScreen");
	}
}
