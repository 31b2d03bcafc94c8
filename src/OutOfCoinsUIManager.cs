/*
 * Runs the out-of-coins popup. Each button plays a click and then closes the popup, switches to
 * the coin store, or requests a rewarded video. Closing, the back button and a successful video
 * each re-enable input on the game manager's screen manager. Each then sets the state to Exiting
 * and registers CustomDestroy, so the popup's object is destroyed when its exit animation
 * finishes.
 */
using UnityEngine;


public class OutOfCoinsUIManager : GUIItemsManager 
{
	private GameManager mGameManager;
	
	private void Start()
	{
		Init();
		mGameManager = GameManager.instance;
	}
	
	public override void OnSelectedEvent(GUIItem item)
	{
		Debug.Log(item.name);
		
		// Selections are ignored until the manager has settled; this braceless if covers the whole
		// else-if chain below, since the else binds to the inner if.
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
			if(item.name == "CloseButton")
		{
			SoundControll._instances.PlaySfx(SoundControll.eSfxClipType.generalButton);
			mGameManager._screenManager.EnableInput();
			State = eGUI_ITEMS_MANAGER_STATE.Exiting;
			onExitCompleteCallBack = CustomDestroy;
		}
		else if(item.name == "GetCoinsButton")
		{
			Debug.Log(_screenManager.gameObject.name);
			Debug.Log("gameManager ScreenManager = " + mGameManager._screenManager.gameObject.name);
			
			Debug.Log("GetCoinsButton");
			SoundControll._instances.PlaySfx(SoundControll.eSfxClipType.generalButton);
			// Requires an active object named "OutofCoinsScreen"; Find does not see inactive
			// objects.
			GameObject.Find("OutofCoinsScreen").gameObject.SetActive(false);
			mGameManager._screenManager.LoadScreen("CoinStoreScreen_Mac");
		}
		else if(item.name == "FreeCashButton")
		{
			SoundControll._instances.PlaySfx(SoundControll.eSfxClipType.generalButton);
			// Request id "1" is matched in VideoCallback, which grants 100 coins and closes the
			// popup only when the status string is "true".
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Video_Ads, "1", VideoCallback);
		}
	}
	
	private void CustomDestroy() {
		Destroy(gameObject);
	}
	
	private void VideoCallback(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus)
	{
		switch(reqType)
		{
		case eEXTERNAL_REQ_TYPE.Show_Video_Ads:
			if(receivedStatus == "true")
			{
				switch(requestedId)
				{
					case "1":
					ScoreManager.Instance.AddCoins(100);
					mGameManager._screenManager.EnableInput();
					State = eGUI_ITEMS_MANAGER_STATE.Exiting;
					onExitCompleteCallBack = CustomDestroy;
					break;
				}
			}
			break;
		}
	}
	
	public override void OnBackButton()
	{
		SoundControll._instances.PlaySfx(SoundControll.eSfxClipType.generalButton);
		mGameManager._screenManager.EnableInput();
		State = eGUI_ITEMS_MANAGER_STATE.Exiting;
		onExitCompleteCallBack = CustomDestroy;
	}
}
