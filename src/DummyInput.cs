/*
 * Moves a hooked object from the bite to the landing. It waits out a bite delay. While the mouse
 * button is held, it pulls the object toward a distance point and then up to its parent. When the
 * button is released, it lets a fish swim back out. Start copies tuning values from several
 * singletons, and short coroutine delays then enable input, the rope and pause handling. Update
 * runs as a chain of state checks over shared GameManager and StrengthBar flags, so what one block
 * writes decides which later block runs in the same frame or the next.
 */
using UnityEngine;
using System.Collections;

public class DummyInput : MonoBehaviour
{
	public	Transform	_target;
	private	eCheck		_currentFishStatus;
	/// <summary>
	/// Starts at eFreeState, the enum's first value, so the free-swim block in Update applies as
	/// soon as mcurrentFishState becomes eFishCatched; eClosedState, set on escape, keeps later
	/// releases from starting another swim.
	/// </summary>
	private	eInputState	mcurrentInputState;
	private	eFishState	mcurrentFishState;
	public	eMoveDir	_currentdir;
	public	bool		_check;
	public	bool		_checkdestroy;
	public	float		_limit;
	public	bool		move;
	public 	Transform	_lsatTarget;
	private	Transform	mdispoint;
	private	Transform	mParrent;
	private	float		mtime;
	private	bool		mdisablerigidbody;
	public	Transform	_lastObject;
	/// <summary>
	/// Set when the bite fires, so the bite timer block in Update runs only once.
	/// </summary>
	private	bool		moveLineBar;
	private bool		_objectedcatched;
	/// <summary>
	/// Time the bite timer counts from; Resumes shifts it forward by the paused span.
	/// </summary>
	private	float		fishCatchedTime;
	public	bool		mfishCatched;
	public	float		_fishCatchedTime;
	private	Transform	mwaterSplash;
	public	GameObject	_fishWaterSplash;
	private	GameObject	mfishWaterSplash;
	private	float		PausedTime;
	private	float		_fishMomentdelay;
	private	bool		moneTimeCall;
	public	bool		mFishMove;
	private	Vector3		mCurrentPos;
	private	float		fishMovingSpeed;
	public float _maxLimit;
	/// <summary>
	/// X position captured at hook-up; the wiggle of the free-swim block oscillates from here.
	/// </summary>
	private float mstartpos;
	private float mdelay;
	private bool monetime;
	private bool mObjectType;
	private GameObject _splash;
	private float mfishShakeSpeed;
	private int mreelFrameCount;
	private float mfishPower;
	private float mspeed;
	private int mcoins;
	/// <summary>
	/// Set when the object comes within 1 unit of its parent; it stops the reel blocks and triggers
	/// the landing at the top of the next Update.
	/// </summary>
	private bool monetimecheck;
	private float mfishSValue;
	private float mFishdis;
	/// <summary>
	/// True once a swimming fish has reached its z target, which freezes it until a release clears
	/// it.
	/// </summary>
	private bool mmove;
	/// <summary>
	/// Z target of the free swim: the start position at first, then 2 to 4 units beyond the current
	/// z on each release, capped at 35.
	/// </summary>
	private Vector3 mstoreIntialPos;
	/// <summary>
	/// Pull distance from ObjectGenEditor; the horizontal pull ends once the object is closer than
	/// this minus 0.7 to the distance point.
	/// </summary>
	private float mdistancesZ;
	private int mcounter;
	private float mintialPosZ;
	private Vector3 mMoveDir;
	
