/*
 * On wake, deactivates background full ads and requests that banner ads be hidden; on start, it
 * initialises and loads MainMenuScreen.
 */
using UnityEngine;

public class LoadingScreenUIManager : GUIItemsManager 
{
	private void Awake() 
	{
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Deactivate;
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty, null);
	}
	
	private void Start () 
	{
		Init();
		_screenManager.LoadScreen("MainMenuScreen");
	}
}
