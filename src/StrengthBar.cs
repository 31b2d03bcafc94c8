using UnityEngine;

/// <summary>
/// Drives the reeling minigame: grows the line-tension bar while the button is held, shrinks the
/// fish's strength bar over time, and ends the reel through Reset plus a GameManager callback on
/// line break or fish escape.
/// </summary>
public class StrengthBar : MonoBehaviour {
	public Transform _lineBar;//reference of character bar in inspector.
	public Transform _fishBar;//reference of fish bar in inspector.
	public float _minposLine,_maxposLine;//reference of minimum position and maximum position of character bar.
	public float _minposfishBar,_maxposfishBar;//reference of minimum position and maxnition position of fish bar.
	public Transform _lineTarget;//reference of character target bar in inspector.
	public Transform _fishTarget;//reference of fish target bar in inspector.
	public float _fishStrength;//reference of fish strength in inspector.
	public float _lineStrength;//reference of character strength in inspector.
	float mLineScaleX;//to store value of character target scale.
	float mFishScaleX;//to store value of fish target scale.
	public eLineStatus _currentLineStatus;//to check current line status in inspector(line,line break).
	public eFishLiveState _currentFishLiveState;//to check current fish live state in inspector.
	public Transform _fishObject;//transform of fish.-
	public bool _fishCatched;//to set whether fish catched or not.field
	public Vector3 _finalPos;//to store world co-ordinate.
	Vector3 _fishStrengthPos;
	bool mMoveFish;
	float mtime1;//to store time value.
	public float _fishStrengthPower;//to set fish strength power.
	Vector3 mcurrentPos;//to retain vector position.
	float mtime;// to store time.
	bool mmoveUp;//for moving ia inspector.
	float mFishPower;//to set fish power value.
	public float _fishmovingSpeed;//to set fishmoving speed in inspector.
	float _decreaseFishStrength;//to decrease fish strength.
	public float _startTime;//to store writting start time value.
	public bool _fishStrengthPowerStart;//to set whether fish has started strengthpower or not.
	public bool mfishCatched;//to set mfish is cacthed or not.
	public float mlength;//to set fish length.
	float mspeed;//variable to call speed property.
	float mfreeFishTime;//to free fish after 2 seconds.
	public float _fishEscpesTime;//call to current fish risk time -> time after which fish will be free.
	public Transform _fishBarObject;//fish strength bar transform.
	float mBarPositionY;//storing Position of Bar.
	float mRealPostiony;
	bool mstop;//bool value to stop movement of bar.
	float barstoptime;//to store bar stop time.
	float mlineStrength;//variable to call lineStreghth  Property.
	float mfishescapedtime;//variable to call _fishEscpasdTime Property.
	float mPauseTime;//to store pause time.
	int monetimeAdd;//To run if only once.
	bool mfishStrengthStart;//variable to call _fishStrengthStart property.
	public float mcurrentLineScale;//to store line scale value.
	float mfishForce;//variable to call _fishForce property.
	float mfishLineForceSpeed;//variable to call _fishLineForceSpeed  property.
	bool mlinecheck;//variable to call _linecheck property.
	eObjectType mcurrentObjectType;//to store current object types(eFishtype,eObjectType) 
	public float _fishStrengthPowerStopLimit;//to set stop limit of fish after which breaking.
	float mdelay;//variable to store delay time.
	public enum eFishLiveState {//to store fish live states.
		liveState, 
		diedState
	} 
	public enum eLineStatus {//to store Linestates.
		defaultSt, 
		lineSt, 
		linebreak}
	bool mObject;//variable to call _objectType property.
	enum eObjectType{//to store different object types(fish type,objectType,default type.).
		eDefault,
		eFishType,
		eObjectType,
	}
	Transform moveObject;//variable to call _objectMove properrty.
	float mdistance;//to store distance.
	float mMaxlimit;//to call _maxlimit property.
	float mreelFreeValue;//to call _reelFreeValue property.
	float mlineScale;//to call _currentLineScale property.
	bool _strengthBarValue;//to store strength bar state.
	public float _barmomentSpeed {//property for directly storing bar momentspeed.
		get{
			return mspeed;
		}
		set{ 
			mspeed=value;
		}
	}

	public float lineStrength {//property for storing line strength value.
		get{ 
			return mlineStrength;
		}
		set{ 
			mlineStrength=value;
		}
	}

	public float _fishEscapedTime{//property for storing risked time of fish value.
		get{ 
			return mfishescapedtime;
		}
		set{ 
			mfishescapedtime=value;
		}
	}

	public bool fishStrength{//property for storing fish strength property.
		get{
			return mfishStrengthStart;
		}
		set{ 
			mfishStrengthStart=value;
		}
	}