	void Start ()
	{
		// Every instance starts in the horizontal phase; it turns vertical only when the
		// horizontal pull ends.
		_currentdir	= eMoveDir.horizontal;
		_limit = 40f;

		// Only the catching instance links itself to the strength bar and copies its tuning; every
		// instance still runs rigidbodyDisable below.
		if( _check )
		{
			mParrent = this.transform.parent;
			// Input and the reel are enabled 0.3 s later by the coroutine, not here.
			StartCoroutine("movestart");
			GameManager.instance._strengthbar._fishObject = this.transform;
			// Starts the bite timer that Update compares against _fishCatchedTime.
			fishCatchedTime = Time.time;
			GameManager.instance._currentObjectState = GameManager.eObjectCatchState.eObjectNotCatched;
			_fishCatchedTime = ObjectGenEditor._instance._objectGenTimeDelay;
			_maxLimit = Inputcontroll.instances._currentMaxLimit;
			GameManager.instance._strengthbar._maxlimit = _maxLimit;
			// Finds the splash by its clone name and parents it at this object's origin so it
			// travels with the catch; it stays hidden until splashActive.
			_splash = GameObject.Find("WaterSplash1(Clone)");
			fishMovingSpeed = Inputcontroll.instances._currentFishSpeed;
			mfishShakeSpeed = Inputcontroll.instances._currentFishShakeSpeed;
			_splash.transform.parent = this.transform;
			mfishPower = FishHandler._instances._fishPower;
			_splash.transform.localPosition = Vector3.zero;
			mspeed = FishHandler._instances._fishCatchedSpeed;
			mcoins = ObjectGenEditor._instance._coinsValueRange;
			GameManager.instance._strengthbar._moveObjetct = this.transform;
			mfishSValue = ObjectGenEditor._instance._fishLineStrengthValue;
			mstoreIntialPos = this.transform.position;
			mMoveDir.z = this.transform.position.z;
			mintialPosZ = this.transform.position.z;
			mdistancesZ = ObjectGenEditor._instance._currentdis;
		}
		StartCoroutine("rigidbodyDisable");
	}
	
