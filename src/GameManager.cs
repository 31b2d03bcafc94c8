/*
 * Runs one fishing round in a Unity scene. It answers the start, pause, resume, home and game-over
 * events it registers in Awake. A round shows one of six environments, spawns a line with one
 * fish, and drives two bars: a strength bar that shrinks with line distance and a line bar whose
 * fill snaps the line when full. When a round ends, the catch's details are copied into shared
 * fields, the result screen and display model are chosen, and catch counts and quest flags are
 * stored in PlayerPrefs. Other scripts reach the manager through the static instance, which is set
 * in Start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameManager : MonoBehaviour {
	
	public AquariumScreen _AquariumScreenRef;
	//Public
	public int RateCounter;
	
	public float mSpeed;
	public int[] _iEnviromentUnlockCost;
	
	public GameObject[] _ParticalsArray;
	public GameObject _GuiReelSubScreen;
	/// <summary>
	/// Holds the reel sub-screen made in GameStart and ResetCondition. While it is non-null,
	/// DestroySubScreen looks the clone up by name, so that clone must still be in the scene.
	/// </summary>
	private GameObject _SubscreenReference;
	
	public ScreenManager _screenmanagervar;
	/// <summary>
	/// Indexed by the numeric value of _eEnvriromentType (0 to 5), so SetEnviroment and Home need
	/// at least six entries in this order.
	/// </summary>
	public GameObject[] _Enviroment;
	public GameObject _FishGameObject;
	public GameObject _Water;
	
	public GameObject _Stick;
	public GameObject _Reel;
	public GameObject _ThreadObject;
	
	/// <summary>
	/// The line object made by GenerateThread. While it is set, GenerateThread does nothing, so a
	/// round has at most one line and one spawned fish.
	/// </summary>
	private GameObject mThreadReference;
	
    //Singleton Pattern
	public static GameManager instance;
	
     //Power Progress Bar 
	public GameObject _PowerBar;
	/// <summary>
	/// The single power bar instance. PowerBarActivation makes it only when this is null, and
	/// PowerBarDeActivation destroys it.
	/// </summary>
	private GameObject mPowerProgressBarRef;
	
	public float _PowerBarWidth=154.0f;
	public float _PowerBarSpeed=25.0f;
	
	public GameObject _PowerBarFrontBar;
	private float thePower;

    /// <summary>
    /// Line distance captured when the strength bar is created. StrenghtBarHandler divides the
    /// current distance by it, so it is the bar's full width.
    /// </summary>
    private float mfMaxLenght;
	public bool movestart;
	
	public bool pauseenable;
	
	public bool _Increasing=true;
	
	
	//Enums 
	
	public enum _GameState
	{
		Idle=0,
		Running=1,
		Pause=2,
		Resume=3
	};
	
	/// <summary>
	/// Set to Running by GameStart and GameResume and to Pause by GamePause. GameOver and Home
	/// leave it unchanged.
	/// </summary>
	public _GameState _CurrentameState;
	/// <summary>
	/// Read every frame by StrenghtBarHandler while the strength bar is active. GameOver and Home
	/// reset it to zero.
	/// </summary>
	public float _LineDistence;
	public float _StraightLineDistence;

    public enum _eEnvriromentType
	{
		See=0,
		lake=1,
		Pond=2,
		river=3,
		wooden=4,
		deepsea=5,
	};
	
	/// <summary>
	/// Selects the shown scenery, the fish type GenerateThread spawns, the quest set
	/// QuestCheckHandler checks and the counters IncreaseCollectionObjectCount updates.
	/// </summary>
	public _eEnvriromentType _eCurrentEnviroment;
	
	
	
	public GameObject _FishStrenghtBar;
	public GameObject _FishLineBar;
	
	//GameObject References 
	public GameObject _FishStrenghtBarReferences;
	/// <summary>
	/// Both bar prefabs carry a Camera on their root object, which the pause and resume handlers
	/// re-layer by changing its depth.
	/// </summary>
	public GameObject _FishLineBarReferences;
	
	/// <summary>
	/// Gates Update together with mStrenghBarActivate. Within this class it is only ever set to
	/// false, so the strength bar runs only after another script sets it true.
	/// </summary>
	public bool _bFishCatchState;
	
	//Strength Bar Calculation 
	private bool mStrenghBarActivate;
	private float mfStraightDecrementvar=1;
	private GameObject mStrenghtBarAncorPoint;
	
	//Line Bar Calculations
	
	private float mfLineBarPower;
	/// <summary>
	/// mfLineBarPower is kept between 0 and this maximum. The bar's x scale is power divided by
	/// this value, for example 25 / 100 = 0.25.
	/// </summary>
	private float mfLineBarPowerMax=100.0f;
	/// <summary>
	/// Child 0 of the line bar. Its x scale is the visible fill; the line bar's size is controlled
	/// through this child rather than the root.
	/// </summary>
	private GameObject mLineBarAncorPoint;
	
	public float _fScaleDecrementValue;
	
	
	
    //Store Fish details 
	public string  _StoreCatagory;
	public string _StoreFishName;
	/// <summary>
	/// Written in GameOverCondition from the caught object's FishHandler. LineBarHandler multiplies
	/// its fill and drain rates by it, so a heavier value fills the bar faster.
	/// </summary>
	public float _StoreFishWeight;
	public float _StoredMAxFishWeight;
	
	public string _LoadBackScreen;
	
	public ScreenManager _PopUpSubScreen;
	
	private float mfProressLenghtFactor;
	
	public float mfLocalStorevar;
	
	/** Show Catching Fish and Object Variables in GameOverScreen **/
    
	public GameObject[] _ShowFishObject;
	public GameObject[] _ShowObsticles;
	public GameObject _ReferenceObject;


	public Material _mReelMat;
	
	
	/// <summary>
	/// Category of the last caught object, set in GameOverCondition. IncreaseTrophyFishCount and
	/// IncreaseCollectionObjectCount read it, so they must run after that method.
	/// </summary>
	public FishHandler._eObjectCatagory _TempObjectCatagory;
	
	/// <summary>
	/// Entry i pairs with the PlayerPrefs key "ReelObjectState" + i, and likewise the rod textures
	/// pair with "RodObjectState" + i.
	/// </summary>
	public Texture[] _ReelTextures;
	public Texture[] _RodTextures;
    public float  mCurrentDis;

    public Transform _throwPoint;
    public Transform _throwPointPos;

    public Transform[] _flowPstion;
    public Transform[] _resetPoint;
    public Transform  _target;

    public Transform _point;
    public Transform _secondObjectactive;
    public Transform _object;
    public bool _secondmoveStart;
    public Transform _throwingObject;
    public Transform _Linecube;
    public Transform _targetObject;
    public Transform _lastPoint;
    public bool _secondMoveStop;

    public bool _moveUp;
    public Transform _secondropeTargetPoint;
    public Transform _targetPoint;
    public bool _moveThread;
    public Transform _disPoint;
    public RodMoment _rodMoment;
    public Transform  _reel;
    public bool _isCoinstoreFromMapScreen;
    public GameObject _CollectionCam2;
    public GameObject _CollectionCam3;

    public enum eMoveDir
    {
        ecurveDir=0,
        eVertical=1,
    };
    public eMoveDir _currentMoveDir;
    public enum eInputState
    {
        disablestate=0,
        enableState=1,
    };
    public eInputState _currentInputstate;
    public StrengthBar _strengthbar;
    public  enum eObjectCatchState
    {
        eObjectNotCatched=0,
        eObjectCatched=1,
    };
    public eObjectCatchState _currentObjectState;
    public bool _fishStrengthPowerStop;
    public ScreenManager _screenManager; // Reference variable of the screemanager class 
    public enum eObjectType
    { 
        eNone=0,
        eFishType=1,
        eObjectType=2,
    };
    public eObjectType _currentObjectType;
    private bool mfishCatched;
    public bool fishCatched
    {
        get { return mfishCatched; }
        set
        {
            mfishCatched = value; 
        }
    }

    public float _Linespeed;
    public FishHandler mFishHandlerReference;
    public Fish _fishscriptvar;
    /// <summary>
    /// moveHoriz and none share the value 0, so they are the same state, and comparing against
    /// either one matches both.
    /// </summary>
    public  enum eMoveState{
    moveHoriz=0,
    none=0,
	moveVertical=1,
    };
    public eMoveState _currentState;
    public GameObject _targetObject1;
    public int count;
    public GameObject _QuestsCompletePopup; // Reference variable to Quest Complete Popup 
	public ScreenManager _PopupScreenManager;
	
	public bool _IsMoveFish;
	
	/// <summary>
	/// Set by LoadQuestCompletedPopup. GameOver then skips the result screen and GameOverShowPopUp
	/// skips the delayed coin and game-over coroutine, which keeps the quest popup from being
	/// replaced.
	/// </summary>
	public bool mIsQuestCompleted;
	
	public int _Coins;
	
	public  bool  _IsQuestCompletionScreenLoaded = false;
	
	public bool _IsDecreaseStrengthBar;
	
	public StrengthBar _StrengthBarRef;
	
	bool  mIsApplicationPAused;
	/// <summary>
	/// Subscribes the round handlers to the EventManager events. Awake runs before any Start, so
	/// the handlers are attached before the first event can be raised from another script's Start.
	/// </summary>
	void Awake()
	{
		//Register Control Events 
		EventManager.GameStart+=new EventManager.GameEvent(GameStart);
		EventManager.GameOver+=new EventManager.GameEvent(GameOver);
		EventManager.Home+=new EventManager.GameEvent(Home);
		
		EventManager.Pause+=new EventManager.GameEvent(GamePause);
		EventManager.Resume+=new EventManager.GameEvent(GameResume);

		
		// PlayerPrefs.GetInt returns 0 for a missing key, so this block runs only on the first
		// launch. It marks bait, rod and reel index 0 with state 2, which the texture methods
		// treat as equipped.
		if(PlayerPrefs.GetInt("FirstTimeRun")==0)
		{
			//Set The DefaultBait to all Objects 
			PlayerPrefs.SetInt ("BaitObjectState0",2);
			PlayerPrefs.SetInt ("RodObjectState0",2);
			PlayerPrefs.SetInt ("ReelObjectState0",2);
			
			PlayerPrefs.SetInt ("FirstTimeRun",1);	
		}
	
		// Awake runs after the first-run block, so on a fresh install these calls find state 2 at
		// index 0 and apply the first reel and rod textures.
		ReelTextureAssignMent();
		RodTextureAssignMent();
	}

    // Use this for initialization
    void Start()
    {
        enabled = true;
        // The singleton is assigned in Start, not Awake, so other scripts must not read
        // GameManager.instance during their own Awake.
        instance = this;
        mFishHandlerReference = null;
        // Clears these two flags each time the manager starts, so their first-time state is shared
        // per session rather than kept across launches.
        PlayerPrefs.SetInt("StrengthFirstTime", 0);
        PlayerPrefs.SetInt("LineFirstTime", 0); 
    }

    // Update is called once per frame
    void Update()
    {
        // The strength bar updates only while both flags are set: mStrenghBarActivate from
        // GenerateFishStrenghtBar until DestroyStrainghtBar, and _bFishCatchState from outside
        // this class.
        if (mStrenghBarActivate && _bFishCatchState)
            StrenghtBarHandler();
			
       
    }
    /// <summary>
    /// Prepares a fresh round. It clears the line bar and catch state, shows the chosen environment
    /// and the rod, removes any previous line and hook, replaces the reel sub-screen, removes the
    /// last result model, and reapplies the equipped textures.
    /// </summary>
    void GameStart()
    {
		mfLineBarPower = 0.0f;
        mfStraightDecrementvar = 1.0f;

        _bFishCatchState = false;
        _CurrentameState = _GameState.Running;
		// A power bar left from an earlier cast is removed, so PowerBarActivation can create a new
		// one later.
		PowerBarDeActivation();
		
		SetEnviroment();

       _Stick.active =true;
		

		
		// The old line and hook go first, so the GenerateThread call that follows sees
		// mThreadReference as null and can spawn a new line and fish.
		DestroyGenerateThread();
		if(_SubscreenReference!=null)
		{
			DestroySubScreen();
		}
		
		// Any earlier sub-screen is closed first, so only one reel sub-screen is live after a
		// restart.
		_SubscreenReference=Instantiate(_GuiReelSubScreen);
		
		// Removes the catch model that ShowCatchingFish or ShowCatchingObsticles left on the
		// result screen.
		DestroyDisplayObject();
		ReelTextureAssignMent();
		RodTextureAssignMent();
	
    }
	
	/// <summary>
	/// Moves the bar cameras behind other cameras and turns off the gameplay button manager, so
	/// input on the bars and buttons stops while paused.
	/// </summary>
	void GamePause()
	{
		ChangingDepthofBar();
		_CurrentameState = _GameState.Pause;
		GuiItemButtonManager.instance.enabled = false;
		
	}
	
	/// <summary>
	/// Reverses GamePause, then reloads the gameplay screen and reapplies the equipped textures, in
	/// case the pause screen changed the equipment.
	/// </summary>
	void GameResume()
	{
		ChangingPreviousDepthOfBar();
		_CurrentameState = _GameState.Running;
		GuiItemButtonManager.instance.enabled = true;
		
		_screenmanagervar.LoadScreen("GamePlayScreen");
		ReelTextureAssignMent();
		RodTextureAssignMent();
	}
	
	/// <summary>
	/// Ends the round. The strength and line bars and the sub-screen go first. What follows depends
	/// on whether a fish object still exists and whether it is still attached to a parent.
	/// </summary>
	public void GameOver()
	{
		
		
		DestroyStrainghtBar();
		
		_bFishCatchState = false;
		_LineDistence = 0f;
		
		DestroySubScreen();
		
		if(_fishscriptvar._fishReferences!=null)
		{
			// A fish still parented to the hook counts as landed and leads to the result screen.
			// An unparented one takes the reset path instead; LineBarHandler unparents the fish on
			// a snap for exactly this reason.
			if(_fishscriptvar._fishReferences.transform.parent!=null)
			{
				
				// After a completed quest the quest popup owns the screen, so the result screen is
				// not loaded.
				if(mIsQuestCompleted==false)
					{
					GameOverCondition();
					}
			}
			
			else
			{
				// With no landed fish, the stick is reset and a fresh reel sub-screen is made, so
				// the player can cast again without a full restart.
				ResetCondition();
				
			}
			Destroy(_fishscriptvar._fishReferences);
		// The reel is hidden and the line removed only inside this branch, so they stay when no
		// fish object exists.
		_Reel.active = false;

		DestroyGenerateThread();
			
		}
	
	}
	
	
	/// <summary>
	/// Leaves gameplay for the home screen: it clears the bars, hides the rod, all six environments
	/// and the reel, and destroys the line, power bar, sub-screen and any fish.
	/// </summary>
	void Home()
	{
		DestroyStrainghtBar();
		
		_LineDistence = 0f;
		
		
		_Stick.active=false;
		_Enviroment[0].active=false;
		_Enviroment[1].active=false;
		_Enviroment[2].active=false;
		_Enviroment[3].active=false;
		_Enviroment[4].active=false;
		_Enviroment[5].active=false;
		_Reel.active=false;
		DestroyGenerateThread();
		PowerBarDeActivation();
		
		DestroySubScreen();
		
		if(_fishscriptvar._fishReferences!=null)
		{
			Destroy(_fishscriptvar._fishReferences);
		}
	}
	
	/// <summary>
	/// Creating the power bar only when none exists makes repeated calls harmless. Destroy takes
	/// effect at the end of the frame, so a call made in the same frame as PowerBarDeActivation
	/// still sees the old bar.
	/// </summary>
	public void PowerBarActivation()
	{
		if(mPowerProgressBarRef==null)
		mPowerProgressBarRef=Instantiate(_PowerBar);
	}
	
	public void PowerBarDeActivation()
	{
		if(mPowerProgressBarRef!=null)
			Destroy(mPowerProgressBarRef);
	}
	
	/// <summary>
	/// Turns on exactly one environment and turns off the rest. For example, Pond (value 2) turns
	/// on _Enviroment[2] and turns off indices 0, 1, 3, 4 and 5.
	/// </summary>
	public void SetEnviroment()
	{
		switch(_eCurrentEnviroment)
		{
		case _eEnvriromentType.See:
			_Enviroment[0].active=true;
			_Enviroment[1].active=false;
			_Enviroment[2].active=false;
			_Enviroment[3].active=false;
			_Enviroment[4].active=false;
			_Enviroment[5].active=false;
			
			break;
		
		case _eEnvriromentType.lake:
			_Enviroment[0].active=false;
			_Enviroment[1].active=true;
			_Enviroment[2].active=false;
			_Enviroment[3].active=false;
			_Enviroment[4].active=false;
			_Enviroment[5].active=false;
			
			break;
		
		case _eEnvriromentType.Pond:
			_Enviroment[0].active=false;
			_Enviroment[1].active=false;
			_Enviroment[2].active=true;
			_Enviroment[3].active=false;
			_Enviroment[4].active=false;
			_Enviroment[5].active=false;
	
			break;
		
		case _eEnvriromentType.river:
			_Enviroment[0].active=false;
			_Enviroment[1].active=false;
			_Enviroment[2].active=false;
			_Enviroment[3].active=true;
			_Enviroment[4].active=false;
			_Enviroment[5].active=false;
			
			break;
		
		case _eEnvriromentType.wooden:
			_Enviroment[0].active=false;
			_Enviroment[1].active=false;
			_Enviroment[2].active=false;
			_Enviroment[3].active=false;
			_Enviroment[4].active=true;
			_Enviroment[5].active=false;
			
			break;
		
		case _eEnvriromentType.deepsea:
			_Enviroment[0].active=false;
			_Enviroment[1].active=false;
			_Enviroment[2].active=false;
			_Enviroment[3].active=false;
			_Enviroment[4].active=false;
			_Enviroment[5].active=true;
			
			break;
			
		
		}
	}
	
	/// <summary>
	/// Spawns the line and its fish once per round. Later calls do nothing until
	/// DestroyGenerateThread clears the line.
	/// </summary>
	public void GenerateThread()
	{
		if(mThreadReference==null)
		{
			mThreadReference=Instantiate(_ThreadObject);

			 // Each environment spawns one fixed fish type: See gives mFish3, lake mFish2, Pond
			 // mFish1, river mFish5, wooden mFish4 and deepsea mFish6.
			 switch(_eCurrentEnviroment)
        {
            case _eEnvriromentType.See:
                _fishscriptvar.FishCreation((int)Fish.eFishtype.mFish3);
                break;
            case _eEnvriromentType.lake:
                _fishscriptvar.FishCreation((int)Fish.eFishtype.mFish2);
                break;
            case _eEnvriromentType.Pond:
                _fishscriptvar.FishCreation((int)Fish.eFishtype.mFish1);
                break;
            case _eEnvriromentType.river:
                _fishscriptvar.FishCreation((int)Fish.eFishtype.mFish5);
                break;

            case _eEnvriromentType.wooden:
                _fishscriptvar.FishCreation((int)Fish.eFishtype.mFish4);
                break;

            case _eEnvriromentType.deepsea:
                _fishscriptvar.FishCreation((int)Fish.eFishtype.mFish6);
                break;

        }

		}
		
	}
	
	public void DestroyGenerateThread()
	{
		if(mThreadReference!=null)
		{
			Destroy(mThreadReference);
			// The hook is found by its clone name, so it is removed only together with a live
			// line.
			Destroy(GameObject.Find("HookParentController(Clone)"));
		}
			
	}
	
	void DestroySubScreen()
	{
		// Closing goes through the ScreenManager on the clone named GuiSubScreenManager(Clone),
		// not through the stored reference, and the reference is left set afterwards.
		if(_SubscreenReference!=null)
		GameObject.Find("GuiSubScreenManager(Clone)").GetComponent<ScreenManager>().closeScreenManager();
	}
	
	/// <summary>
	/// Puts the cast back into a ready state without leaving the round: it clears the catch flag
	/// and line bar, resets the stick, and replaces the reel sub-screen.
	/// </summary>
	public void ResetCondition()
	{
		_bFishCatchState = false;
		mfLineBarPower = 0.0f;
		StickHandler.instance.StickReset();

		if(_SubscreenReference!=null)
		{
			DestroySubScreen();
		}
		 _SubscreenReference=Instantiate(_GuiReelSubScreen);
	}
	
	void GameOverCondition()
	{
		mIsQuestCompleted = false;
		
		// Copies the name, weight and maximum weight from the caught object's FishHandler into the
		// shared store fields, which the result screens and later calls read.
		_StoreFishName=_fishscriptvar._fishReferences.GetComponent<FishHandler>()._sFishName;
		_StoreFishWeight=_fishscriptvar._fishReferences.GetComponent<FishHandler>()._iFishwat;
		_StoredMAxFishWeight=_fishscriptvar._fishReferences.GetComponent<FishHandler>()._iMaxWat;

        _TempObjectCatagory = _fishscriptvar._fishReferences.GetComponent<FishHandler>()._eCurrentObjectCatagory;

		// Fish go to GameOverScreen with a fish model; anything else goes to
		// GameOverCollectionScreen with a collectable model.
		if(_fishscriptvar._fishReferences.GetComponent<FishHandler>()._eCurrentObjectType==FishHandler._eObjectType.Fish)
		{
			_screenmanagervar.LoadScreen("GameOverScreen");
			ShowCatchingFish(_TempObjectCatagory);
		}
		else
		{
			_screenmanagervar.LoadScreen("GameOverCollectionScreen");
			ShowCatchingObsticles(_TempObjectCatagory);
		}
	}
	
	public void GenerateFishStrenghtBar()
	{
		_FishStrenghtBarReferences=Instantiate(_FishStrenghtBar);
		// The first child is the part that gets scaled. The bar's full width comes from
		// mfMaxLenght, which is taken from the current line distance, so when the distance halves,
		// the fill halves too.
		mStrenghtBarAncorPoint=_FishStrenghtBarReferences.transform.GetChild(0).gameObject;
		
		mfMaxLenght=instance._LineDistence;
        // From here Update calls StrenghtBarHandler every frame, as long as _bFishCatchState is
        // also true.
        mStrenghBarActivate = true;
	}

    public void GenerateFishLineBar()
    {
        _FishLineBarReferences = Instantiate(_FishLineBar);
        mLineBarAncorPoint = _FishLineBarReferences.transform.GetChild(0).gameObject;
		
		// The random starting width in the range 0 to 0.3 is only visual. The first LineBarHandler
		// call replaces it with mfLineBarPower / mfLineBarPowerMax.
		float  mfRandomize=Random.Range(0.0f,0.3f);
		mLineBarAncorPoint.transform.localScale=new Vector3(mfRandomize,mLineBarAncorPoint.transform.localScale.y,mLineBarAncorPoint.transform.localScale.z);
    }
	
	public void DestroyStrainghtBar()
	{
        // Clearing the flag first stops Update from calling StrenghtBarHandler, which would
        // otherwise scale a destroyed anchor.
        mStrenghBarActivate = false;
        if (_FishStrenghtBarReferences != null)
            Destroy(_FishStrenghtBarReferences);
        if (_FishLineBarReferences != null)
            Destroy(_FishLineBarReferences);
	}
	
	
	
	/// <summary>
	/// Scales the strength bar by the remaining share of the starting line distance. With a
	/// starting length of 40 and a current distance of 10, the scale is 10 / 40 = 0.25.
	/// </summary>
	public void StrenghtBarHandler()
	{

        // When the distance is at or above the starting length, the scale stays unchanged, so the
        // bar never grows past its created width.
        if (_LineDistence < mfMaxLenght)
        {
            float mfDivider = _LineDistence / mfMaxLenght;
            mStrenghtBarAncorPoint.transform.localScale = new Vector3(mfDivider, mStrenghtBarAncorPoint.transform.localScale.y, mStrenghtBarAncorPoint.transform.localScale.z);
        }
      
        // Once the line is fully in, both bars are removed and per-frame updates stop.
        if (_LineDistence <= 0.0f)
        {
            DestroyStrainghtBar();
        }
	}
	
	
	
	/// <summary>
	/// A value of 0 fills the line bar and 1 drains it; any other value does nothing. Draining runs
	/// at twice the fill rate. With weight 5 and a frame time of 0.02, a fill frame adds 0.01 and a
	/// drain frame removes 0.02.
	/// </summary>
	public void LineBarHandler(int pCheckValue)
	{
		if(pCheckValue==0)
	{
			// With a weight of 0 the bar never moves, because both rates scale with
			// _StoreFishWeight.
			mfLineBarPower += Time.deltaTime * _StoreFishWeight*0.1f;
			// The bar scale runs from 0 to 1 before the line snaps.
			if (mfLineBarPower < mfLineBarPowerMax)
			{
				float mfDivider = mfLineBarPower / mfLineBarPowerMax;
                if (mLineBarAncorPoint != null)
                    mLineBarAncorPoint.transform.localScale = new Vector3(mfDivider, mLineBarAncorPoint.transform.localScale.y, mLineBarAncorPoint.transform.localScale.z);
			}
			else
			{
                // The fish is unparented before game over is triggered, so GameOver sees no parent
                // and takes the ResetCondition path instead of the catch result.
                if (_fishscriptvar._fishReferences != null)
                {
                    _fishscriptvar._fishReferences.transform.parent = null;
                }
				
				// Each call made at or above the maximum loads the snap popup and triggers game
				// over again, because the power is not lowered in this branch.
				_PopUpSubScreen.LoadScreen("LineSnappedPopUp");
                Debug.Log("Gameover1");
				EventManager.GameOverTrigger();
				
			}
	}
	else if(pCheckValue==1)
	{
		mfLineBarPower -= Time.deltaTime * _StoreFishWeight*0.2f;
		
		// A drain that would go below zero sets the power to 0 without rescaling, so the bar keeps
		// its last positive width until the next update.
		if(mfLineBarPower>=0.0f)
		{
			float mfDivider=mfLineBarPower/mfLineBarPowerMax;
            if (mLineBarAncorPoint != null)
                mLineBarAncorPoint.transform.localScale = new Vector3(mfDivider, mLineBarAncorPoint.transform.localScale.y, mLineBarAncorPoint.transform.localScale.z);
			
		}
        else
        {   
			mfLineBarPower=0.0f;
		}
	}
	}
	
	/// <summary>
	/// Shows the catching fish.
	/// </summary>
	/// <param name='pTempObjectCatagory'>
	/// P temp object catagory.
	/// </param>
	public  void ShowCatchingFish(FishHandler._eObjectCatagory pTempObjectCatagory)
	{
		// Instantiates the display model for a caught fish from _ShowFishObject, which needs 25
		// entries. Categories not listed leave _ReferenceObject unchanged.
		switch(pTempObjectCatagory)
        {
            case FishHandler._eObjectCatagory.BarBel:
                _ReferenceObject = Instantiate(_ShowFishObject[0]);
                break;
            case FishHandler._eObjectCatagory.Black_Crappie:
                _ReferenceObject = Instantiate(_ShowFishObject[1]);
                break;
            case FishHandler._eObjectCatagory.Bluegill:
                _ReferenceObject = Instantiate(_ShowFishObject[2]);
                break;

            case FishHandler._eObjectCatagory.Channel_Catfish:
                _ReferenceObject = Instantiate(_ShowFishObject[3]);
                break;
            // Gudgeon uses slot 5 and Common_Carp slot 4, so the prefab array order here is not
            // the order of the cases.
            case FishHandler._eObjectCatagory.Gudgeon:
                _ReferenceObject = Instantiate(_ShowFishObject[5]);
                break;
            case FishHandler._eObjectCatagory.Common_Carp:
                _ReferenceObject = Instantiate(_ShowFishObject[4]);
                break;
            case FishHandler._eObjectCatagory.Largemouth_Bass:
                _ReferenceObject = Instantiate(_ShowFishObject[6]);
                break;
            case FishHandler._eObjectCatagory.Perch:
                _ReferenceObject = Instantiate(_ShowFishObject[7]);
                break;
            case FishHandler._eObjectCatagory.Pikes:
                _ReferenceObject = Instantiate(_ShowFishObject[8]);
                break;
            case FishHandler._eObjectCatagory.Redbreast_SunFish:
                _ReferenceObject = Instantiate(_ShowFishObject[9]);
                break;
            case FishHandler._eObjectCatagory.Roach:
                _ReferenceObject = Instantiate(_ShowFishObject[10]);
                break;
            case FishHandler._eObjectCatagory.Trout:
                _ReferenceObject = Instantiate(_ShowFishObject[11]);
                break;
            case FishHandler._eObjectCatagory.YellowFin_Tuna:
                _ReferenceObject = Instantiate(_ShowFishObject[12]);
                break;
            case FishHandler._eObjectCatagory.Anemone:
                _ReferenceObject = Instantiate(_ShowFishObject[13]);
                break;
            case FishHandler._eObjectCatagory.AngelFish:
                _ReferenceObject = Instantiate(_ShowFishObject[14]);
                break;
            case FishHandler._eObjectCatagory.BlueMarlin:
                _ReferenceObject = Instantiate(_ShowFishObject[15]);
                break;
            case FishHandler._eObjectCatagory.BlueTang:
                _ReferenceObject = Instantiate(_ShowFishObject[16]);
                break;
            case FishHandler._eObjectCatagory.Grouper:
                _ReferenceObject = Instantiate(_ShowFishObject[17]);
                break;
            case FishHandler._eObjectCatagory.Mackerel:
                _ReferenceObject = Instantiate(_ShowFishObject[18]);
                break;
            case FishHandler._eObjectCatagory.MahiMahi:
                _ReferenceObject = Instantiate(_ShowFishObject[19]);
                break;
            case FishHandler._eObjectCatagory.PowderSorgeonFish:
                _ReferenceObject = Instantiate(_ShowFishObject[20]);
                break;
            case FishHandler._eObjectCatagory.SchoolingBannerFish:
                _ReferenceObject = Instantiate(_ShowFishObject[21]);
                break;
            case FishHandler._eObjectCatagory.TriggerFish:
                _ReferenceObject = Instantiate(_ShowFishObject[22]);
                break;
            case FishHandler._eObjectCatagory.Wahoo:
                _ReferenceObject = Instantiate(_ShowFishObject[23]);
                break;
            case FishHandler._eObjectCatagory.YellowFish:
                _ReferenceObject = Instantiate(_ShowFishObject[24]);
                break;
        }
	}
	

	
	public void ShowCatchingObsticles(FishHandler._eObjectCatagory pTempObjectCatagory)
	{
		// Instantiates the collectable's display model from _ShowObsticles, which needs 20 entries
		// in the listed order. Fish categories leave _ReferenceObject unchanged.
		switch(pTempObjectCatagory)
		{
            case FishHandler._eObjectCatagory.AnchorObject:
					_ReferenceObject=Instantiate(_ShowObsticles[0]);
					break;
            case FishHandler._eObjectCatagory.BootObject:
					_ReferenceObject=Instantiate(_ShowObsticles[1]);
					break;
            case FishHandler._eObjectCatagory.CannonballObject:
					_ReferenceObject=Instantiate(_ShowObsticles[2]);
					break;
            case FishHandler._eObjectCatagory.CannonObject:
					_ReferenceObject=Instantiate(_ShowObsticles[3]);
					break;
            case FishHandler._eObjectCatagory.DiverObject:
					_ReferenceObject=Instantiate(_ShowObsticles[4]);
					break;
            case FishHandler._eObjectCatagory.FingerRingObject:
					_ReferenceObject=Instantiate(_ShowObsticles[5]);
					break;
            case FishHandler._eObjectCatagory.HelmetObject:
					_ReferenceObject=Instantiate(_ShowObsticles[6]);
					break;
            case FishHandler._eObjectCatagory.JugObject:
					_ReferenceObject=Instantiate(_ShowObsticles[7]);
					break;
            case FishHandler._eObjectCatagory.LifebeltObject:
					_ReferenceObject=Instantiate(_ShowObsticles[8]);
					break;
            case FishHandler._eObjectCatagory.LogObject:
					_ReferenceObject=Instantiate(_ShowObsticles[9]);
					break;
            case FishHandler._eObjectCatagory.NecklaceObject:
					_ReferenceObject=Instantiate(_ShowObsticles[10]);
					break;
            case FishHandler._eObjectCatagory.PaintingObject:
					_ReferenceObject=Instantiate(_ShowObsticles[11]);
					break;
            case FishHandler._eObjectCatagory.PirateHatObject:
					_ReferenceObject=Instantiate(_ShowObsticles[12]);
					break;
            case FishHandler._eObjectCatagory.PistolObject:
					_ReferenceObject=Instantiate(_ShowObsticles[13]);
					break;
			case FishHandler._eObjectCatagory.ShipwheelObject:
					_ReferenceObject=Instantiate(_ShowObsticles[14]);
					break;
            case FishHandler._eObjectCatagory.SodaBottleObject:
					_ReferenceObject=Instantiate(_ShowObsticles[15]);
					break;
            case FishHandler._eObjectCatagory.SwordObject:
					_ReferenceObject=Instantiate(_ShowObsticles[16]);
					break;
			case FishHandler._eObjectCatagory.TreasureBoxObject:
					_ReferenceObject=Instantiate(_ShowObsticles[17]);
					break;
			case FishHandler._eObjectCatagory.TyreObject:
					_ReferenceObject=Instantiate(_ShowObsticles[18]);
					break;
			case FishHandler._eObjectCatagory.WineBottleObject:
					_ReferenceObject=Instantiate(_ShowObsticles[19]);
					break;
					
			
		}
	}
	
	
   public void  DestroyDisplayObject()
   {
		// Only one display model is tracked. GameStart calls this method, so each new round starts
		// without the previous result model.
		if(_ReferenceObject!=null)
		{
			Destroy(_ReferenceObject);
		}
   }
	
	
	/// <summary>
	/// A camera depth of -1 renders before cameras at depth 0 or above, so the pause screen's
	/// cameras draw over the bars.
	/// </summary>
	public void ChangingDepthofBar()
	{
		if(_FishStrenghtBarReferences!=null)
		{
			_FishStrenghtBarReferences.transform.GetComponent<Camera>().depth=-1;	
		}
		if(_FishLineBarReferences!=null)
		{
		_FishLineBarReferences.transform.GetComponent<Camera>().depth=-1;
		}	
	}
		
	/// <summary>
	/// Returns both bar cameras to depth 0, undoing ChangingDepthofBar when the game resumes.
	/// </summary>
	public void ChangingPreviousDepthOfBar()
	{
		if(_FishStrenghtBarReferences!=null)
		{
			_FishStrenghtBarReferences.transform.GetComponent<Camera>().depth=0;	
		}
		if(_FishLineBarReferences!=null)
		{
		_FishLineBarReferences.transform.GetComponent<Camera>().depth=0;
		}
		
	}
	
	public  void  IncreaseTrophyFishCount()
	{
		// Adds one to the stored trophy count "FishName" + n for the last caught fish. For
		// example, a Trout catch turns a stored 3 in FishName11 into 4. Collectable categories
		// change nothing.
		switch(_TempObjectCatagory)
		{
		case FishHandler._eObjectCatagory.BarBel:
					int iBarBelCount=PlayerPrefs.GetInt("FishName0");
					iBarBelCount=iBarBelCount+1;
					PlayerPrefs.SetInt("FishName0",iBarBelCount);
			break;
		case FishHandler._eObjectCatagory.Black_Crappie:
					int iBlackCrappieCount=PlayerPrefs.GetInt("FishName1");
					iBlackCrappieCount=iBlackCrappieCount+1;
					PlayerPrefs.SetInt("FishName1",iBlackCrappieCount);
			break;
		case FishHandler._eObjectCatagory.Bluegill:
					int iBluegillCount=PlayerPrefs.GetInt("FishName2");
					iBluegillCount=iBluegillCount+1;
					PlayerPrefs.SetInt("FishName2",iBluegillCount);
			break;
		case FishHandler._eObjectCatagory.Channel_Catfish:
					int iChannelCatfishCount=PlayerPrefs.GetInt("FishName3");
					iChannelCatfishCount=iChannelCatfishCount+1;
					PlayerPrefs.SetInt("FishName3",iChannelCatfishCount);
			break;
		// Gudgeon counts under FishName4 and Common_Carp under FishName5, the reverse of their
		// display-model slots in ShowCatchingFish.
		case FishHandler._eObjectCatagory.Gudgeon:
					int iGudgeonCount=PlayerPrefs.GetInt("FishName4");
					iGudgeonCount=iGudgeonCount+1;
					PlayerPrefs.SetInt("FishName4",iGudgeonCount);
			break;
		case FishHandler._eObjectCatagory.Common_Carp:
					int iCommonCarpCount=PlayerPrefs.GetInt("FishName5");
					iCommonCarpCount=iCommonCarpCount+1;
					PlayerPrefs.SetInt("FishName5",iCommonCarpCount);
			break;
		case FishHandler._eObjectCatagory.Largemouth_Bass:
					int iLargemouthBassCount=PlayerPrefs.GetInt("FishName6");
					iLargemouthBassCount=iLargemouthBassCount+1;
					PlayerPrefs.SetInt("FishName6",iLargemouthBassCount);
			break;
		case FishHandler._eObjectCatagory.Perch:
					int iPerchCount=PlayerPrefs.GetInt("FishName7");
					iPerchCount=iPerchCount+1;
					PlayerPrefs.SetInt("FishName7",iPerchCount);
			break;
		case FishHandler._eObjectCatagory.Pikes:
					int iPikesCount=PlayerPrefs.GetInt("FishName8");
					iPikesCount=iPikesCount+1;
					PlayerPrefs.SetInt("FishName8",iPikesCount);
			break;
		case FishHandler._eObjectCatagory.Redbreast_SunFish:
					int iRedbreastSunFishCount=PlayerPrefs.GetInt("FishName9");
					iRedbreastSunFishCount=iRedbreastSunFishCount+1;
					PlayerPrefs.SetInt("FishName9",iRedbreastSunFishCount);
			break;
		case FishHandler._eObjectCatagory.Roach:
					int iRoachCount=PlayerPrefs.GetInt("FishName10");
					iRoachCount=iRoachCount+1;
					PlayerPrefs.SetInt("FishName10",iRoachCount);
			break;
		case FishHandler._eObjectCatagory.Trout:
					int iTroutCount=PlayerPrefs.GetInt("FishName11");
					iTroutCount=iTroutCount+1;
					PlayerPrefs.SetInt("FishName11",iTroutCount);
			break;
		case FishHandler._eObjectCatagory.YellowFin_Tuna:
					int iYellowFinTunaCount=PlayerPrefs.GetInt("FishName12");
					iYellowFinTunaCount=iYellowFinTunaCount+1;
					PlayerPrefs.SetInt("FishName12",iYellowFinTunaCount);
			break;
		case FishHandler._eObjectCatagory.Anemone:
					int iAnemoneCount=PlayerPrefs.GetInt("FishName13");
					iAnemoneCount=iAnemoneCount+1;
					PlayerPrefs.SetInt("FishName13",iAnemoneCount);
			break;
		case FishHandler._eObjectCatagory.AngelFish:
					int iAngelFishCount=PlayerPrefs.GetInt("FishName14");
					iAngelFishCount=iAngelFishCount+1;
					PlayerPrefs.SetInt("FishName14",iAngelFishCount);
			break;
		case FishHandler._eObjectCatagory.BlueMarlin:
					int iBlueMarlinCount=PlayerPrefs.GetInt("FishName15");
					iBlueMarlinCount=iBlueMarlinCount+1;
					PlayerPrefs.SetInt("FishName15",iBlueMarlinCount);
			break;
		case FishHandler._eObjectCatagory.BlueTang:
					int iBlueTangCount=PlayerPrefs.GetInt("FishName16");
					iBlueTangCount=iBlueTangCount+1;
					PlayerPrefs.SetInt("FishName16",iBlueTangCount);
			break;
		case FishHandler._eObjectCatagory.Grouper:
					int iGrouperCount=PlayerPrefs.GetInt("FishName17");
					iGrouperCount=iGrouperCount+1;
					PlayerPrefs.SetInt("FishName17",iGrouperCount);
			break;
		case FishHandler._eObjectCatagory.Mackerel:
					int iMackerelCount=PlayerPrefs.GetInt("FishName18");
					iMackerelCount=iMackerelCount+1;
					PlayerPrefs.SetInt("FishName18",iMackerelCount);
			break;
		case FishHandler._eObjectCatagory.MahiMahi:
					int iMahiMahiCount=PlayerPrefs.GetInt("FishName19");
					iMahiMahiCount=iMahiMahiCount+1;
					PlayerPrefs.SetInt("FishName19",iMahiMahiCount);
			break;
		case FishHandler._eObjectCatagory.PowderSorgeonFish:
					int iPowderSorgeonFishCount=PlayerPrefs.GetInt("FishName20");
					iPowderSorgeonFishCount=iPowderSorgeonFishCount+1;
					PlayerPrefs.SetInt("FishName20",iPowderSorgeonFishCount);
			break;
		case FishHandler._eObjectCatagory.SchoolingBannerFish:
					int iSchoolingBannerFishCount=PlayerPrefs.GetInt("FishName21");
					iSchoolingBannerFishCount=iSchoolingBannerFishCount+1;
					PlayerPrefs.SetInt("FishName21",iSchoolingBannerFishCount);
			break;
		case FishHandler._eObjectCatagory.TriggerFish:
					int iTriggerFishCount=PlayerPrefs.GetInt("FishName22");
					iTriggerFishCount=iTriggerFishCount+1;
					PlayerPrefs.SetInt("FishName22",iTriggerFishCount);
			break;
		case FishHandler._eObjectCatagory.Wahoo:
					int iWahooCount=PlayerPrefs.GetInt("FishName23");
					iWahooCount=iWahooCount+1;
					PlayerPrefs.SetInt("FishName23",iWahooCount);
			break;
		case FishHandler._eObjectCatagory.YellowFish:
					int iYellowFishCount=PlayerPrefs.GetInt("FishName24");
					iYellowFishCount=iYellowFishCount+1;
					PlayerPrefs.SetInt("FishName24",iYellowFishCount);
			break;
		}
	}
	
    public void ReelTextureAssignMent()
	{
		// Every index whose state is 2 assigns its texture in turn, so the highest such index
		// wins. If no index has state 2, the current texture stays.
		for(int i=0;i<_ReelTextures.Length;i++)
		{
			if(PlayerPrefs.GetInt("ReelObjectState"+i)==2)
			{
				_reel.transform.GetComponent<Renderer>().material.mainTexture=_ReelTextures[i];
			}
		}
	}
	
	public void RodTextureAssignMent()
	{
		// Works like the reel loop: the highest rod index whose state is 2 sets the rod's texture.
		for(int i=0;i<_RodTextures.Length;i++)
		{
			if(PlayerPrefs.GetInt("RodObjectState"+i)==2)
			{
				_Stick.transform.GetComponent<Renderer>().material.mainTexture=_RodTextures[i];
			}
		}
	}
	
	public void BaitTexureAssignMent()
	{
		
	}
	
	public void GenerateWaterParticals(Transform pObject)
	{
		
	}
	
	public void QuestCheckHandler(FishHandler._eObjectCatagory pTempObjectCatagory, int pStoreFishWeight)
	{
		// Each environment has five quests, stored as "<prefix>QuestIndex0" to "4", where 0 means
		// open and 1 means done. The five categories within one environment are all different, so
		// one call completes at most one quest.
		switch(_eCurrentEnviroment)
		{
			case _eEnvriromentType.See:
				if(PlayerPrefs.GetInt("SeaQuestIndex0")==0 && pTempObjectCatagory==FishHandler._eObjectCatagory.AngelFish)
				{
					PlayerPrefs.SetInt("SeaQuestIndex0",1);
					LoadQuestCompletedPopup();
				}
				if(PlayerPrefs.GetInt("SeaQuestIndex1")==0 && pTempObjectCatagory==FishHandler._eObjectCatagory.ShipwheelObject)
				{
					PlayerPrefs.SetInt("SeaQuestIndex1",1);
					LoadQuestCompletedPopup();
				}
				// A counted quest adds to its own counter and completes at the threshold. Two
				// helmets finish this one. Its SHelmetCount key is also incremented by
				// IncreaseCollectionObjectCount for sea helmets.
				if(PlayerPrefs.GetInt("SeaQuestIndex2")==0 && pTempObjectCatagory==FishHandler._eObjectCatagory.HelmetObject)
				{
					int iCheckValue=2;
					int iCurrentFeedback=PlayerPrefs.GetInt("SHelmetCount");
					iCurrentFeedback=iCurrentFeedback+1;
					
					PlayerPrefs.SetInt("SHelmetCount",iCurrentFeedback);
					
					// Once the quest flag is 1, the outer check fails, so the counter stops
					// growing after completion.
					if(iCurrentFeedback>=iCheckValue)
					{
						
						LoadQuestCompletedPopup();
						PlayerPrefs.SetInt("SeaQuestIndex2",1);
					}
				}
				if(PlayerPrefs.GetInt("SeaQuestIndex3")==0 && pTempObjectCatagory==FishHandler._eObjectCatagory.Anemone)
				{
					int iCheckValue=30;
					int iCurrentFeedback=PlayerPrefs.GetInt(" SAnemoneCount");
					iCurrentFeedback=iCurrentFeedback+1;
					
					PlayerPrefs.SetInt(" SAnemoneCount",iCurrentFeedback);
					
					if(iCurrentFeedback>=iCheckValue)
					{
						
						LoadQuestCompletedPopup();
						PlayerPrefs.SetInt("SeaQuestIndex3",1);
					}
				}
				if(PlayerPrefs.GetInt("SeaQuestIndex4")==0 && pTempObjectCatagory==FishHandler._eObjectCatagory.PowderSorgeonFish)
				{
					LoadQuestCompletedPopup();
					PlayerPrefs.SetInt("SeaQuestIndex4",1);
				}
				break;
			// For a counted lake quest, the tenth Roach raises RoachObject to 10, meets the
			// threshold, shows the popup and closes lakeQuestIndex2.
			case _eEnvriromentType.lake:
				if(PlayerPrefs.GetInt("lakeQuestIndex0")==0 && pTempObjectCatagory==FishHandler._eObjectCatagory.Trout)
				{
					PlayerPrefs.SetInt("lakeQuestIndex0",1);
					LoadQuestCompletedPopup();
				}
				if(PlayerPrefs.GetInt("lakeQuestIndex1")==0 && pTempObjectCatagory==FishHandler._eObjectCatagory.PaintingObject)
				{
					LoadQuestCompletedPopup();
					PlayerPrefs.SetInt("lakeQuestIndex1",1);
				}
				if(PlayerPrefs.GetInt("lakeQuestIndex2")==0 && pTempObjectCatagory==FishHandler._eObjectCatagory.Roach)
				{
					int iCheckValue=10;
					int iCurrentFeedback=PlayerPrefs.GetInt("RoachObject");
					iCurrentFeedback=iCurrentFeedback+1;
					
					PlayerPrefs.SetInt("RoachObject",iCurrentFeedback);
					
					if(iCurrentFeedback>=iCheckValue)
					{
						
						LoadQuestCompletedPopup();
						PlayerPrefs.SetInt("lakeQuestIndex2",1);
					}
				}
				if(PlayerPrefs.GetInt("lakeQuestIndex3")==0 && pTempObjectCatagory==FishHandler._eObjectCatagory.Pikes)
				{
					int iCheckValue=20;
					int iCurrentFeedback=PlayerPrefs.GetInt("PikesObject");
					iCurrentFeedback=iCurrentFeedback+1;
					
					PlayerPrefs.SetInt("PikesObject",iCurrentFeedback);
					
					if(iCurrentFeedback>=iCheckValue)
					{
						
						LoadQuestCompletedPopup();
						PlayerPrefs.SetInt("lakeQuestIndex3",1);
					}
				}
				if(PlayerPrefs.GetInt("lakeQuestIndex4")==0 && pTempObjectCatagory==FishHandler._eObjectCatagory.JugObject)
				{
					LoadQuestCompletedPopup();
					PlayerPrefs.SetInt("lakeQuestIndex4",1);
				}
				break;
			// For the pond quests with a threshold of 1, the first matching catch completes the
			// quest, just like the quests that use no counter.
			case _eEnvriromentType.Pond:
				
				if(PlayerPrefs.GetInt("PondQuestIndex0")==0 && pTempObjectCatagory==FishHandler._eObjectCatagory.NecklaceObject)
				{
					int iCheckValue=1;
					int iCurrentFeedback=PlayerPrefs.GetInt("PNecklaceObject");
					iCurrentFeedback=iCurrentFeedback+1;
					
					PlayerPrefs.SetInt("PNecklaceObject",iCurrentFeedback);
					
					if(iCurrentFeedback>=iCheckValue)
					{
						
						PlayerPrefs.SetInt("PondQuestIndex0",1);
						LoadQuestCompletedPopup();
					}
					
				}
				if(PlayerPrefs.GetInt("PondQuestIndex1")==0 && pTempObjectCatagory==FishHandler._eObjectCatagory.Pikes)
				{
					PlayerPrefs.SetInt("PondQuestIndex1",1);
					LoadQuestCompletedPopup();
				}
				if(PlayerPrefs.GetInt("PondQuestIndex2")==0 && pTempObjectCatagory==FishHandler._eObjectCatagory.TreasureBoxObject)
				{
					int iCheckValue=1;
					int iCurrentFeedback=PlayerPrefs.GetInt("PTreasureBoxObject");
					iCurrentFeedback=iCurrentFeedback+1;
					
					PlayerPrefs.SetInt("PTreasureBoxObject",iCurrentFeedback);
					
					if(iCurrentFeedback>=iCheckValue)
					{
						
						LoadQuestCompletedPopup();
						PlayerPrefs.SetInt("PondQuestIndex2",1);
					}
					
				}
				if(PlayerPrefs.GetInt("PondQuestIndex3")==0 && pTempObjectCatagory==FishHandler._eObjectCatagory.Redbreast_SunFish)
				{
					LoadQuestCompletedPopup();
					PlayerPrefs.SetInt("PondQuestIndex3",1);
				}
				if(PlayerPrefs.GetInt("PondQuestIndex4")==0 && pTempObjectCatagory==FishHandler._eObjectCatagory.FingerRingObject)
				{
					LoadQuestCompletedPopup();
					PlayerPrefs.SetInt("PondQuestIndex4",1);
				}
				break;
			case _eEnvriromentType.river:
				if(PlayerPrefs.GetInt("riverQuestIndex0")==0 && pTempObjectCatagory==FishHandler._eObjectCatagory.BarBel)
				{
					PlayerPrefs.SetInt("riverQuestIndex0",1);
					LoadQuestCompletedPopup();
				}
				if(PlayerPrefs.GetInt("riverQuestIndex1")==0 && pTempObjectCatagory==FishHandler._eObjectCatagory.PistolObject)
				{
					int iCheckValue=1;
					int iCurrentFeedback=PlayerPrefs.GetInt("RPistolObject");
					iCurrentFeedback=iCurrentFeedback+1;
					
					PlayerPrefs.SetInt("RPistolObject",iCurrentFeedback);
					
					
					
					if(iCurrentFeedback>=iCheckValue)
					{
						
						PlayerPrefs.SetInt("riverQuestIndex1",1);
						Debug.Log (PlayerPrefs.GetInt("riverQuestIndex1"));
						LoadQuestCompletedPopup();
					}
					
				}
				if(PlayerPrefs.GetInt("riverQuestIndex2")==0 && pTempObjectCatagory==FishHandler._eObjectCatagory.SodaBottleObject)
				{
					int iCheckValue=2;
					int iCurrentFeedback=PlayerPrefs.GetInt("RSodaBottleObject");
					iCurrentFeedback=iCurrentFeedback+1;
					
					PlayerPrefs.SetInt("RSodaBottleObject",iCurrentFeedback);
					
					if(iCurrentFeedback>=iCheckValue)
					{
						
						PlayerPrefs.SetInt("riverQuestIndex2",1);
						LoadQuestCompletedPopup();
					}
					
				}
				if(PlayerPrefs.GetInt("riverQuestIndex3")==0 && pTempObjectCatagory==FishHandler._eObjectCatagory.Gudgeon)
				{
					PlayerPrefs.SetInt("riverQuestIndex3",1);
					LoadQuestCompletedPopup();
				}
				if(PlayerPrefs.GetInt("riverQuestIndex4")==0 && pTempObjectCatagory==FishHandler._eObjectCatagory.Perch)
				{
					int iCheckValue=15;
					
					int iCurrentFeedback=PlayerPrefs.GetInt("RPerchsObject");
					iCurrentFeedback=iCurrentFeedback+1;
					
					PlayerPrefs.SetInt("RPerchsObject",iCurrentFeedback);
					
					if(iCurrentFeedback>=iCheckValue)
					{
						
						PlayerPrefs.SetInt("riverQuestIndex4",1);
						Debug.Log (PlayerPrefs.GetInt("riverQuestIndex4"));
						LoadQuestCompletedPopup();
					}
					
				}
				break;
			// The wooden environment stores its quests under the "Beach" key prefix.
			case _eEnvriromentType.wooden:
				if(PlayerPrefs.GetInt("BeachQuestIndex0")==0 && pTempObjectCatagory==FishHandler._eObjectCatagory.MahiMahi)
				{
					LoadQuestCompletedPopup();
					PlayerPrefs.SetInt("BeachQuestIndex0",1);
				}
				if(PlayerPrefs.GetInt("BeachQuestIndex1")==0 && pTempObjectCatagory==FishHandler._eObjectCatagory.SwordObject)
				{
					int iCheckValue=5;
					
					int iCurrentFeedback=PlayerPrefs.GetInt("BSwordObject");
					iCurrentFeedback=iCurrentFeedback+1;
					
					PlayerPrefs.SetInt("BSwordObject",iCurrentFeedback);
					
					if(iCurrentFeedback>=iCheckValue)
					{
						
						LoadQuestCompletedPopup();
						PlayerPrefs.SetInt("BeachQuestIndex1",1);
					}
				}
				if(PlayerPrefs.GetInt("BeachQuestIndex2")==0 && pTempObjectCatagory==FishHandler._eObjectCatagory.BlueMarlin)
				{
					LoadQuestCompletedPopup();
					PlayerPrefs.SetInt("BeachQuestIndex2",1);
				}
				if(PlayerPrefs.GetInt("BeachQuestIndex3")==0 && pTempObjectCatagory==FishHandler._eObjectCatagory.PistolObject)
				{
					
					int iCheckValue=1;
					int iCurrentFeedback=PlayerPrefs.GetInt("PistolObject");
					iCurrentFeedback=iCurrentFeedback+1;
					
					PlayerPrefs.SetInt("PistolObject",iCurrentFeedback);
					
					if(iCurrentFeedback>=iCheckValue)
					{
						
						LoadQuestCompletedPopup();
						PlayerPrefs.SetInt("BeachQuestIndex3",1);
					}
					
				}
				if(PlayerPrefs.GetInt("BeachQuestIndex4")==0 && pTempObjectCatagory==FishHandler._eObjectCatagory.YellowFin_Tuna)
				{
					LoadQuestCompletedPopup();
					PlayerPrefs.SetInt("BeachQuestIndex4",1);
				}
				break;
			// The deep-sea counted quests need 2 cannonballs, 1 cannon and 50 trigger fish.
			case _eEnvriromentType.deepsea:
				
				if(PlayerPrefs.GetInt("deepseaQuestIndex0")==0 && pTempObjectCatagory==FishHandler._eObjectCatagory.CannonballObject)
				{
					int iCheckValue=2;
					
					int iCurrentFeedback=PlayerPrefs.GetInt("CannonBallObjectCount");
					iCurrentFeedback=iCurrentFeedback+1;
					
					PlayerPrefs.SetInt("CannonBallObjectCount",iCurrentFeedback);
					
					if(iCurrentFeedback>=iCheckValue)
					{
						
						LoadQuestCompletedPopup();
						PlayerPrefs.SetInt("deepseaQuestIndex0",1);
					}
					
				}
				// This check opens the block for any category, but the counter moves only for
				// CannonObject.
				if(PlayerPrefs.GetInt("deepseaQuestIndex1")==0)
				{
					int iCheckValue=1;
					if(pTempObjectCatagory==FishHandler._eObjectCatagory.CannonObject)
					{
						int iCurrentFeedback=PlayerPrefs.GetInt("CannonObjectCount");
						iCurrentFeedback=iCurrentFeedback+1;
						
						PlayerPrefs.SetInt("CannonObjectCount",iCurrentFeedback);
						
						if(iCurrentFeedback>=iCheckValue)
						{
							
							LoadQuestCompletedPopup();
							PlayerPrefs.SetInt("deepseaQuestIndex1",1);
						}
					}
				}
				if(PlayerPrefs.GetInt("deepseaQuestIndex2")==0 && pTempObjectCatagory==FishHandler._eObjectCatagory.Mackerel)
				{
					LoadQuestCompletedPopup();
					PlayerPrefs.SetInt("deepseaQuestIndex2",1);
				}
				if(PlayerPrefs.GetInt("deepseaQuestIndex3")==0 && pTempObjectCatagory==FishHandler._eObjectCatagory.Grouper)
				{
					LoadQuestCompletedPopup();
					PlayerPrefs.SetInt("deepseaQuestIndex3",1);
				}
				
				if(PlayerPrefs.GetInt("deepseaQuestIndex4")==0)
				{
					int iCheckValue=50;
					if(pTempObjectCatagory==FishHandler._eObjectCatagory.TriggerFish)
					{
						int iCurrentFeedback=PlayerPrefs.GetInt("TriggerFish");
						iCurrentFeedback=iCurrentFeedback+1;
						
						PlayerPrefs.SetInt("TriggerFish",iCurrentFeedback);
						
						if(iCurrentFeedback>=iCheckValue)
						{
							
							LoadQuestCompletedPopup();
							PlayerPrefs.SetInt("deepseaQuestIndex4",1);
						}
					}
				}
				break;
		}
	}
	
	void pausebutton()
	{
		if(GameObject.Find("GamePlayScreen")!=null)
		{
			if(pauseenable)
			{
				// On the gameplay screen the pause button is hidden while pauseenable is set and
				// shown otherwise.
				GameObject.Find("GamePlayScreen").GetComponent<GamePlayScreenGuiItemManager>()._pausebu.gameObject.SetActive(false);
			}
			else
			{
				GameObject.Find("GamePlayScreen").GetComponent<GamePlayScreenGuiItemManager>()._pausebu.gameObject.SetActive(true);
			}
		}
	}
	
	
	
	public void IncreaseCollectionObjectCount()
	{
		// Adds to the stored per-environment count of the last caught collectable, with keys
		// prefixed by environment. Categories not listed for the current environment are ignored.
		switch(_eCurrentEnviroment)
		{
		case _eEnvriromentType.See:
			
				switch(_TempObjectCatagory)
				{
					case FishHandler._eObjectCatagory.LifebeltObject:
							int iLifebeltCount=PlayerPrefs.GetInt("SLifebeltCount");
							iLifebeltCount=iLifebeltCount+1;
							
							PlayerPrefs.SetInt("SLifebeltCount",iLifebeltCount);
							break;
					case FishHandler._eObjectCatagory.HelmetObject:
							int iHelmetCount=PlayerPrefs.GetInt("SHelmetCount");
							iHelmetCount=iHelmetCount+1;
							
							PlayerPrefs.SetInt("SHelmetCount",iHelmetCount);
							break;
					case FishHandler._eObjectCatagory.ShipwheelObject:
							int iShipWheelCount=PlayerPrefs.GetInt("SShipwheelCount");
							iShipWheelCount=iShipWheelCount+1;
							
							PlayerPrefs.SetInt("SShipwheelCount",iShipWheelCount);
							break;
					case FishHandler._eObjectCatagory.TreasureBoxObject:
							int iTreasureBoxCount=PlayerPrefs.GetInt("STreasureBoxCount");
							iTreasureBoxCount=iTreasureBoxCount+1;
							
							PlayerPrefs.SetInt("STreasureBoxCount",iTreasureBoxCount);
							break;
					// In the sea, a jug is matched but changes no count.
					case FishHandler._eObjectCatagory.JugObject:
							break;
				}
				break;
		case _eEnvriromentType.lake:
			
				switch(_TempObjectCatagory)
				{
					case FishHandler._eObjectCatagory.JugObject:
							int iJugCount=PlayerPrefs.GetInt("LJugCount");
							iJugCount=iJugCount+1;
							
							PlayerPrefs.SetInt("LJugCount",iJugCount);
							break;
					case FishHandler._eObjectCatagory.WineBottleObject:
							int iWineBottleCount=PlayerPrefs.GetInt("LWineBottleCount");
							iWineBottleCount=iWineBottleCount+1;
							PlayerPrefs.SetInt("LWineBottleCount",iWineBottleCount);
							break;
					case FishHandler._eObjectCatagory.PaintingObject:
							int iPaintingCount=PlayerPrefs.GetInt("LPaintingObject");
							iPaintingCount=iPaintingCount+1;
							
							PlayerPrefs.SetInt("LPaintingObject",iPaintingCount);
							break;
					case FishHandler._eObjectCatagory.TreasureBoxObject:
							int iTreasureBoxCount=PlayerPrefs.GetInt("LTreasureBoxCount");
							iTreasureBoxCount=iTreasureBoxCount+1;
							
							PlayerPrefs.SetInt("LTreasureBoxCount",iTreasureBoxCount);
							break;
				}
				break;
		case _eEnvriromentType.Pond:
			
				switch(_TempObjectCatagory)
				{
					case FishHandler._eObjectCatagory.BootObject:
							int iBootCount=PlayerPrefs.GetInt("PBootCount");
							iBootCount=iBootCount+1;
							
							PlayerPrefs.SetInt("PBootCount",iBootCount);
							break;
					case FishHandler._eObjectCatagory.FingerRingObject:
							int iFingerringCount=PlayerPrefs.GetInt("PFingerRingCount");
							iFingerringCount=iFingerringCount+1;
							
							PlayerPrefs.SetInt("PFingerRingCount",iFingerringCount);
							break;
					case FishHandler._eObjectCatagory.TreasureBoxObject:
							int iTreasureBoxCount=PlayerPrefs.GetInt("PTreasureBoxCount");
							iTreasureBoxCount=iTreasureBoxCount+1;
							
							PlayerPrefs.SetInt("PTreasureBoxCount",iTreasureBoxCount);
							break;
					case FishHandler._eObjectCatagory.NecklaceObject:
							int iNecklaceCount=PlayerPrefs.GetInt("PNecklaceCount");
							iNecklaceCount=iNecklaceCount+1;
							
							PlayerPrefs.SetInt("PNecklaceCount",iNecklaceCount);
							break;
				}
				break;
		case _eEnvriromentType.river:
			
				switch(_TempObjectCatagory)
				{
					case FishHandler._eObjectCatagory.PistolObject:
							int iPistolCount=PlayerPrefs.GetInt("RPistolObjectCount");
							iPistolCount=iPistolCount+1;
							
							PlayerPrefs.SetInt("RPistolObjectCount",iPistolCount);
							break;
					case FishHandler._eObjectCatagory.SodaBottleObject:
							int iSodabottle=PlayerPrefs.GetInt("RSodaBottleCount");
							iSodabottle=iSodabottle+1;
							
							PlayerPrefs.SetInt("RSodaBottleCount",iSodabottle);
							break;
					case FishHandler._eObjectCatagory.TreasureBoxObject:
							int iTreasureBoxCount=PlayerPrefs.GetInt("RTreasureBoxCount");
							iTreasureBoxCount=iTreasureBoxCount+1;
							
							PlayerPrefs.SetInt("RTreasureBoxCount",iTreasureBoxCount);
							break;
					case FishHandler._eObjectCatagory.TyreObject:
							int iTyrecount=PlayerPrefs.GetInt("RTyreCount");
							iTyrecount=iTyrecount+1;
							
							PlayerPrefs.SetInt("RTyreCount",iTyrecount);
							break;
				}
				break;
		case _eEnvriromentType.wooden:
			
				switch(_TempObjectCatagory)
				{
					case FishHandler._eObjectCatagory.PistolObject:
							int iPistol=PlayerPrefs.GetInt("BPistolObjectCount");
							iPistol=iPistol+1;
							
							PlayerPrefs.SetInt("BPistolObjectCount",iPistol);
							break;
					case FishHandler._eObjectCatagory.SwordObject:
							int iSword=PlayerPrefs.GetInt("BSwordCount");
							iSword=iSword+1;
							
							PlayerPrefs.SetInt("BSwordCount",iSword);
							break;
					case FishHandler._eObjectCatagory.TreasureBoxObject:
							int iTreasurebox=PlayerPrefs.GetInt("BTreasureBoxCount");
							iTreasurebox=iTreasurebox+1;
							
							PlayerPrefs.SetInt("BTreasureBoxCount",iTreasurebox);
							break;
					case FishHandler._eObjectCatagory.LogObject:
							int ilog=PlayerPrefs.GetInt("BLogCount");
							ilog=ilog+1;
							
							PlayerPrefs.SetInt("BLogCount",ilog);
							break;
				}
				break;
		case _eEnvriromentType.deepsea:
			
				switch(_TempObjectCatagory)
				{
					case FishHandler._eObjectCatagory.CannonObject:
							int iCannon=PlayerPrefs.GetInt("DSCannonCount");
							iCannon=iCannon+1;
							
							PlayerPrefs.SetInt("DSCannonCount",iCannon);
							break;
					case FishHandler._eObjectCatagory.CannonballObject:
							int  iCannonBall=PlayerPrefs.GetInt("DSCannonballCount");
							iCannonBall=iCannonBall+1;
							
							PlayerPrefs.SetInt("DSCannonballCount",iCannonBall);
							break;
					case FishHandler._eObjectCatagory.DiverObject:
							int iDiver=PlayerPrefs.GetInt("DSDiverCount");
							iDiver=iDiver+1;
							
							PlayerPrefs.SetInt("DSDiverCount",iDiver);
							break;
					case FishHandler._eObjectCatagory.PirateHatObject:
							int iPirateHat=PlayerPrefs.GetInt("DSPirateHat");
							iPirateHat=iPirateHat+1;
							
							PlayerPrefs.SetInt("DSPirateHat",iPirateHat);
							break;
				}
				
				break;
		
		}
	}
	
	
	/// <summary>
	/// Reset this instance.
	/// </summary>
	/// 
	 public void Reset()
    {
        // Returns the cast, line and target objects to their idle state before a new throw. The
        // throw point is moved back to the pose held by _throwPointPos.
        fishCatched = false;
        _rodMoment._momentStart = false;
        cubeCollider._instances.Enable();
        _currentState = eMoveState.moveHoriz;
        _currentInputstate = eInputState.disablestate;
        _moveUp = false;
        ObjectMoving._instances._currentUpstate = ObjectMoving.eMoveUpState.defaultState; 
        _secondObjectactive.transform.gameObject.SetActive(true);
        ObjectMoving._instances._currentState = ObjectMoving.eMovingState.staticState;
        _point.transform.gameObject.SetActive(false);
      // Position and rotation are both copied, so the next throw starts from the stored pose.
      _throwPoint.transform.position = _throwPointPos.transform.position;
        _throwPoint.transform.rotation = _throwPointPos.transform.rotation;
        _throwPoint.transform.gameObject.SetActive(true);
        _target.gameObject.SetActive(false);
        
        if (Example._instance != null)
            Example._instance.Dest();
            // This line runs whether or not Example._instance exists; only Dest() depends on the
            // check.
            movestart=false;
        _secondMoveStop = false;
     }

    /// <summary>
    /// Shows the thrower and the second line cube, switches ObjectMoving to its next state with the
    /// default up-state, and hides the target object.
    /// </summary>
    public void SecondLineActive()
    {
        _throwingObject.transform.gameObject.SetActive(true);
        _Linecube.transform.gameObject.SetActive(true);
        ObjectMoving._instances.Change();
        ObjectMoving._instances._currentUpstate = ObjectMoving.eMoveUpState.defaultState;
        _targetObject.transform.gameObject.SetActive(false);
    }

    public void DisableSecondTherd()
    {
        // Hides only the line cube that SecondLineActive showed; the throwing object stays
        // visible.
        _Linecube.transform.gameObject.SetActive(false);
    }

    public void ChangeObjectPos()
    {

        {
            // Moves the manager's own transform to a fixed world position, which also moves any
            // child objects with it.
            transform.position = new Vector3(-1.695575f, -1.711778f, 17.67678f);
        }
    }

    public void GameOverShowPopUp(int coins)
    {
		_Coins=coins;
		// The coin count is saved even when a completed quest stops the delayed game-over
		// coroutine.
		if(!mIsQuestCompleted)
		StartCoroutine(WaitAndGameOver(coins));
    }


    IEnumerator WaitAndGameOver(int coins)
    {
        // The 1.2-second wait uses scaled time, so pausing through Time.timeScale also pauses this
        // delay.
        yield return new WaitForSeconds(1.2f);
        // Nothing happens without a live rope, including no game-over trigger, so a round whose
        // rope is already gone does not end here.
        if(RopeScript._instances!=null)
        {
            if (coins > 0)
            {
                CoinsManager._instances.GenCoins(coins);
            }
          
            _currentInputstate = eInputState.disablestate;
            // Input is disabled before game over is triggered, so no throw can start while
            // GameOver tears the round down.
            EventManager.GameOverTrigger();
            RopeScript._instances.Destroy();
        }
    }

    /// <summary>
    /// Removes the rope and restarts the round through the start event, then shows the snap popup
    /// over the fresh round.
    /// </summary>
    public void ThreadBreak()
    {
		
        RopeScript._instances.Destroy();
        EventManager.GameStartTrigger();
        _PopUpSubScreen.LoadScreen("LineSnappedPopUp");
    }

    /// <summary>
    /// Silences the reel audio before restarting, so the wheel sound does not keep playing under
    /// the escape popup.
    /// </summary>
    public void FishEscaped()
    {
		SoundControll._instances._wheelAudioSource.enabled=false;
        RopeScript._instances.Destroy();
        EventManager.GameStartTrigger();
        _PopUpSubScreen.LoadScreen("FishEscapedPopUp");
    }
	
	/// <summary>
	/// Marks a quest as completed, which GameOver and GameOverShowPopUp check. It then removes the
	/// gameplay screen and loads the quest-complete screen in its place.
	/// </summary>
	public void LoadQuestCompletedPopup()
	{
		_IsQuestCompletionScreenLoaded = true;
		mIsQuestCompleted = true;
		// The screen is looked up by name, so only an object named exactly GamePlayScreen is
		// destroyed.
		if(GameObject.Find("GamePlayScreen")!=null)
		{
			Destroy(GameObject.Find("GamePlayScreen"));
		}
		_PopupScreenManager.LoadScreen("QuestCompleteScreen");
	}
	
	
}