	public float _fishForce{//property for storing fishforce value.
		get
		{ 
			return mfishForce;
		}
		set{ 
			mfishForce=value;
		}
	}

	public float _fishLineForceSpeed{//property for storing fish line force speed value.
		get{ 
			return mfishLineForceSpeed;
		}
		set{ 
			mfishLineForceSpeed=value;
		}
	}

	public bool _linecheck{//property for storing line check value(is line breaked or not).
		get{ 
			return mlinecheck;
		}
		set{
			mlinecheck=value;
		}
	}

	public float _delay{//property for storing delay value.
		get{ 
			return mdelay;
		}
		set{
			mdelay=value;
		}
	}

	public bool _objectType{//property for storing current object types(fish type/different type).
		get{
			return mObject;
		}
		set{ 
			mObject=value;
		}
	}

	public Transform _moveObjetct{//property for moving objects type.
		get{ 
			return moveObject;
		}
		set{ 
			moveObject=value;
		}
	}

	public float _maxlimit{//property for storing _maxlimit value.
		get{
			return mMaxlimit;
		}
		set{ 
			mMaxlimit=value;
		}
	}

	public float _reelFreeValue{//property for storing reel free value.
		get{ 
			return mreelFreeValue;
		}
		set{
			mreelFreeValue=value;
		}
	}

	public float _currentLineScale{//property for storing _currentLineScale value.
		get{ 
			return mlineScale;
		}
		set{
			mlineScale=value;
		}
	}
	void Start () {
		mlength = 0.9f;
		GameManager.instance._StrengthBarRef = this;
		if (_fishBar.gameObject.active) {
		}
		_fishStrength = 1;
		_fishmovingSpeed = 1;
		mBarPositionY = _fishBarObject.position.y;
		mRealPostiony = _fishBarObject.position.y;

	}
	bool monetime;//to run oneTime.
	float mHeldLineScale;//to store current scale.

