/*
 * Sets up a caught fish or obstacle when it spawns. Start copies strength, escape-time and line
 * values from ObjectGenEditor's shared instance into ThreadHandler and the GameManager strength
 * bar, then after one second MakeChild parents the object to the hook. Update moves it to layer 0
 * once ObjectMoving reports the upward state, and turns it once after it has been attached.
 * FishCaught keeps a best weight per object name in PlayerPrefs.
 */
using UnityEngine;

public class FishHandler : MonoBehaviour
{
    public enum _eObjectType
    {
        Fish,
        Obsticles
    }
    public enum _eObjectCatagory
    {
        None,
        //fish
        BarBel,
        Black_Crappie,
        Bluegill,
        Channel_Catfish,
        Common_Carp,
        Gudgeon,
        Largemouth_Bass,
        Perch,
        Pikes,
        Redbreast_SunFish,
        Roach,
        Trout,
        YellowFin_Tuna,
        //object
        AnchorObject,
        BootObject,
        CannonballObject,
        CannonObject,
        DiverObject,
        FingerRingObject,
        HelmetObject,
        JugObject,
        LifebeltObject,
        LogObject,
        NecklaceObject,
        PaintingObject,
        PirateHatObject,
        PistolObject,
        ShipwheelObject,
        SodaBottleObject,
        SwordObject,
        TreasureBoxObject,
        TyreObject,
        WineBottleObject,

        //Sea Object
        Anemone,
        AngelFish,
        BlueMarlin,
        BlueTang,
        Grouper,
        Mackerel,
        MahiMahi,
        PowderSorgeonFish,
        SchoolingBannerFish,
        TriggerFish,
        Wahoo,
        YellowFish
    }

    public string _sFishName;
    public float _fFixStrenghtFactor;
    public float _iFishwat = 200.0f;
    public float _fFishCatchTime = 2.0f;
    public float _fCoinReward = 2.0f;
    public float _iMaxWat = 500.0f;
    public float _fishEscapedTime = 25.0f;
	private float StartTime;
    public Transform mHookParent, mMyFishTransform;
    public bool bOnce;
    private bool mOnceChange;
    public float mdistances;

    public float _fishStrengthPower, _lineStrength;

    public _eObjectType _eCurrentObjectType;
    public float _fishPower;
    public float _fishBarSpeed;
    public _eObjectCatagory _eCurrentObjectCatagory;
    public float _fishLineForceSpeed;

    public static FishHandler _instances;

    public float _objectStrengthPower;
    public float _fishCatchedSpeed;
    public int _mingiftCoinsValue, _maxgiftCoinsValue;
    public string _objectName;

