/*
 * Runs the tool box screen where baits, rods and reels are bought and chosen. Tab buttons set
 * _eCurrentToolBox. OnButtonClickEvent then swaps tab art, slot images and names, and
 * ToolBoxButtonActivation redraws locks and labels from PlayerPrefs. Each slot i keeps a
 * persistent state under BaitObjectState, RodObjectState or ReelObjectState plus i: 0 locked, 1
 * owned, 2 selected. A slot press moves it one step: 0 to 1 costs 10 coins, while 1 to 2 selects
 * it and demotes any other selected slot in that tab to 1. A press on a slot already at 2 changes
 * nothing.
 */
using UnityEngine;

public class ToolBoxGuiItemManager : GUIItemsManager
{
	/// <summary>
	/// Slot images; each tab's texture array must be at least this long.
	/// </summary>
	public GUITexture[] _GuiImageToolBox;
	public Texture[] _BaitTextures;
	public Texture[] _RodTextures;
	public Texture[] _ReelTextures;

	public Texture2D _BaitButtonNormalTexture;
	public Texture2D _BaitButtonSelectedTexture;
	public Texture2D _RodButtonNormalTexture;
	public Texture2D _RodButtonSelectedTexture;
	public Texture2D _ReelButtonNormalTexture;
	public Texture2D _ReelButtonSelectedTexture;
    public GUIItemButton _BaitButton;
    public GUIItemButton _RodButton;
    public GUIItemButton _ReelButton;

	public _eSelectedToolBox _eCurrentToolBox;

	public GameObject [] _PurchaseButton;
	/// <summary>
	/// Its length sets how many slots the redraw and the Set...Value methods walk, so _Locks needs
	/// at least as many entries.
	/// </summary>
	public GUIText [] _PurchaseButtonCoinText;

	public Texture2D _LockNormalTexture;
	public Texture2D _LockUnlockTexture;
	public GUITexture[] _Locks;
	public GUIText[] _ObjectName;
	/// <summary>
	/// Name arrays are indexed over _ObjectName, so each must have at least that many entries.
	/// </summary>
	public string[] _RodNameArray;
	public string[] _ReelNameArray;
	public string[] _BaitNameArray;
	public Material _reelMat;
	private bool mIgnoreInput;
	/// <summary>
	/// Cached in Start and used only to open the out-of-coins popup.
	/// </summary>
	private GameManager mGameManager;
    void Awake()
    {
        ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
    }
	void Start()
	{
		Init();
		// Rod is the tab shown on entry.
		_eCurrentToolBox = _eSelectedToolBox.Rod;
		OnButtonClickEvent(_eCurrentToolBox);
		ToolBoxButtonActivation();
		// Assigned last; the methods that read it run only on later button presses.
		mGameManager = GameManager.instance;
	}

