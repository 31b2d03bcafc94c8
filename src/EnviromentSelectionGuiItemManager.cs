/*
 * Runs the environment selection screen, where each environment button either starts gameplay in
 * an owned environment or offers to unlock it for coins. Ownership is kept in PlayerPrefs keys
 * "Envirement1" to "Envirement6", where 0 means locked, and prices come from GameManager's
 * _iEnviromentUnlockCost. Pond and River are bought directly on the button press. Sea, Lake, Beach
 * and DeepSea store an id in mEnvID and open a confirmation screen, whose "Yes" calls
 * SetEnvironment. The flags mButtonsActive and mUnlockPage record which overlay is open, and both
 * the environment buttons and OnBackButton depend on them.
 */
using UnityEngine;

public class EnviromentSelectionGuiItemManager : GUIItemsManager
{
	/// <summary>
	/// Shows the player's coin balance; Start, SetEnvironmentLocks and UpdateCoins refresh it from
	/// ScoreManager.
	/// </summary>
	public GUIText _CoinsText;
	/// <summary>
	/// Price labels: element i-1 belongs to key "Envirement"+i, so this array must be no longer
	/// than _iEnviromentUnlockCost.
	/// </summary>
	public GUIText[] _EnviromentGuitext;
	public GUITexture[] _coinsPurcahsePopUp;
	/// <summary>
	/// Lock overlays: element i belongs to key "Envirement"+(i+3), so element 0 is environment 3.
	/// </summary>
	public GUITexture[] _EnvironmentLockImgs;
	public GameObject[] _PurchaseScreen;
	public GUIItemButton _BackButton;
	public Texture2D _BackNormalTexture;
	public Texture2D _BackPressedTexture;
	
	/// <summary>
	/// True while the purchase confirmation screen is closed; OnBackButton reads it to tell the two
	/// overlays apart.
	/// </summary>
	private bool mUnlockPage = true;
	/// <summary>
	/// Starts false and only becomes true in DeActiveCoins or DeActivatePurchaseScreen; the
	/// environment and Back buttons ignore presses while it is false.
	/// </summary>
	private bool mButtonsActive;
	/// <summary>
	/// Pending purchase chosen before the confirmation screen opens: 1 Sea, 2 Lake, 3 Beach, 4
	/// DeepSea; SetEnvironment reads it.
	/// </summary>
	private int mEnvID;