    void Start()
    {
        Debug.Log("name:" + gameObject.name);


        // Each Start overwrites this, so when several handlers exist only the most recently
        // started one is reachable through it.
        _instances = this;
        
        _fishStrengthPower = ObjectGenEditor._instance._ObjectStrengthPower;   
        // Layer 14 is put on the object and its first child; Update and ChangeLayer later set both
        // back to 0. The object must have at least one child.
        this.gameObject.layer = 14;
        _fFixStrenghtFactor = 1.0f;
        mMyFishTransform = this.transform;
        // Looks the hook up by its exact clone name and uses that object's first child as the
        // parent for MakeChild; if no such object exists, reading transform throws.
        mHookParent = GameObject.Find("HookParentController(Clone)").transform.GetChild(0).transform;
        this.transform.GetChild(0).gameObject.layer = 14;
        

        // Uses the factor of 1.0 assigned just above, so these assignments must stay after it.
        ThreadHandler.instance._fishPower = _fFixStrenghtFactor;
        ThreadHandler.instance._strength = ObjectGenEditor._instance._lineStrength;
        ThreadHandler.instance._currentFishStrengthPower = _fishStrengthPower;

        _fishEscapedTime = ObjectGenEditor._instance._fishEscapedTime;
        GameManager.instance._strengthbar._fishEscapedTime = _fishEscapedTime;
        
        
        // Fixed at 0.15 here, replacing any value set in the Inspector, before it is passed to the
        // strength bar.
        _lineStrength = 0.15f;
        
        
        GameManager.instance._strengthbar.lineStrength = _lineStrength;
        
        
        _fishLineForceSpeed = 0.1f;

        // Fish get the reel free value from ObjectGenEditor; obstacles get 0 and mark the bar as
        // an object type.
        if (_eCurrentObjectType == _eObjectType.Fish)
        {

            GameManager.instance._strengthbar._objectType = false;
            GameManager.instance._strengthbar._reelFreeValue = ObjectGenEditor._instance._reelFreeValue;
        }
        else
        {

            GameManager.instance._strengthbar._objectType = true;
            GameManager.instance._strengthbar._reelFreeValue = 0.0f;
        }
        GameManager.instance._strengthbar._fishLineForceSpeed = _fishLineForceSpeed;

        switch (_eCurrentObjectType)
        {
            case _eObjectType.Fish:
                GameManager.instance._currentObjectType = GameManager.eObjectType.eFishType;
                break;
            case _eObjectType.Obsticles:
                // Obstacles always use a fixed strength power of 0.5, which is also pushed to
                // ThreadHandler.
                _objectStrengthPower = 0.5f;
				GameManager.instance._currentObjectType = GameManager.eObjectType.eObjectType;
                ThreadHandler.instance._objectStrengthPower = _objectStrengthPower;
                break;
        }
        GameManager.instance._strengthbar._barmomentSpeed = _fishBarSpeed;
        // Invoke looks MakeChild up by its name string, so renaming the method stops the attach
        // from happening.
        this.Invoke("MakeChild", 1.0f);

        _fishCatchedSpeed = 2.0f;

        // A necklace turns on the bar's line check and catches with a speed of 0 instead of 2.
        if (_eCurrentObjectCatagory == _eObjectCatagory.NecklaceObject)
        {
            GameManager.instance._strengthbar._linecheck = true;
            _fishCatchedSpeed = 0.0f;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The child-layer check makes this reset run only while the layers are not yet 0.
        if (this.transform.GetChild(0).gameObject.layer != 0 && ObjectMoving._instances._currentUpstate == ObjectMoving.eMoveUpState.Upstate)
        {
            this.gameObject.layer = 0;
            this.transform.GetChild(0).gameObject.layer = 0;
        }

        if (GameManager.instance._CurrentameState != GameManager._GameState.Pause)
        {
            // bOnce is set by MakeChild and mOnceChange stops a repeat, so the rotation to 90
            // degrees around z happens once, at the first unpaused frame with z at 3 or less.
            if (bOnce && !mOnceChange)
            {
                if (mMyFishTransform.position.z <= 3.0f)
                {
                    mMyFishTransform.eulerAngles = new Vector3(0.0f, 0.0f, 90.0f);
                    mOnceChange = true;
                }
            }
        }
    }

    public void ChangeLayer()
    {
        this.gameObject.layer = 0;
        this.transform.GetChild(0).gameObject.layer = 0;
    }

    public void ChangeSpeed()
    {
        // Doubles the speed of the default clip's state on every call, so repeated calls go 1, 2,
        // 4 and so on.
        string animationState = this.transform.GetChild(0).GetComponent<Animation>().clip.name;
        this.transform.GetChild(0).GetComponent<Animation>()[animationState].speed = this.transform.GetChild(0).GetComponent<Animation>()[animationState].speed * 2.0f;
    }

    public void MakeChild()
    {
        // The object is switched off while it is moved and parented, then switched on; the catch
        // state and bOnce are set afterwards.
        mMyFishTransform.transform.gameObject.active = false;
        mMyFishTransform.position = mHookParent.position;
        mMyFishTransform.parent = mHookParent;
        mMyFishTransform.transform.gameObject.active = true;
        GameManager.instance._bFishCatchState = true;
        bOnce = true;
    }

    public void FishCaught()
    {
        if(_eCurrentObjectType == _eObjectType.Fish)
        {
            _objectName = transform.name;

            _iFishwat = ObjectGenEditor._instance._objectMinWeight;

            // GetFloat gives 0 for a name never stored, so the first catch always saves its
            // weight. After that the stored value only rises: stored 3.0 with weight 4.5 saves
            // 4.5, while stored 6.0 stays 6.0 and becomes _iMaxWat.
            if (PlayerPrefs.GetFloat(_objectName) <= _iFishwat)
            {
                PlayerPrefs.SetFloat(_objectName, _iFishwat);
            }
            _iMaxWat = PlayerPrefs.GetFloat(_objectName);

        }
    }
}