	/// <summary>
	/// On Selected Event On when  user clicked on Button.
	/// </summary>
	/// <param name="item">Item.</param>
	public override void OnSelectedEvent(GUIItem item)
	{
		// Presses are ignored while no screen manager is set.
		if (_screenManager != null)
		{
			if (item.name == "BackButton")
			{
				SoundControll._instances.PlaySfx(eSound_Name.Button_Click_Sf);
				// BackButton resumes through EventManager instead of loading a screen.
				EventManager.ResumeTrigger();
			}
			else if (item.name == "CoinShopButton")
			{
				print ("CoinShopButton");
				SoundControll._instances.PlaySfx(eSound_Name.Button_Click_Sf);
				_screenManager.LoadScreen("CoinStoreScreen");
			}
			else if (item.name == "BaitButton")
			{
				SoundControll._instances.PlaySfx(eSound_Name.Button_Click_Sf);
				_eCurrentToolBox = _eSelectedToolBox.Bait;
				OnButtonClickEvent(_eCurrentToolBox);
				ToolBoxButtonActivation();
			}
			else if (item.name == "RodButton")
			{
				SoundControll._instances.PlaySfx(eSound_Name.Button_Click_Sf);
				_eCurrentToolBox = _eSelectedToolBox.Rod;
				OnButtonClickEvent(_eCurrentToolBox);
				ToolBoxButtonActivation();
				
			}
			else if (item.name == "ReelButton")
			{
				SoundControll._instances.PlaySfx(eSound_Name.Button_Click_Sf);
				_eCurrentToolBox = _eSelectedToolBox.Reel;
				OnButtonClickEvent(_eCurrentToolBox);
				ToolBoxButtonActivation();
				
			}
			else if (item.name == "Obj1ToolBoxButton")
			{
				SoundControll._instances.PlaySfx(eSound_Name.Button_Click_Sf);
				// Obj1 to Obj6 map to slot indices 0 to 5 of the current tab.
				OnCoinButtonPressed(0);
			}
			else if (item.name == "Obj2ToolBoxButton")
			{
				SoundControll._instances.PlaySfx(eSound_Name.Button_Click_Sf);
				OnCoinButtonPressed(1);
			}
			else if (item.name == "Obj3ToolBoxButton")
			{
				SoundControll._instances.PlaySfx(eSound_Name.Button_Click_Sf);
				OnCoinButtonPressed(2);
			}
			else if (item.name == "Obj4ToolBoxButton")
			{
				SoundControll._instances.PlaySfx(eSound_Name.Button_Click_Sf);
				OnCoinButtonPressed(3);
			}
			else if (item.name == "Obj5ToolBoxButton")
			{
				SoundControll._instances.PlaySfx(eSound_Name.Button_Click_Sf);
				OnCoinButtonPressed(4);
			}
			else if (item.name == "Obj6ToolBoxButton")
			{
				SoundControll._instances.PlaySfx(eSound_Name.Button_Click_Sf);
				OnCoinButtonPressed(5);
			}
			else if (item.name == "AddCoins")//used to add coins 
			{
                print("add coins");
				SoundControll._instances.PlaySfx(eSound_Name.Button_Click_Sf);
				// Grants 5 coins directly, with no purchase request.
				ScoreManager.Instance.AddCoins(5);
			}
            // This starts a separate if chain, so these names are tested even after an earlier
            // branch ran. CoinsButtonYes opens the coin store, and CoinsButtonNo does nothing.
            if (item.name == "CoinsButtonYes")
            {
                
                    Debug.Log("BuyCoins");
                    _screenManager.LoadScreen("CoinStoreScreen");
                
            }
            else if (item.name == "CoinsButtonNo")
            {
                
            }
		}
	}
	/// <summary>
	/// Ons the button click event made the changes made in the tool box
	/// </summary>
	/// <param name="peCurrentToolBox">Selected tool box tab.</param>
	void OnButtonClickEvent(_eSelectedToolBox peCurrentToolBox)
	{
		// The chosen tab's button gets its selected texture, both as the shown texture and as
		// _texNormalState, while the other two get their normal textures in both places.
		switch (peCurrentToolBox)
		{
			case _eSelectedToolBox.Bait:
			_BaitButton.GetComponent<GUITexture>().texture=_BaitButtonSelectedTexture;
                _BaitButton._texNormalState = _BaitButtonSelectedTexture;
                _RodButton.GetComponent<GUITexture>().texture = _RodButtonNormalTexture;
                _ReelButton.GetComponent<GUITexture>().texture = _ReelButtonNormalTexture;
                _RodButton._texNormalState = _RodButtonNormalTexture;
                _ReelButton._texNormalState = _ReelButtonNormalTexture;
			// These loops require _BaitTextures and _BaitNameArray to be at least as long as
			// _GuiImageToolBox and _ObjectName; the rod and reel cases have the same requirement.
			for(int i=0;i<_GuiImageToolBox.Length;i++)
			{
				_GuiImageToolBox[i].texture = _BaitTextures[i];
			}
			for(int i=0;i<_ObjectName.Length;i++)
			{
				_ObjectName[i].text=_BaitNameArray[i];
			}
			break;

			case _eSelectedToolBox.Rod:
                _BaitButton.GetComponent<GUITexture>().texture = _BaitButtonNormalTexture;
                _BaitButton._texNormalState = _BaitButtonNormalTexture;
                _RodButton.GetComponent<GUITexture>().texture = _RodButtonSelectedTexture;              
                _RodButton._texNormalState = _RodButtonSelectedTexture;
                _ReelButton._texNormalState = _ReelButtonNormalTexture;
                _ReelButton.GetComponent<GUITexture>().texture = _ReelButtonNormalTexture;
			for(int i=0;i<_GuiImageToolBox.Length;i++)
			{
				_GuiImageToolBox[i].texture = _RodTextures[i];
			}
			for(int i=0;i<_ObjectName.Length;i++)
			{
				_ObjectName[i].text=_RodNameArray[i];
			}
			break;

			case _eSelectedToolBox.Reel:
                _BaitButton.GetComponent<GUITexture>().texture = _BaitButtonNormalTexture;
                _BaitButton._texNormalState = _BaitButtonNormalTexture;
                _RodButton.GetComponent<GUITexture>().texture = _RodButtonNormalTexture;
                _RodButton._texNormalState = _RodButtonNormalTexture;
                _ReelButton.GetComponent<GUITexture>().texture = _ReelButtonSelectedTexture;
                _ReelButton._texNormalState = _ReelButtonSelectedTexture;
			for(int i=0;i<_GuiImageToolBox.Length;i++)
			{
				_GuiImageToolBox[i].texture = _ReelTextures[i];
			}
			for(int i=0;i<_ObjectName.Length;i++)
			{
				_ObjectName[i].text=_ReelNameArray[i];
			}
			break;

		}
		
	}
	void ToolBoxButtonActivation()
	{
		// For each slot, state 0 shows the lock texture and "10 Coins", 1 the unlock texture and
		// "Select", 2 the unlock texture and "Selected". Any other stored value shows the unlock
		// texture and leaves the label as it was.
		switch (_eCurrentToolBox)
		{
			case _eSelectedToolBox.Bait:
			for(int i=0;i<_PurchaseButtonCoinText.Length;i++)
			{
				if(PlayerPrefs.GetInt("BaitObjectState"+i)==0)
				{
					
					_Locks[i].texture = _LockNormalTexture;
				}
				else 
				{
					
					_Locks[i].texture = _LockUnlockTexture;
				}

				if(PlayerPrefs.GetInt("BaitObjectState"+i)==0)
				{
					_PurchaseButtonCoinText[i].text="10 Coins";
				}
				else if(PlayerPrefs.GetInt("BaitObjectState"+i)==1)
				{
					_PurchaseButtonCoinText[i].text="Select";
				}
				else if(PlayerPrefs.GetInt("BaitObjectState"+i)==2)
				{
					_PurchaseButtonCoinText[i].text="Selected";
				}

			}	
			break;

			case _eSelectedToolBox.Rod:
			for(int i=0;i<_PurchaseButtonCoinText.Length;i++)
			{
				if(PlayerPrefs.GetInt("RodObjectState"+i)==0)
				{
					
					_Locks[i].texture = _LockNormalTexture;
				}
				else 
				{
					
					_Locks[i].texture = _LockUnlockTexture;
				}
				
				if(PlayerPrefs.GetInt("RodObjectState"+i)==0)
				{
					if(i<3)
					{
						_PurchaseButtonCoinText[i].text="10 Coins";
					}
					else
					{
						_PurchaseButtonCoinText[i].text="10 Coins";
					}
				}
				else if(PlayerPrefs.GetInt("RodObjectState"+i)==1)
				{
					_PurchaseButtonCoinText[i].text="Select";
				}
				else if(PlayerPrefs.GetInt("RodObjectState"+i)==2)
				{
					_PurchaseButtonCoinText[i].text="Selected";
				}
				
			}	


			break;

			case _eSelectedToolBox.Reel:
			for(int i=0;i<_PurchaseButtonCoinText.Length;i++)
			{
				if(PlayerPrefs.GetInt("ReelObjectState"+i)==0)
				{
					
					_Locks[i].texture = _LockNormalTexture;
				}
				else 
				{
					
					_Locks[i].texture = _LockUnlockTexture;
				}
				
				if(PlayerPrefs.GetInt("ReelObjectState"+i)==0)
				{
					if(i<3)
					{
						_PurchaseButtonCoinText[i].text="10 Coins";
					}
					else
					{
						_PurchaseButtonCoinText[i].text="10 Coins";
					}
				}
				else if(PlayerPrefs.GetInt("ReelObjectState"+i)==1)
				{
					_PurchaseButtonCoinText[i].text="Select";
				}
				else if(PlayerPrefs.GetInt("ReelObjectState"+i)==2)
				{
					_PurchaseButtonCoinText[i].text="Selected";
					// On the reel tab, every redraw that finds a selected slot also calls
					// GameManager's reel texture update.
					GameManager.instance.ReelTextureAssignMent();
				}

			
			}	

			break;

		}
		
	}
	/// <summary>
	/// Ons the coin button pressed.
	/// </summary>
	/// <param name="pButtonindex">P buttonindex.</param>
	void OnCoinButtonPressed(int pButtonindex)
	{
		// Slot presses act on the tab currently shown.
		switch(_eCurrentToolBox)
		{
			case _eSelectedToolBox.Bait:
			SetBaitObjectPlayerPrefsValue(pButtonindex);
			break;
			case _eSelectedToolBox.Rod:
			SetRodObjectPlayerPrefsValue(pButtonindex);
			break;
			case _eSelectedToolBox.Reel:
			SetReelObjectPlayerPrefsValue(pButtonindex);
			break;
		}
	}
	void SetBaitObjectPlayerPrefsValue(int pIndex)
	{
        // Example: with 25 coins, pressing a locked bait deducts 10, leaving 15, and stores state
        // 1. With 9 coins, a bait press changes nothing.
        if (PlayerPrefs.GetInt("BaitObjectState" + pIndex) == 0)
		{
			int requiredMoney=10;
			if(ScoreManager.Instance.GetCoins()>=10)
			{
				ScoreManager.Instance.DeductionOfCoins(requiredMoney);
                PlayerPrefs.SetInt("BaitObjectState" + pIndex, 1);
			}
			else
			{
			}
		}
		else if(PlayerPrefs.GetInt("BaitObjectState"+pIndex)==1)
		{
			// Setting this slot to 2 first and then demoting every other 2 to 1 keeps at most one
			// selected item per tab.
			PlayerPrefs.SetInt("BaitObjectState"+pIndex,2);
			for(int i=0;i<_PurchaseButtonCoinText.Length;i++)
			{
				if(i!=pIndex)
				{
					if(PlayerPrefs.GetInt("BaitObjectState"+i)==2)
					{
						PlayerPrefs.SetInt("BaitObjectState"+i,1);
					}
				}
			}
		}
		else if(PlayerPrefs.GetInt("BaitObjectState"+pIndex)==2)
		{
		}
		// Redrawn after every press so labels match the stored states.
		ToolBoxButtonActivation();
	}
	void SetRodObjectPlayerPrefsValue(int pIndex)
	{
        if (PlayerPrefs.GetInt("RodObjectState" + pIndex) == 0)
		{
			int requiredMoney=10;
			if(ScoreManager.Instance.GetCoins()>=10)
			{
				ScoreManager.Instance.DeductionOfCoins(requiredMoney);
                PlayerPrefs.SetInt("RodObjectState" + pIndex, 1);
			}
			else
			{
				// Without enough coins, rods and reels disable this screen's input and open the
				// out-of-coins popup; baits just ignore the press.
				_screenManager.DisableInput();
				mGameManager._PopupScreenManager.LoadScreen("OutofCoinsScreen");
			}
		}
		else if(PlayerPrefs.GetInt("RodObjectState"+pIndex)==1)
		{
			// Same single-selection rule as baits: selecting slot 2 while slot 0 holds 2 leaves
			// slot 2 at 2 and slot 0 at 1.
			PlayerPrefs.SetInt("RodObjectState"+pIndex,2);
			for(int i=0;i<_PurchaseButtonCoinText.Length;i++)
			{
				if(i!=pIndex)
				{
					if(PlayerPrefs.GetInt("RodObjectState"+i)==2)
					{
						PlayerPrefs.SetInt("RodObjectState"+i,1);
					}
				}
			}
		}
		else if(PlayerPrefs.GetInt("RodObjectState"+pIndex)==2)
		{
		}
		ToolBoxButtonActivation();
		
	}
	/// <summary>
	/// Reels follow the rod flow; the redraw afterwards also triggers the reel texture update for
	/// the selected slot.
	/// </summary>
	void SetReelObjectPlayerPrefsValue(int pIndex)
	{
        if (PlayerPrefs.GetInt("ReelObjectState" + pIndex) == 0)
		{
			int requiredMoney=10;
			if(ScoreManager.Instance.GetCoins()>=10)
			{
				ScoreManager.Instance.DeductionOfCoins(requiredMoney);
                PlayerPrefs.SetInt("ReelObjectState" + pIndex, 1);
			}
			else
			{
				_screenManager.DisableInput();
				mGameManager._PopupScreenManager.LoadScreen("OutofCoinsScreen");
			}
		}
		else if(PlayerPrefs.GetInt("ReelObjectState"+pIndex)==1)
		{
			PlayerPrefs.SetInt("ReelObjectState"+pIndex,2);
			for(int i=0;i<_PurchaseButtonCoinText.Length;i++)
			{
				if(i!=pIndex)
				{
					if(PlayerPrefs.GetInt("ReelObjectState"+i)==2)
					{
						PlayerPrefs.SetInt("ReelObjectState"+i,1);
					}
				}
			}
		}
		else if(PlayerPrefs.GetInt("ReelObjectState"+pIndex)==2)
		{
		}
		ToolBoxButtonActivation();
		
	}
    /// <summary>
    /// The device back key behaves like the BackButton item.
    /// </summary>
    public override void OnBackButton()
    {
        SoundControll._instances.PlaySfx(eSound_Name.Button_Click_Sf);
        EventManager.ResumeTrigger();
    }
}

/// <summary>
/// The three tab values; each one has its own PlayerPrefs key prefix in the switches above.
/// </summary>
public enum _eSelectedToolBox { Bait, Rod, Reel }
