/*
 * Shows the caught object after a game over on the collection path: it names the object, creates a
 * preview camera and blocks input for half a second. "AddToCollection" and the back button both
 * increment the collection count, request a full-screen ad and return to gameplay. The preview
 * camera is destroyed once the exit animation finishes.
 */
using UnityEngine;

public class GameOverCollectionScreenGuiItemManager : GUIItemsManager
{
	public GameObject _ShowFishCamera;
	private GameObject mShowCamReference;
	
	public GUIText _ObjectName;
	
	void Awake()
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads);
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
	}
	
	void Start()
	{
		Init();
		ShowCamGeneration ();
		_screenManager.DisableInput();

		GameManager.instance._IsQuestCompletionScreenLoaded = false;
		// Input comes back 0.5 s later through EnableInput, so a press that carries over cannot
		// hit this screen at once.
		Invoke ("EnableInput", 0.5f);
	}

	void EnableInput()
	{
		_screenManager.EnableInput ();
	}
	
	public override void OnSelectedEvent( GUIItem item )
	{
		if (_screenManager != null) {
			if (item.name == "AddToCollection") {
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, "3");
				SoundControll._instances.PlaySfx (eSound_Name.Button_Click_Sf);
				GameManager.instance.IncreaseCollectionObjectCount();
				_screenManager.LoadScreen ("GamePlayScreen");
				EventManager.GameStartTrigger();
			}
		}
	}
	
	public override void OnEntryAnimationCompleted()
	{
		
	}
	
	public override void OnExitAnimationCompleted()
	{
		if (mShowCamReference != null) {
			// The preview camera belongs to this screen and is removed only here, after the exit
			// animation.
			Destroy(mShowCamReference);
		}
	}

	void ShowCamGeneration()
	{
		_ObjectName.text = GameManager.instance._StoreFishName.ToString ();

		mShowCamReference = Instantiate(_ShowFishCamera);
	}
    
    /// <summary>
    /// Does the same as "AddToCollection" but plays no click sound and sends the ad request after
    /// the screen load.
    /// </summary>
    public override void OnBackButton()
    {
		GameManager.instance.IncreaseCollectionObjectCount();
		_screenManager.LoadScreen ("GamePlayScreen");
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, "3");
		EventManager.GameStartTrigger();
    }
	
}
