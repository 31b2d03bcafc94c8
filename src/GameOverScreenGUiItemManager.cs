/*
 * Runs the game-over screen for a caught fish, where the player can keep or release the catch.
 * Start creates a preview camera, blocks input for 0.5 s and counts plays toward a rating prompt.
 * When CoinsManager reports _addCoins, the keep and release buttons stay hidden until another
 * object calls ActiveButton through the static _instance. Keep and back add to the trophy count,
 * Release does not, and each of them disables the CoinsManager camera and returns to gameplay.
 */
using UnityEngine;

public class GameOverScreenGUiItemManager : GUIItemsManager
{
	public GameObject _ShowFishCamera;
	private GameObject mShowCamReference;
	public Transform _keepButton;
	public Transform _releaseButton;
	/// <summary>
	/// Assigned in Start, so it can only be used after this screen has started.
	/// </summary>
	public static GameOverScreenGUiItemManager _instance;

	public Transform _coinsimage;
	public MenuItemEntryAnim _coinsentry;
	public MenuItemExitAnim _coinsExit;
	public bool _check;

	/// <summary>
	/// Defaults to false, and only ActiveButton sets it to true; until then the back button does
	/// nothing.
	/// </summary>
	private bool mISActivateBackButton;

	void Awake()
	{
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads);
	}
	
	void Start()
	{
		Init();

		GameManager.instance._IsQuestCompletionScreenLoaded = false;
		_instance = this;
		_screenManager.DisableInput();
		Invoke ("EnableInput", 0.5f);

		ShowCamGeneration ();
		// Counts every game over. When the counter passes 10 a rating request is sent and the
		// counter reset, so with a starting value of 0 the 11th load sends it.
		GameManager.instance.RateCounter = GameManager.instance.RateCounter + 1;

		if(CoinsManager._instances._addCoins == true)
		{
			// While coins are being added, the choice buttons are hidden and back is blocked.
			_keepButton.transform.gameObject.SetActive(false);
			_releaseButton.transform.gameObject.SetActive(false);
			mISActivateBackButton = false;
		}

		SoundControll._instances.PlaySfx (eSound_Name.Game_Over_01_Sf);
		if (GameManager.instance.RateCounter > 10) {
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.RateApplication);
			GameManager.instance.RateCounter = 0;
		}
	}
	private void EnableInput()
	{
		_screenManager.EnableInput ();
	}
	
	public override void OnSelectedEvent( GUIItem item )
	{
		if (_screenManager != null) {
			if (item.name == "Release") {
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, "3");
				CoinsManager._instances.DisableCamrea();
				SoundControll._instances.PlaySfx (eSound_Name.Button_Click_Sf);
				_screenManager.LoadScreen ("GamePlayScreen");
				EventManager.GameStartTrigger();
			}
			if (item.name == "Keep") {
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, "3");
				SoundControll._instances.PlaySfx (eSound_Name.Button_Click_Sf);
				CoinsManager._instances.DisableCamrea();
				_screenManager.LoadScreen ("GamePlayScreen");
				// Only Keep increases the trophy fish count; Release just returns to gameplay.
				GameManager.instance.IncreaseTrophyFishCount();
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
			Destroy(mShowCamReference);
		}
	}
	private void ShowCamGeneration()
	{
		mShowCamReference = Instantiate(_ShowFishCamera);
	}

	/// <summary>
	/// Shows the keep and release buttons again and allows back, which then acts like Keep.
	/// </summary>
	public void ActiveButton()
	{
		_keepButton.transform.gameObject.SetActive(true);
		_releaseButton.transform.gameObject.SetActive(true);
		mISActivateBackButton = true;
	}
	
	public override void OnBackButton()
	{
		if (mISActivateBackButton) {
			SoundControll._instances.PlaySfx (eSound_Name.Button_Click_Sf);
			CoinsManager._instances.DisableCamrea ();
			_screenManager.LoadScreen ("GamePlayScreen");
			GameManager.instance.IncreaseTrophyFishCount ();
			EventManager.GameStartTrigger ();
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, "3");
		}
	}
	
}