	void Update () {
		if (mfishCatched) {//if fish catched.
			_fishTarget.localScale = new Vector3 (mlength, _fishTarget.localScale.y, _fishTarget.localScale.z);//set fish strength bar target scale.
			// mstop and barstoptime alternate the fish bar between a short still phase and a
			// jitter phase; the jitter only runs for fish, not for other hooked objects.
			if(mstop&&mcurrentObjectType==eObjectType.eFishType)//if bar is not stopped.
			{
				if (mfishStrengthStart) {//start fish movement random.
					// PingPong keeps the offset between 0 and 0.004 above mRealPostiony, so the
					// bar never drifts from its stored rest height.
					_fishBarObject.transform.position = new Vector3(_fishBarObject.transform.position.x,mRealPostiony+Mathf.PingPong(Time.time*mspeed,0.004f),_fishBarObject.transform.position.z);
				} else {
					_fishBarObject.transform.position = new Vector3(_fishBarObject.transform.position.x,mRealPostiony+Mathf.PingPong(Time.deltaTime,0.0005f),_fishBarObject.transform.position.z);
				}
				// Jitter runs for 0.5 s, then the bar rests for 0.15 s (below) before jittering
				// again.
				if (Time.time - barstoptime > 0.5f && mstop) {//stop bar after 0.5 sec.
					mstop=false;
					barstoptime=Time.time;
				}
			}
			if(Time.time-barstoptime>0.15f && !mstop && mcurrentObjectType==eObjectType.eFishType)//if bar has stopped.
			{
				mstop=true;
				barstoptime=Time.time;
			}
			// Zero marks "not started", so the escape timer is stamped on the first caught frame;
			// Reset sets it back to 0.
			if (mfreeFishTime == 0) {
				mfreeFishTime = Time.time;//store current fish escaped time.
			}
			// Escape needs both the time window to pass and mlength to stay at 0.71 or more, so a
			// fish worn down below that by reeling cannot escape this way.
			if(Time.time-mfreeFishTime>mfishescapedtime && mlength>=0.71f && mcurrentObjectType==eObjectType.eFishType)//for fish escaping after duration.
			{
				Reset();
				GameManager.instance.FishEscaped();//call back function of game manager.
			}
		}
		if (GameManager.instance._IsDecreaseStrengthBar) {//decrease strength bar when invisibility effect.
			_fishTarget.localScale=new Vector3(Mathf.MoveTowards(_fishTarget.localScale.x,0,1f*Time.deltaTime),_fishTarget.localScale.y,_fishTarget.localScale.z);
		}
		if (_currentFishLiveState == eFishLiveState.diedState) {//if fish strength bar reached its minimum value in eFishLiveState inspector.
			if(_lineBar.gameObject.active&&Input.GetMouseButton(0))
			{
				print ("in decrease2");
				_fishTarget.localScale=new Vector3(Mathf.MoveTowards(_fishTarget.localScale.x,0,1f*Time.deltaTime),_fishTarget.localScale.y,_fishTarget.localScale.z);
			}
		}
		if (_lineBar.gameObject.active && Input.GetMouseButton (0) && _currentLineStatus==eLineStatus.lineSt && GameManager.instance._moveThread && !GameManager.instance._fishStrengthPowerStop && !mlinecheck && !mObject) {//if line bar is active and mouse button is touch is down and current line status is linest and movethread is true
				// mHeldLineScale freezes the tension scale at the first held frame so the PingPong
				// wobble is added to a fixed base instead of compounding.
				if (!monetime) {
					mHeldLineScale=_lineTarget.localScale.x;
					monetime=true;
				}
				if (mcurrentLineScale+mfishForce > 0) {
					if (_lineTarget.localScale.x < 1) {
						_lineTarget.localScale = new Vector3 (mHeldLineScale+Mathf.PingPong(Time.time* 8, 0.01f),_lineTarget.localScale.y, _lineTarget.localScale.z);
					}
				}
				// Anything past 0.95 counts as a snapped line, so the bar never visibly reaches
				// full.
				if (_lineTarget.localScale.x > 0.95f) {
					Reset();
					GameManager.instance.ThreadBreak();//call to game manager callback function
				}

		}

		// This branch is the normal reel: it runs only while _moveThread is false, the opposite of
		// the wobble branch above.
		if (_lineBar.gameObject.active && Input.GetMouseButton (0) && _currentLineStatus==eLineStatus.lineSt && !GameManager.instance._moveThread && !GameManager.instance._fishStrengthPowerStop && !mlinecheck) {//if line bar is active and mouse is pointed and line status  is line st
			mmoveUp=false;//to call mthread.
				mfishCatched=true;//set fish catched value to true.

			// Once per second of held reeling, the fish bar shrinks by 0.01 (floor 0.7) and bar
			// speed drops by 0.5 while above 1; e.g. from 0.9 it takes about 20 s to reach 0.7.
			if (Time.time-_startTime> 1 && mcurrentObjectType==eObjectType.eFishType) {//to increase fish power 0.01 sec.
			if(mlength>0.7f)
			{
				mlength=mlength-0.01f;
			}
				if(_barmomentSpeed>1)
				{
					_barmomentSpeed=_barmomentSpeed-0.5f;
				}
				_startTime=Time.time;//store current mousepress duration time.
				ThreadHandler.instance._currentFishStrengthPower+=0.01f;//update fish strength pwoer
				// Dropping below the stop limit marks the fish as exhausted; the limit must exceed
				// 0.7 or it can never trigger, since mlength stops shrinking there.
				if(mlength<_fishStrengthPowerStopLimit){//fish escape limit.*******
					mfishCatched=false;
					_currentLineStatus=eLineStatus.defaultSt;
					_currentFishLiveState=eFishLiveState.diedState;
					ThreadHandler.instance._currentFishStrengthPower=2;
				}
			}
			if(!mObject)//if object type 
			{
				monetime=false;
				if(_lineTarget.localScale.x<1)//line power exceeded.
				{
					// Tension moves toward the stored line scale plus the fish's pull, at
					// mlineStrength units per second.
					_lineTarget.localScale=new Vector3(Mathf.MoveTowards(_lineTarget.localScale.x,mcurrentLineScale+mfishForce,mlineStrength*Time.deltaTime),_lineTarget.localScale.y,_lineTarget.localScale.z);
				}
			}
			// Clamped to 1 because the scale is used as a 0..1 fraction of the bar.
			if (_lineTarget.localScale.x > 1) {
				_lineTarget.localScale=new Vector3(1,_lineTarget.localScale.y,_lineTarget.localScale.z);	
			}

			if (_lineTarget.localScale.x > 0.95f) {
				Reset();
				GameManager.instance.ThreadBreak();
			}
		}
		// Releasing the button cuts the escape window by 0.1 s each time, so repeated tapping
		// makes the fish escape sooner.
		if (Input.GetMouseButtonUp (0)) {
			monetime=false;
			mmoveUp=true;
			_lineStrength=0;
			_fishEscapedTime-=0.1f;
			mcurrentLineScale=0;
		}
		if (mmoveUp) {
			// While released, tension relaxes toward _lineStrength, which was just set to 0, at 1
			// unit per second.
			_lineTarget.localScale=new Vector3(Mathf.MoveTowards(_lineTarget.localScale.x,_lineStrength,1*Time.deltaTime),_lineTarget.localScale.y,_lineTarget.localScale.z);
		}
		if (!GameManager.instance._fishStrengthPowerStop) {
		}
	}
	public void ActiveLineBar()//call to enable active line bar and fish bar
	{
		// Each bar camera renders only its own layer (4 and 9); Paused and Resume switch between
		// these masks.
		_lineBar.GetComponent<Camera> ().cullingMask = 1 << 4;//Enable UI Layer(line strength bar)
		_fishBar.GetComponent<Camera> ().cullingMask = 1 << 9;//Enable UI Layer(fish strength bar)
		// Pause and resume handlers are subscribed only once per component, so repeated
		// activations don't stack duplicate callbacks.
		if (monetimeAdd == 0) {//if evenet once not added   if not ONETIME.
			EventManager.Pause += Paused;//event added to when pressed pause button.
			EventManager.Resume += Resume;//event added to when pressed Resume button.
			monetimeAdd=1;//to run even once.
		}
		mstop = true;
		_lineBar.gameObject.SetActive (true);//activate line bar.
		ActiveFishBar ();//activate fish bar.
		_currentLineStatus = eLineStatus.lineSt;//to change line status to line state.
		_fishCatched = true;//to active fish strength bar.
	}
	