	void Awake()
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads);
	}

	void Start()
	{
		// GetInt returns 0 for a missing key, so on the first run environments 1 and 2 are marked
		// as owned.
		if (PlayerPrefs.GetInt("Envirement1") == 0) {
			PlayerPrefs.SetInt ("Envirement1", 1);
			PlayerPrefs.SetInt ("Envirement2", 1);
		}
		ShowEnviromentTextValue();
		Init();
		ObjectGenEditor._instance.Reset ();
		// Hides the coin popup and sets mButtonsActive, which the environment buttons need before
		// they respond.
		DeActiveCoins();
		SetEnvironmentLocks ();
		_CoinsText.text = ScoreManager.Instance.GetCoins() + string.Empty;
	}

	public override void OnSelectedEvent( GUIItem item )
	{
		if (_screenManager != null) {
			if (item.name == "Close") {
				SoundControll._instances.PlaySfx (eSound_Name.Button_Click_Sf);
				// Closing the confirmation screen without buying leaves mEnvID set, but nothing
				// reads it until the next "Yes".
				DeActivatePurchaseScreen();
			}
			if (item.name == "Yes") {
				SoundControll._instances.PlaySfx (eSound_Name.Button_Click_Sf);
				DeActivatePurchaseScreen();
				// The confirmation screen is closed first, and then the coins for the pending
				// mEnvID are taken.
				SetEnvironment();
			}
			if (item.name == "CoinsButtonNo") {
				SoundControll._instances.PlaySfx (eSound_Name.Button_Click_Sf);
				DeActiveCoins();
			}
			if (item.name == "CoinsButtonYes") {
				SoundControll._instances.PlaySfx (eSound_Name.Button_Click_Sf);
				// Asks for a rewarded video under request id "1"; VideoCallback gives the coins
				// only if the reply matches that id.
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Video_Ads, "1", VideoCallback);
			}
			if (item.name == "GetCoinsButton") {
				Debug.Log("GetCoinsButton");
				SoundControll._instances.PlaySfx (eSound_Name.Button_Click_Sf);
				// Records that the coin store was opened from here; only popup element 2 is hidden
				// before the screen changes.
				GameManager.instance._isCoinstoreFromMapScreen = true;
				_coinsPurcahsePopUp[2].gameObject.SetActive(false);
				_screenManager.LoadScreen ("CoinStoreScreen_Mac");
			}
			if (item.name == "SeaEnviroment" && mButtonsActive == true) {
				SoundControll._instances.PlaySfx (eSound_Name.Button_Click_Sf);
				// Locked and affordable opens the confirmation screen, locked and too expensive
				// opens the coin popup, and owned starts play at once.
				if (PlayerPrefs.GetInt("Envirement5") == 0) {
					if(ScoreManager.Instance.GetCoins() >= GameManager.instance._iEnviromentUnlockCost[4])
					{
						mEnvID=1;
						ActivatePurchaseScreen();
					}
					else
					{
						ActiveCoins();
					}
				}
				else
				{
					// currentSoundValue takes a different number for each environment (Pond 1,
					// Lake 2, Sea 3, Beach 4, DeepSea 5, River 6).
					SoundControll._instances.currentSoundValue = 3;
					GameManager.instance._eCurrentEnviroment = GameManager._eEnvriromentType.See;
					EventManager.GameStartTrigger();
					_screenManager.LoadScreen ("GamePlayScreen");
				}


			}
			if (item.name == "LakeEnviroment" && mButtonsActive == true) {
				SoundControll._instances.PlaySfx (eSound_Name.Button_Click_Sf);
				if (PlayerPrefs.GetInt("Envirement4") == 0) {
					if(ScoreManager.Instance.GetCoins() >= GameManager.instance._iEnviromentUnlockCost[3])
					{
						mEnvID=2;
						ActivatePurchaseScreen();
					}
					else
					{
						ActiveCoins();
					}
					
				}
				else
				{
					SoundControll._instances.currentSoundValue = 2;
					GameManager.instance._eCurrentEnviroment = GameManager._eEnvriromentType.lake;
					EventManager.GameStartTrigger();
					_screenManager.LoadScreen ("GamePlayScreen");
				}


			}
			if (item.name == "PondEnviroment" && mButtonsActive == true) {
				SoundControll._instances.PlaySfx (eSound_Name.Button_Click_Sf);
				// Pond and River skip the confirmation screen: with enough coins they load
				// gameplay, deduct the price and mark the key as owned in the same press.
				if (PlayerPrefs.GetInt("Envirement1") == 0) {
					SoundControll._instances.currentSoundValue = 1;
					if(ScoreManager.Instance.GetCoins() >= GameManager.instance._iEnviromentUnlockCost[0])
					{
						GameManager.instance._eCurrentEnviroment = GameManager._eEnvriromentType.Pond;
						EventManager.GameStartTrigger();
						_screenManager.LoadScreen ("GamePlayScreen");
						ScoreManager.Instance.DeductionOfCoins(GameManager.instance._iEnviromentUnlockCost[0]);
						PlayerPrefs.SetInt("Envirement1", 1);
						ShowEnviromentTextValue();
					}
					else
					{
						ActiveCoins();
					}
					
				}
				else
				{
					SoundControll._instances.currentSoundValue = 1;
					GameManager.instance._eCurrentEnviroment = GameManager._eEnvriromentType.Pond;
					EventManager.GameStartTrigger();
					_screenManager.LoadScreen ("GamePlayScreen");
				}


			}
			if (item.name == "RiverEnviroment" && mButtonsActive == true) {
				SoundControll._instances.PlaySfx (eSound_Name.Button_Click_Sf);
				SoundControll._instances.currentSoundValue = 6;
				if (PlayerPrefs.GetInt("Envirement2") == 0) {
					if(ScoreManager.Instance.GetCoins() >= GameManager.instance._iEnviromentUnlockCost[1])
					{
						GameManager.instance._eCurrentEnviroment = GameManager._eEnvriromentType.river;
						EventManager.GameStartTrigger();					
						_screenManager.LoadScreen ("GamePlayScreen");
						ScoreManager.Instance.DeductionOfCoins(GameManager.instance._iEnviromentUnlockCost[1]);
						PlayerPrefs.SetInt("Envirement2", 1);
						ShowEnviromentTextValue();
					}
					else
					{
						ActiveCoins();
					}
					
				}
				else
				{
					SoundControll._instances.currentSoundValue = 6;
					GameManager.instance._eCurrentEnviroment = GameManager._eEnvriromentType.river;
					EventManager.GameStartTrigger();					
					_screenManager.LoadScreen ("GamePlayScreen");
				}


			}
			if (item.name == "BeachEnviroment" && mButtonsActive == true) {
				SoundControll._instances.PlaySfx (eSound_Name.Button_Click_Sf);
				if (PlayerPrefs.GetInt("Envirement6") == 0) {
					if(ScoreManager.Instance.GetCoins() >= GameManager.instance._iEnviromentUnlockCost[5])
					{
						mEnvID=3;
						ActivatePurchaseScreen();
					}
					else
					{
						ActiveCoins();
					}
					
				}
				else
				{
					SoundControll._instances.currentSoundValue = 4;
					GameManager.instance._eCurrentEnviroment = GameManager._eEnvriromentType.wooden;
					EventManager.GameStartTrigger();
					_screenManager.LoadScreen ("GamePlayScreen");
				}


			}
			if (item.name == "DeepSeaEnviroment" && mButtonsActive == true) {
				SoundControll._instances.PlaySfx (eSound_Name.Button_Click_Sf);
				if(PlayerPrefs.GetInt("Envirement3") == 0)
				{
					if(ScoreManager.Instance.GetCoins() >= GameManager.instance._iEnviromentUnlockCost[2])
					{
						mEnvID=4;
						ActivatePurchaseScreen();
					}
					else
					{
						ActiveCoins();
					}
					
				}
				else
				{
					SoundControll._instances.currentSoundValue = 5;
					GameManager.instance._eCurrentEnviroment = GameManager._eEnvriromentType.deepsea;
					EventManager.GameStartTrigger();
					_screenManager.LoadScreen ("GamePlayScreen");
				}


			}
			if (item.name == "Back" && mButtonsActive == true) {
				SoundControll._instances.PlaySfx (eSound_Name.Button_Click_Sf);
				// GamePlayScreen is not used as a back target; it is turned into MainMenuScreen,
				// and the target is cleared after loading.
				if(GameManager.instance._LoadBackScreen == "GamePlayScreen")
				{
					GameManager.instance._LoadBackScreen = "MainMenuScreen";
				}
				_screenManager.LoadScreen (GameManager.instance._LoadBackScreen);
				GameManager.instance._LoadBackScreen = null;
			}
			
		}
	}

	/// <summary>
	/// Each case pairs a price index with its key: id 1 uses cost[4] and "Envirement5", id 2 uses
	/// cost[3]/"Envirement4", id 3 uses cost[5]/"Envirement6", and id 4 uses cost[2]/"Envirement3".
	/// Each case then refreshes the labels, the locks and the coin text.
	/// </summary>
	void SetEnvironment()
	{
		switch (mEnvID) {
		case 1:
			ScoreManager.Instance.DeductionOfCoins(GameManager.instance._iEnviromentUnlockCost[4]);
			PlayerPrefs.SetInt("Envirement5", 1);
			ShowEnviromentTextValue();
			SetEnvironmentLocks();
			break;
		case 2:
			ScoreManager.Instance.DeductionOfCoins(GameManager.instance._iEnviromentUnlockCost[3]);
			PlayerPrefs.SetInt("Envirement4", 1);
			ShowEnviromentTextValue();
			SetEnvironmentLocks();
			break;
		case 3:
			ScoreManager.Instance.DeductionOfCoins(GameManager.instance._iEnviromentUnlockCost[5]);
			PlayerPrefs.SetInt("Envirement6", 1);
			ShowEnviromentTextValue();
			SetEnvironmentLocks();
			break;
		case 4:
			ScoreManager.Instance.DeductionOfCoins(GameManager.instance._iEnviromentUnlockCost[2]);
			PlayerPrefs.SetInt("Envirement3", 1);
			ShowEnviromentTextValue();
			SetEnvironmentLocks();
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// For example, if "Envirement3" is 0 and cost[2] is 500, the third label reads "500Coins";
	/// owned environments get an empty label.
	/// </summary>
	void ShowEnviromentTextValue()
	{
		for (int i=1; i<=_EnviromentGuitext.Length; i++) {
			if (PlayerPrefs.GetInt("Envirement"+i) == 0) {
				_EnviromentGuitext[i-1].text = GameManager.instance._iEnviromentUnlockCost[i-1] + "Coins";
			}
			else
			{
				_EnviromentGuitext[i-1].text = string.Empty;
			}
		}
	}

	/// <summary>
	/// Closes the coin popup and enables the buttons again. The back button's selected texture
	/// shows which state the screen is in: pressed when no overlay is open, normal when one is.
	/// </summary>
	public void DeActiveCoins()
	{
		for (int i = 0; i < _coinsPurcahsePopUp.Length; i++) {
			_coinsPurcahsePopUp[i].gameObject.SetActive(false);
		}
		mButtonsActive = true;
		_BackButton.GetComponent<GUIItemButton>()._texSelectedState = _BackPressedTexture;
	}

	public void ActiveCoins()
	{
		for (int i = 0; i < _coinsPurcahsePopUp.Length; i++) {
			_coinsPurcahsePopUp[i].gameObject.SetActive(true);
		}
		_BackButton.GetComponent<GUIItemButton>()._texSelectedState = _BackNormalTexture;
		mButtonsActive = false;
	}

	public override void OnBackButton()
	{
		// The coin popup is open when buttons are inactive and the confirmation screen is closed,
		// so it is closed first.
		if (!mButtonsActive && mUnlockPage == true) {
			print("in coin active");
			SoundControll._instances.PlaySfx (eSound_Name.Button_Click_Sf);
			DeActiveCoins ();
		}
		else if(!mButtonsActive || mUnlockPage == false)
		{
			print("in purchase active");
			SoundControll._instances.PlaySfx (eSound_Name.Button_Click_Sf);
			DeActivatePurchaseScreen();
		}
		else{
			// With no overlay open, back leaves the screen exactly like the "Back" button.
			print("in else");
			SoundControll._instances.PlaySfx (eSound_Name.Button_Click_Sf);
			if(GameManager.instance._LoadBackScreen == "GamePlayScreen")
			{
				GameManager.instance._LoadBackScreen = "MainMenuScreen";
			}
			_screenManager.LoadScreen (GameManager.instance._LoadBackScreen);
			GameManager.instance._LoadBackScreen = null;
		}
	}

	void SetEnvironmentLocks()
	{
		for (int i=0; i<_EnvironmentLockImgs.Length; i++) {
			// Example: element 1 checks "Envirement4" and is shown while that key is 0.
			if(PlayerPrefs.GetInt("Envirement"+(i+3)) == 0)
			{
				_EnvironmentLockImgs[i].gameObject.SetActive(true);
			}
			else
			{
				_EnvironmentLockImgs[i].gameObject.SetActive(false);
			}
		}
		_CoinsText.text = ScoreManager.Instance.GetCoins() + string.Empty;
	}

	void VideoCallback(eEXTERNAL_REQ_TYPE reqType,string requestedId,string receivedStatus)
	{
		switch (reqType) {
		case eEXTERNAL_REQ_TYPE.Show_Video_Ads:
			// Only a reply of "true" for request "1" gives 100 coins and then closes the coin
			// popup.
			if(receivedStatus == "true")
			{
				switch (requestedId) {
				case ("1"):
					ScoreManager.Instance.AddCoins(100);
					UpdateCoins();
					DeActiveCoins();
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

	void UpdateCoins()
	{
		_CoinsText.text = ScoreManager.Instance.GetCoins() + string.Empty;
	}

	void ActivatePurchaseScreen()
	{
		for (int i = 0; i < _PurchaseScreen.Length; i++) {
			_PurchaseScreen[i].active = true;
		}
		// Both flags are cleared so that environment buttons stay inert and back closes this
		// screen rather than leaving.
		mUnlockPage = false;
		mButtonsActive = false;
		_BackButton.GetComponent<GUIItemButton>()._texSelectedState = _BackNormalTexture;
	}
	void DeActivatePurchaseScreen()
	{
		for (int i = 0; i < _PurchaseScreen.Length; i++) {
			_PurchaseScreen[i].active = false;
		}
		mUnlockPage = true;
		mButtonsActive = true;
		_BackButton.GetComponent<GUIItemButton>()._texSelectedState = _BackPressedTexture;
	}

}
