/*
 * Runs the main menu. Awake sets up the external interface, shows a top banner and 2 s later
 * decides whether the remove-ads button is shown. Buttons pass through an else-if chain that loads
 * the target screen and, for most targets, deactivates ActiveEnv. Sound on/off is checked
 * separately. The remove-ads purchase reports back through InAppPurchase, which saves the result
 * in PlayerPrefs, and back quits the application.
 */
using UnityEngine;

public class MainMenuScreenGuiItemManager : GUIItemsManager
{
	public GameObject _removeAddButton;
	void Awake()
	{
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Initialize);
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads);
		// Calls custom after 2 s, once the initialize request has had time to take effect.
		Invoke ("custom",2f);
	}
	
	void Start()
	{
		Init();
		SoundControll._instances.currentSoundValue = 0;
	
		// ActiveEnv is null-checked here, but the navigation branches below call it without a
		// check.
		if (ActiveEnv._instances != null) {
			ActiveEnv._instances.ActiveObject();
		}
	}

	void custom()
	{
		// The remove-ads button is shown only in Free builds where "RemoveAdd" is not 1; Premium
		// and Custom builds always hide it.
		switch (ExternalInterfaceHandler.Instance.BuildType)
		{
		case eEXTERNAL_Build_Type.Free:
			_removeAddButton.SetActive(true);
			if (PlayerPrefs.GetInt("RemoveAdd") == 1) {
				_removeAddButton.SetActive(false);
			}
			break;
		case eEXTERNAL_Build_Type.Premium:
			_removeAddButton.SetActive(false);
			break;
		case eEXTERNAL_Build_Type.Custom:
			_removeAddButton.SetActive(false);
			break;
		default:
			break;
		}
	}
	
	public override void OnSelectedEvent( GUIItem item )
	{
		if (_screenManager != null) {
			if (item.name == "Tutorial") {
				SoundControll._instances.PlaySfx (eSound_Name.Button_Click_Sf);
				_screenManager.LoadScreen ("TutorialScreen");
			}
			else if (item.name == "Removeadds") {
				SoundControll._instances.PlaySfx (eSound_Name.Button_Click_Sf);
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppNonConsumable, "1", InAppPurchase);
			}else if (item.name == "GoFishing") {
				GameManager.instance._LoadBackScreen = "MainMenuScreen";
				_screenManager.LoadScreen ("EnviromentSelectionScreen");
				SoundControll._instances.PlaySfx (eSound_Name.Button_Click_Sf);
				ActiveEnv._instances.DeactiveObject();
			}else if(item.name == "Settings")
			{
				SoundControll._instances.PlaySfx (eSound_Name.Button_Click_Sf);
				_screenManager.LoadScreen("SettingScreen");
				ActiveEnv._instances.DeactiveObject();
			}
			else if(item.name == "Trophies")
			{
				SoundControll._instances.PlaySfx (eSound_Name.Button_Click_Sf);
				_screenManager.LoadScreen("TrophyScreen");
				ActiveEnv._instances.DeactiveObject();
			}
			else if(item.name == "Collection")
			{
				SoundControll._instances.PlaySfx (eSound_Name.Button_Click_Sf);
				_screenManager.LoadScreen("CollectionScreen");
				ActiveEnv._instances.DeactiveObject();
			}
			else if(item.name == "Aquarium")
			{
				SoundControll._instances.PlaySfx (eSound_Name.Button_Click_Sf);
				ActiveEnv._instances.DeactiveObject();
				_screenManager.LoadScreen("AquariumUIScreen");
			}
		
			// This is a separate if, so a sound item is tested even after the navigation chain
			// above has run.
			if (item.name == "soundon") {
				SoundControll._instances.AudioListnerPlay();
			}
			
			else if (item.name == "soundoff") {
				SoundControll._instances.AudioListnerStop();
			}
		}
	}
	
	void VideoCallback(eEXTERNAL_REQ_TYPE reqType,string requestedId,string receivedStatus)
	{
		switch (reqType) {
		case eEXTERNAL_REQ_TYPE.Show_Video_Ads:
			if(receivedStatus == "true")
			{
				switch (requestedId) {
				case ("1"):
					Debug.Log("video add complete call back");
					break;
				default:
					break;
				}
			}
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Handles replies to both consumable and non-consumable requests, and acts only when the
	/// status is the string "true".
	/// </summary>
	void InAppPurchase(eEXTERNAL_REQ_TYPE reqType,string requestedId,string receivedStatus)
	{
		Debug.Log("InAppPurchase().....Data Received..." + receivedStatus);
		switch (reqType) {
		case eEXTERNAL_REQ_TYPE.InAppConsumable:
			if(receivedStatus == "true")
			{
				switch (requestedId) {
				case ("1"):
					Debug.Log("InAppConsumable: Request 1 completed");
					break;
				case ("2"):
					Debug.Log("InAppConsumable: Request 2 completed");
					break;
				case ("3"):
					
					break;
				default:
					break;
				}
			}
			else
			{
				
			}
			break;
		case eEXTERNAL_REQ_TYPE.InAppNonConsumable:
			if(receivedStatus == "true")
			{
				switch (requestedId) {
				case ("1"):
					// Saves the remove-ads purchase so custom keeps the button hidden on later
					// launches, and hides it now.
					PlayerPrefs.SetInt("RemoveAdd",1);
					_removeAddButton.SetActive(false);
					Debug.Log("InAppNonConsumable: Request 1 completed");
					break;
				case ("2"):
					Debug.Log("InAppNonConsumable: Request 1 completed");
					break;
				case ("3"):
					
					break;
				default:
					break;
				}
			}
			else
			{
				
			}
			break;
		default:
			Debug.Log("InAppPurchase()....Invalid received Data");
			break;
		}
	}
	public override void OnBackButton()
	{
		// Back on the main menu asks the external interface to quit the application.
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.ApplicationQuit);
	}
}