	void Update ()
	{
		// Landing runs once: the reward popup is shown and then the component leaves the pause
		// events and disables itself, so these calls are not repeated, not even after a resume.
		if (_check && monetimecheck)
		{
			// Snaps exactly onto the parent, since the rise stopped anywhere within 1 unit of it.
			this.transform.position = mParrent.position;
			if (RopeScript._instances != null)
			{
				RopeScript._instances.ChangeLayer();
			}
			GameManager.instance.QuestCheckHandler(FishHandler._instances._eCurrentObjectCatagory, 20);
			FishHandler._instances.FishCaught();
			// Only fish pay out mcoins; any other object type lands with a reward of 0.
			if (GameManager.instance._currentObjectType == GameManager.eObjectType.eFishType)
			{
				GameManager.instance.GameOverShowPopUp(mcoins);
			}
			else
			{
				GameManager.instance.GameOverShowPopUp(0);
			}
			GameManager.instance._strengthbar.Reset();
			// This is the class's own unsubscribe method, not UnityEngine.Object.Destroy, so the
			// GameObject itself stays in the scene.
			Destroy();
			enabled = false;
		}
		// Runs for every instance, not only the catching one. A release on a dead fish frees the
		// reel at 1 and sets the catch flag. A release on a living fish clears the flag. The
		// vertical phase clears it in any case.
		if (Input.GetMouseButtonUp(0))
		{
			if (GameManager.instance._currentObjectType == GameManager.eObjectType.eFishType && GameManager.instance._strengthbar._currentFishLiveState == StrengthBar.eFishLiveState.diedState)
			{
				GameManager.instance._strengthbar._reelFreeValue = 1f;
				GameManager.instance.fishCatched = true;
			}
			else if (GameManager.instance._currentObjectType == GameManager.eObjectType.eFishType)
			{
				GameManager.instance.fishCatched = false;
			}
			if (_currentdir == DummyInput.eMoveDir.vertical)
			{
				GameManager.instance.fishCatched = false;
			}
		}
		if (_check)
		{
			// A release while a living fish is hooked gives line: the reel runs free at 10, fish
			// force drops to 0 and the fish gets a z target 2 to 4 units further out. Example: at
			// z 33 with a roll of 3 the target is 36, clamped to 35.
			if (mcurrentInputState != DummyInput.eInputState.eClosedState && Input.GetMouseButtonUp(0))
			{
				if (GameManager.instance._strengthbar._currentFishLiveState != StrengthBar.eFishLiveState.diedState)
				{
					if (GameManager.instance._currentObjectType == GameManager.eObjectType.eFishType)
					{
						if (mfishCatched)
						{
							GameManager.instance._strengthbar._reelFreeValue = 10f;
							GameManager.instance._strengthbar._fishForce = 0f;
							mstoreIntialPos = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z + Random.Range(2f, 4f));
							if (mstoreIntialPos.z > 35f)
							{
								mstoreIntialPos.z = 35f;
							}
							mcurrentInputState = DummyInput.eInputState.eFreeState;
							// Outside the idle move state, clearing mmove lets the free-swim block
							// move the fish again.
							if (GameManager.instance._currentState != GameManager.eMoveState.none)
							{
								mmove = false;
								GameManager.instance.fishCatched = true;
							}
							if (_currentdir == DummyInput.eMoveDir.vertical)
							{
								GameManager.instance.fishCatched = false;
							}
						}
					}
				}
			}
		}
		// Free swim: x ping-pongs between mstartpos and mstartpos + 1 at the shake speed, while z
		// moves toward the stored target at fishMovingSpeed units per second.
		if (mcurrentFishState == DummyInput.eFishState.eFishCatched && mcurrentInputState == eInputState.eFreeState)
		{
			if (GameManager.instance._strengthbar._currentFishLiveState != StrengthBar.eFishLiveState.diedState)
			{
				if (GameManager.instance._currentObjectType == GameManager.eObjectType.eFishType)
				{
					if (!mmove)
					{
						this.transform.position = new Vector3(mstartpos + Mathf.PingPong(Time.time * mfishShakeSpeed, 1f), this.transform.position.y, Mathf.MoveTowards(this.transform.position.z, mstoreIntialPos.z, fishMovingSpeed * Time.deltaTime));
					}
					// Within 0.05 of the target, or past it, the fish stops and the reel drops to
					// 0.1 until the next release sets a new target.
					if (mstoreIntialPos.z - this.transform.position.z < 0.05f)
					{
						GameManager.instance._strengthbar._reelFreeValue = 0.1f;
						mmove = true;
					}
					// Swimming past the max limit lets the fish escape; the closed state keeps the
					// release block from starting another swim.
					if (this.transform.position.z > _maxLimit)
					{
						GameManager.instance._strengthbar.FishEscaped();
						mcurrentInputState = DummyInput.eInputState.eClosedState;
					}
				}
			}
		}
		if (mcurrentFishState == DummyInput.eFishState.eFishCatched && mcurrentInputState == DummyInput.eInputState.ePressAndStatic)
		{
			if (GameManager.instance._strengthbar._currentFishLiveState != StrengthBar.eFishLiveState.diedState)
			{
				if (GameManager.instance._strengthbar._currentFishLiveState != StrengthBar.eFishLiveState.diedState)
				{
					if (GameManager.instance._currentObjectType == GameManager.eObjectType.eFishType)
					{
						this.transform.position = new Vector3(mstartpos + Mathf.PingPong(Time.time * mfishPower, 0.2f), this.transform.position.y, this.transform.position.z);
						if (Time.time - mdelay > 0.1f)
						{
							mdelay = Time.time;
						}
						else
						{
							GameManager.instance._strengthbar._fishForce = Random.Range(-0.005f, 0.005f);
						}
					}
				}
			}
		}
		if (mcurrentFishState == DummyInput.eFishState.eFishCatched && mcurrentInputState == DummyInput.eInputState.ePressAndRotate)
		{
			if (GameManager.instance._strengthbar._currentFishLiveState != StrengthBar.eFishLiveState.diedState)
			{
				if (GameManager.instance._strengthbar._currentFishLiveState != StrengthBar.eFishLiveState.diedState)
				{
					if (GameManager.instance._currentObjectType == GameManager.eObjectType.eFishType)
					{
						this.transform.position = new Vector3(mstartpos + Mathf.PingPong(Time.time * 0.5f, 0.15f), this.transform.position.y, this.transform.position.z);
					}
				}
			}
		}
		// Bite timer that fires only while nothing is hooked and the rig is idle. Example: with a
		// 5 s delay and a spawn at t = 10, a 3 s pause moves fishCatchedTime to 13, so the bite
		// fires after t = 18.
		if (!moveLineBar)
		{
			if (_check)
			{
				if (GameManager.instance._currentObjectState != GameManager.eObjectCatchState.eObjectCatched)
				{
					if (GameManager.instance._currentState == GameManager.eMoveState.none)
					{
						if (Time.time - fishCatchedTime > _fishCatchedTime)
						{
							GameManager.instance._currentObjectState = GameManager.eObjectCatchState.eObjectCatched;
							GameManager.instance._strengthbar.mfishCatched = true;
							GameManager.instance._strengthbar._startTime = Time.time;
							// The strength bar gets 0 for a fish and 1 for any other object;
							// mObjectType records the non-fish case.
							if (GameManager.instance._currentObjectType == GameManager.eObjectType.eFishType)
							{
								GameManager.instance._strengthbar.StoreObjectType(0);
							}
							else
							{
								mObjectType = true;
								GameManager.instance._strengthbar.StoreObjectType(1);
							}
							GameManager.instance._strengthbar.ActiveLineBar();
							moveLineBar = true;
							mdispoint = GameManager.instance._disPoint;
							mfishCatched = true;
							_fishMomentdelay = Time.time;
						}
					}
				}
			}
		}
		// Hook-up without reeling: once hooked, the object closes a share of its gap to _target
		// each frame (rate 2 per second) whenever the thread is moving or the button is up.
		if (GameManager.instance._currentState == GameManager.eMoveState.none)
		{
			if (!monetimecheck)
			{
				if (GameManager.instance._currentObjectState == GameManager.eObjectCatchState.eObjectCatched)
				{
					if (GameManager.instance._moveThread || !Input.GetMouseButton(0))
					{
						this.transform.position = Vector3.Lerp(this.transform.position, _target.position, 2f * Time.deltaTime);
						if (_check)
						{
							// Within 1 unit the catching instance switches the rig to the vertical
							// move state and records its x for the wiggle. For a fish, it also
							// shows the splash and starts the rod motion.
							if (Vector3.Distance(this.transform.position, _target.position) < 1f)
							{
								mcounter = 2;
								GameManager.instance._currentState = GameManager.eMoveState.moveVertical;
								mdispoint = GameManager.instance._disPoint;
								RopeScript._instances.ChangeSegMent();
								GameManager.instance._strengthbar.fishStrength = true;
								mcurrentFishState = DummyInput.eFishState.eFishCatched;
								mstartpos = this.transform.position.x;
								if (GameManager.instance._currentObjectType == GameManager.eObjectType.eFishType)
								{
									splashActive();
									GameManager.instance._rodMoment._momentStart = true;
									GameManager.instance._rodMoment._timeDelay = Time.time;
								}
							}
						}
					}
				}
			}
		}
		// Reeling a hooked object: every gate must pass in the same frame, including a held
		// button, an idle thread and no landing yet.
		if (_check)
		{
			if (GameManager.instance._currentObjectState == GameManager.eObjectCatchState.eObjectCatched)
			{
				if (GameManager.instance._currentInputstate == GameManager.eInputState.enableState)
				{
					if (GetComponent<Rigidbody>() != null)
					{
						if (Input.GetMouseButton(0))
						{
							if (!GameManager.instance._moveThread)
							{
								if (GameManager.instance._bFishCatchState)
								{
									if (!monetimecheck)
									{
										if (GameManager.instance._IsMoveFish)
										{
											mCurrentPos.x = this.transform.position.x;
											mFishMove = false;
											// Made kinematic so physics does not act against the
											// scripted moves below.
											if (!GetComponent<Rigidbody>().isKinematic)
											{
												GetComponent<Rigidbody>().isKinematic = true;
											}
											// Holding the button while still idle does the same
											// hook-up as the block above, without waiting to come
											// within 1 unit.
											if (GameManager.instance._currentState == GameManager.eMoveState.none)
											{
												this.transform.position = Vector3.Lerp(this.transform.position, _target.position, 2f * Time.deltaTime);
												GameManager.instance._currentState = GameManager.eMoveState.moveVertical;
												mdispoint = GameManager.instance._disPoint;
												RopeScript._instances.ChangeSegMent();
												GameManager.instance._strengthbar.fishStrength = true;
												mcurrentFishState = DummyInput.eFishState.eFishCatched;
												mstartpos = this.transform.position.x;
												if (GameManager.instance._currentObjectType == GameManager.eObjectType.eFishType)
												{
													splashActive();
													GameManager.instance._rodMoment._momentStart = true;
													GameManager.instance._rodMoment._timeDelay = Time.time;
												}
											}
											if (_check)
											{
												// Horizontal pull toward the distance point at
												// GameManager.mSpeed units per second.
												if (GameManager.instance._currentState == GameManager.eMoveState.moveVertical)
												{
													if (_currentdir != DummyInput.eMoveDir.vertical)
													{
														if (mObjectType == false)
														{
															this.transform.position = Vector3.MoveTowards(this.transform.position, mdispoint.position, GameManager.instance.mSpeed * Time.deltaTime);
														}
														else
														{
															this.transform.position = Vector3.MoveTowards(this.transform.position, mdispoint.position, GameManager.instance.mSpeed * Time.deltaTime);
														}
														// The pull ends once closer than mdistancesZ minus
														// 0.7; with mdistancesZ 5 that is under 4.3 units. Z
														// then snaps to the parent's, the strength bar
														// resets, and the fish state leaves eFishCatched,
														// which halts the wiggle blocks.
														if (Vector3.Distance(this.transform.position, mdispoint.position) < mdistancesZ - 0.7f)
														{
															GameManager.instance._strengthbar.mfishCatched = false;
															GameManager.instance._strengthbar.mlength = 0f;
															this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, mParrent.position.z);
															_currentdir = DummyInput.eMoveDir.vertical;
															GameManager.instance._strengthbar._currentLineStatus = StrengthBar.eLineStatus.defaultSt;
															GameManager.instance._strengthbar._fishStrength = 0f;
															mcurrentFishState = DummyInput.eFishState.eFishNotCached;
															DestroySplash();
														}
													}
												}
											}
											// Checked after the horizontal block, so the rise
											// starts in the same frame the phase turns vertical.
											if (_check)
											{
												if (_currentdir == DummyInput.eMoveDir.vertical)
												{
													if (!monetimecheck)
													{
														GameManager.instance._IsDecreaseStrengthBar = true;
														// Rises toward the parent, carrying the hook clone
														// as a child and flagging GameManager and
														// ObjectMoving that the object is moving up.
														this.transform.position = Vector3.MoveTowards(this.transform.position, mParrent.position, GameManager.instance.mSpeed * Time.deltaTime);
														if (ThreadHandler.instance != null)
														{
															if (FishHandler._instances != null)
															{
																if (!FishHandler._instances.gameObject.active)
																{
																	FishHandler._instances.mMyFishTransform.gameObject.active = true;
																}
															}
															ThreadHandler.instance._HookClone.transform.parent = this.transform;
															ThreadHandler.instance._HookClone.transform.position = this.transform.position;
															GameManager.instance._moveUp = true;
															ObjectMoving._instances._currentUpstate = ObjectMoving.eMoveUpState.Upstate;
															ThreadHandler.instance._eThreadCurrentState = ThreadHandler._eThreadState.Idle;
														}
														// Within 1 unit the landing flag is set; the landing
														// block at the top of Update handles it on the next
														// frame.
														if (Vector3.Distance(this.transform.position, mParrent.position) < 1f)
														{
															GameManager.instance._IsQuestCompletionScreenLoaded = true;
															monetimecheck = true;
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		// Reeling before the bite: mfishCatched becomes true in this class only when the bite
		// timer fires, so pulling in here ends the attempt.
		if (!mfishCatched)
		{
			if (GameManager.instance._currentInputstate == GameManager.eInputState.enableState)
			{
				if (GetComponent<Rigidbody>() != null)
				{
					if (Input.GetMouseButton(0))
					{
						if (!GameManager.instance._moveThread)
						{
							if (GameManager.instance._bFishCatchState)
							{
								if (GameManager.instance._IsMoveFish)
								{
									mreelFrameCount++;
									if (!GetComponent<Rigidbody>().isKinematic)
									{
										GetComponent<Rigidbody>().isKinematic = true;
									}
									if (GameManager.instance._currentState == GameManager.eMoveState.none)
									{
										this.transform.position = Vector3.Lerp(this.transform.position, _target.position, 2f * Time.deltaTime);
										if (_check)
										{
											// At 0.8 units from _target the rig goes vertical only
											// if nothing is hooked yet, which leads straight into
											// the reset below in the same frame.
											if (Vector3.Distance(this.transform.position, _target.position) < 0.8f)
											{
												if (GameManager.instance._currentObjectState != GameManager.eObjectCatchState.eObjectCatched)
												{
													GameManager.instance._currentState = GameManager.eMoveState.moveVertical;
													mdispoint = GameManager.instance._disPoint;
													RopeScript._instances.ChangeSegMent();
												}
											}
										}
									}
									if (_check)
									{
										if (GameManager.instance._currentState == GameManager.eMoveState.moveVertical)
										{
											if (_currentdir != DummyInput.eMoveDir.vertical)
											{
												// Resets the round: input off, rope destroyed and a
												// game start event raised. The component disables
												// itself even when there is no rope.
												if (GameManager.instance._currentObjectState != GameManager.eObjectCatchState.eObjectCatched)
												{
													GameManager.instance._strengthbar._fishStrength = 0f;
													if (RopeScript._instances != null)
													{
														GameManager.instance._currentInputstate = GameManager.eInputState.disablestate;
														RopeScript._instances.Destroy();
														EventManager.GameStartTrigger();
													}
													enabled = false;
												}
											}
										}
									}
									if (_check)
									{
										if (_currentdir == DummyInput.eMoveDir.vertical)
										{
											// In the vertical phase the object returns to the
											// parent at a fixed 3 units per second and resets the
											// round once within 0.1.
											this.transform.position = Vector3.MoveTowards(this.transform.position, mParrent.position, 3f * Time.deltaTime);
											if (Vector3.Distance(this.transform.position, mParrent.position) < 0.1f)
											{
												if (RopeScript._instances != null)
												{
													GameManager.instance._currentInputstate = GameManager.eInputState.disablestate;
													RopeScript._instances.Destroy();
													EventManager.GameStartTrigger();
												}
												enabled = false;
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Enables input and the reel 0.3 s after Start.
	/// </summary>
	private	IEnumerator movestart()
	{
		yield return new WaitForSeconds(0.3f);
		
		GameManager.instance._currentInputstate = GameManager.eInputState.enableState;
		StickHandler.instance.EnableReel();
		
	}
	
	private	IEnumerator movestart1()
	{
		yield return new WaitForSeconds(1f);
		
		GetComponent<Rigidbody>().isKinematic = true;

	}
	
	/// <summary>
	/// The catching instance sets up the rope and pause handlers 0.1 s after Start. Every
	/// instance's rigidbody turns kinematic 0.8 s after that, 0.9 s in all.
	/// </summary>
	private	IEnumerator rigidbodyDisable()
	{
		yield return new WaitForSeconds	(0.1f);
		if( _check )
		{
			RopeScript._instances.EnableRope();
			EventManager.Pause += this.Paused;
			EventManager.Resume += this.Resumes;
		}
		yield return new WaitForSeconds	(0.8f);
		
		GetComponent<Rigidbody>().isKinematic = true;
     }
	
	private	IEnumerator rigidbodyDisable1()
	{
		yield return new WaitForSeconds	(1f);
		
		GetComponent<Rigidbody>().isKinematic = true;

     }
	
	/// <summary>
	/// Disabling the component stops Update, freezing every timer and move above; the start time is
	/// kept for Resumes.
	/// </summary>
	public	void	Paused()
	{
		PausedTime	= Time.time;
		enabled		= false;
	}
	
	/// <summary>
	/// Adds the paused span to fishCatchedTime so a pause does not count toward the bite delay.
	/// </summary>
	public	void	Resumes()
	{
		PausedTime			= Time.time - PausedTime;
		fishCatchedTime		= fishCatchedTime + PausedTime;
		enabled				= true;
	}
	
	/// <summary>
	/// Removes both event handlers; the landing block calls it before disabling the component.
	/// </summary>
	public	void	Destroy()
	{
		EventManager.Pause	-= this.Paused;
		EventManager.Resume -= this.Resumes;
	}

	public void splashActive()
	{
		_splash.transform.GetComponent<Renderer>().enabled = true;
	}
	
	/// <summary>
	/// Removes the splash only if splashActive has shown it; a splash never shown is left in place.
	/// </summary>
	public void DestroySplash()
	{
		if (_splash.transform.GetComponent<Renderer>().enabled)
		{
			Destroy(_splash);
		}
	}

	private enum	eCheck
	{
		none,
		died
	}
	
	/// <summary>
	/// eFishCatched enables the wiggle and free-swim blocks in Update; the end of the horizontal
	/// pull sets it back to eFishNotCached.
	/// </summary>
	private enum	eFishState
	{
		eFishNotCached,
		eFishCatched
	}

	private enum	eInputState
	{
		eFreeState,
		ePressAndRotate,
		ePressAndStatic,
		eClosedState
	}
	
	/// <summary>
	/// Start sets horizontal, and the end of the horizontal pull sets vertical.
	/// </summary>
	public enum	eMoveDir
	{
		staticstate,
		horizontal,
		vertical
	}
}
