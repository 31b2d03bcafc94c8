using UnityEngine;

public class SettingScreenGuiItemManager : GUIItemsManager
{

	/// <summary>
	/// Use this for initialization to call Intial Values
	/// </summary>
	void Start()
	{
		Init();
	}

	/// <summary>
	/// Update is called once per frame.
	/// </summary>
	void Update()
	{
	
	}

	/// <summary>
	/// On Selected Event On when  user clicked on Button.
	/// </summary>
	/// <param name="item">Item.</param>
	public override void OnSelectedEvent(GUIItem item)
	{
		if (_screenManager != null)
		{
			if (item.name == "soundon")
			{
				SoundControll._instances.AudioListnerPlay();
			}
			else if(item.name == "soundoff")
			{
				SoundControll._instances.AudioListnerStop();
			}
			if (item.name == "Back")
			{
				SoundControll._instances.PlaySfx(eSound_Name.Button_Click_Sf);
				_screenManager.LoadScreen("MainMenuScreen");
			}
			if (item.name == "PushOn")
			{
				SoundControll._instances.PlaySfx(eSound_Name.Button_Click_Sf);
			}
			if (item.name == "PushOff")
			{
				SoundControll._instances.PlaySfx(eSound_Name.Button_Click_Sf);
			}

		}
	}
}