	public void ActiveFishBar()//call to active fish bar.
	{

		_fishBar.gameObject.SetActive (true); 
	}
	
	public void DeActiveLineBar ()//call to deactive line bar.
	{
		_lineBar.gameObject.SetActive (false);
	}
	
	public void DeActiveFishBar ()//call to deactive fish bar
	{
		_fishBar.gameObject.SetActive (false);	
	}

	/// <summary>
	/// Returns the reel state to its idle values and hides both bars; called before every break or
	/// escape callback.
	/// </summary>
	public void Reset()//call to reset all inspector values to default.
	{
		_strengthBarValue=false;
		mcurrentLineScale=0;
		_linecheck=false;
		fishStrength=false;
		mlength = 0.9f;
		_fishStrength=1;
		_fishmovingSpeed=1;
		_currentLineStatus=eLineStatus.defaultSt;
		_currentFishLiveState=eFishLiveState.liveState;
		mMoveFish=false;
		_fishStrengthPowerStart=false;
		mfishCatched=false;
		// Puts the fish bar back at the rest height captured by Start or SetInitialStrengthPos.
		_fishBarObject.position=new Vector3(_fishBarObject.position.x,mRealPostiony,_fishBarObject.position.z);
		DeActiveLineBar ();
		DeActiveFishBar ();
		mstop = false;
		mfreeFishTime = 0;
		mPauseTime = 0;
		mcurrentLineScale=0;
		_fishForce=0;
	}
	public void Paused()//to store pasued time.
	{
		if (_lineBar.gameObject.active) {
			_lineBar.GetComponent<Camera> ().cullingMask = 1 << 0;//to show only the default layer on the bar camera.
			_fishBar.GetComponent<Camera> ().cullingMask = 1 << 0;//to show only the default layer on the bar camera.
			mPauseTime = Time.time;
			// Disabling the component stops Update entirely while paused.
			enabled=false;
		}
	}
	
	public void Resume()//to resume strengthbar movement.
	{
		if (_lineBar.gameObject.active) {
			_lineBar.GetComponent<Camera> ().cullingMask = 1 << 4;//to reset to intilaized value by resetting its camera value.
			_fishBar.GetComponent<Camera> ().cullingMask = 1 << 9;//to reset to intilaized value by resetting its camera value.
			// The paused span is added to every timestamp so the stop/jitter phase, escape window
			// and once-per-second reel step don't jump on resume.
			mPauseTime = Time.time - mPauseTime;
			barstoptime += mPauseTime;
			if (mfreeFishTime != 0)
				mfreeFishTime += mPauseTime;
			_startTime += mPauseTime;
			enabled=true;
		}
	}

	public void LineBreak()//if line break.
	{
		Reset();
		GameManager.instance.ThreadBreak();//call to callback function of game manager.
	}

	/// <summary>
	/// 0 is a fish and 1 is another object; any other value keeps the previous type.
	/// </summary>
	public void StoreObjectType(int i)//to store object type.
	{ 
		switch(i)
		{
		case 0:mcurrentObjectType=eObjectType.eFishType;break;//to set fish type.
		case 1:mcurrentObjectType=eObjectType.eObjectType;break;//to set object type.
		}
	}

	public void FishEscaped()//if fish escaped.
	{
		Reset();
		GameManager.instance.FishEscaped();//call to callback function of game manager.
	}

	public void ChangeScale()//to change scale of bar.
	{
		mcurrentLineScale=_lineTarget.localScale.x;
	}

	public void SetInitialStrengthPos()//to set initial strength bar at its position.
	{
		mRealPostiony = _fishBarObject.position.y;
	}
}
