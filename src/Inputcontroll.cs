/*
 * Drives a single cast: vel launches this rigidbody along its forward axis, spawns a rod-throw
 * object, and chooses per-environment fish speed, shake speed, rope limit and a target object
 * index from a snapped cast distance stored on GameManager. Update waits until the falling body
 * drops below a fixed height, then freezes it, spawns splash effects, plays a sound, destroys the
 * rod-throw object and resets positions. The Wait coroutine then spawns a rope from _ropegen[0],
 * parks and deactivates this object, and calls Example's Dis and Dest. Pause and Resume are
 * subscribed to EventManager and freeze and restore the in-flight velocity, using mtarget to know
 * whether a cast is airborne.
 */
using UnityEngine;

public class Inputcontroll : MonoBehaviour
{
	/// <summary>
	/// Set in Start, so it holds the most recently started instance and is null before any Start
	/// has run.
	/// </summary>
	public static Inputcontroll instances;
	public Transform _staticThread;
	public Transform _point;
	public Transform _firstLine;
	public GameObject _first;
	public Transform _finalpos;
	public GameObject _target;
	public GameObject _rope;
	public GameObject _parrent;
	public Transform _t1;
	public GameObject[] _ropegen;
	/// <summary>
	/// These three per-environment tables are read by vel at indices 0 to 4 (Pond 0, lake 1,
	/// deepsea 2, river 3, wooden and See 4), so each needs at least five entries; the chosen entry
	/// is copied into the matching _current field.
	/// </summary>
	public float[] _ropemaxLimit;
	public float _currentMaxLimit;
	public float[] _envBaseFishSpeed;
	public float _currentFishSpeed;
	public float[] _envBaseFishShakeSpeed;
	public float _currentFishShakeSpeed;
	public GameObject _splashWater;
	public GameObject _waterSplashAfterFishCatching;
	/// <summary>
	/// Copied into GameManager.mCurrentDis at each cast; 13 falls in the first distance band of
	/// vel.
	/// </summary>
	private int mCastDistance = 13;
	/// <summary>
	/// Velocity captured by Pause and reapplied by Resume while a cast is airborne.
	/// </summary>
	private Vector3 mPausedVelocity;
	/// <summary>
	/// True when no cast is in flight: vel sets it false at launch and the splash in Update sets it
	/// back, and Resume only restores motion while it is false.
	/// </summary>
	private bool mtarget = true;
	private GameObject o1;
	public Transform Projectile;
	private Transform myTransform;
	private bool movestart;
	public GameObject _rodthrow;
	/// <summary>
	/// Rod-throw instance created by vel and destroyed when the cast splashes down.
	/// </summary>
	private GameObject mobject;
	public Vector3 targetPoint;
	public Transform _rod;
	public Transform _objectTraget;
	public Transform _targetObject;
	private void Start()
	{
		instances = this;
		// Subscribed here and removed again in OnDestroy, so the events do not keep calling a
		// destroyed component.
		EventManager.Pause += Pause;
		EventManager.Resume += Resume;
		myTransform = base.transform;
	}
	private void OnDestroy()
	{
		EventManager.Pause -= Pause;
		EventManager.Resume -= Resume;
	}
	private void Update()
	{
		// Runs once per cast: the body must be below the height and still simulated, and the block
		// makes it kinematic, so later frames skip it until vel launches again.
		if (base.transform.position.y < -6.76623f && !GetComponent<Rigidbody>().isKinematic)
		{
			GameObject.Find("Pause").GetComponent<GUIItemButton>().setDisabled(false);
			GetComponent<Rigidbody>().isKinematic = true;
			_objectTraget.GetComponent<Rigidbody>().isKinematic = true;
			// Both splashes are spawned before ResetObjectPos moves the body, so they appear where
			// it came down; the first is shifted 1.3 units lower on x and placed at a fixed
			// height.
			Object.Instantiate(_splashWater, new Vector3(base.transform.position.x - 1.3f, -3.519659f, base.transform.position.z), _splashWater.transform.rotation);
			Object.Instantiate(_waterSplashAfterFishCatching, base.transform.position, _waterSplashAfterFishCatching.transform.rotation);
			mtarget = true;
			ResetObjectPos();
			SoundControll._instances.PlaySfx(1);
			// Destroy is deferred, and Wait yields to end of frame before spawning the rope.
			Object.Destroy(mobject);
			StartCoroutine(Wait());
		}
	}
	/// <summary>
	/// Order matters here: the rod-throw object is spawned and mtarget cleared before the rigidbody
	/// is released, and the Pause button stays disabled until the splash in Update enables it
	/// again.
	/// </summary>
	public void vel()
	{
		targetPoint = new Vector3(base.transform.position.x, base.transform.position.y, _finalpos.position.z);
		mobject = Object.Instantiate(_rodthrow);
		mobject.transform.parent = _parrent.transform;
		mobject.transform.localPosition = Vector3.zero;
		mtarget = false;
		GameManager.instance._strengthbar.Reset();
		GameObject.Find("Pause").GetComponent<GUIItemButton>().setDisabled(true);
		targetPoint = new Vector3(base.transform.position.x, base.transform.position.y, _finalpos.position.z);
		// The speed comes from ProjectileVelocity.projectile_speed for a point at the body's own x
		// and y and _finalpos's z, with 50 as its last argument; it is applied along the
		// normalized forward axis, so the aim follows the transform's rotation.
		float velocityf = ProjectileVelocity.projectile_speed(new Vector3(base.transform.position.x, base.transform.position.y, _finalpos.position.z), base.transform, 50f);
		base.transform.GetComponent<Rigidbody>().isKinematic = false;
		base.transform.GetComponent<Rigidbody>().velocity = base.transform.forward.normalized * velocityf;
		// The distance is then snapped to a band value: below 15 or in [15,16) gives 15.5, [16,17)
		// gives 16, [17,18.5) gives 17.1 and above 18.5 gives 18. With mCastDistance at 13 the
		// first band is taken, so mCurrentDis ends at 15.5.
		GameManager.instance.mCurrentDis = mCastDistance;
		if (GameManager.instance.mCurrentDis < 15f)
		{
			GameManager.instance.mCurrentDis = 15.5f;
			// In every band the environment picks the table index and the band picks the
			// CreateObject argument; for example, Pond here copies entry 0 and creates object 0,
			// and river copies entry 3 and creates object 5.
			switch (GameManager.instance._eCurrentEnviroment)
			{
			case GameManager._eEnvriromentType.river:
				_currentFishSpeed = _envBaseFishSpeed[3];
				_currentMaxLimit = _ropemaxLimit[3];
				_currentFishShakeSpeed = _envBaseFishShakeSpeed[3];
				CurrentTargetSelection._instances.CreateObject(5);
				break;
			case GameManager._eEnvriromentType.Pond:
				_currentMaxLimit = _ropemaxLimit[0];
				_currentFishSpeed = _envBaseFishSpeed[0];
				_currentFishShakeSpeed = _envBaseFishShakeSpeed[0];
				CurrentTargetSelection._instances.CreateObject(0);
				break;
			case GameManager._eEnvriromentType.lake:
				_currentFishSpeed = _envBaseFishSpeed[1];
				_currentMaxLimit = _ropemaxLimit[1];
				_currentFishShakeSpeed = _envBaseFishShakeSpeed[1];
				CurrentTargetSelection._instances.CreateObject(9);
				break;
			case GameManager._eEnvriromentType.wooden:
				_currentFishSpeed = _envBaseFishSpeed[4];
				_currentMaxLimit = _ropemaxLimit[4];
				_currentFishShakeSpeed = _envBaseFishShakeSpeed[4];
				CurrentTargetSelection._instances.CreateObject(19);
				break;
			case GameManager._eEnvriromentType.deepsea:
				_currentFishSpeed = _envBaseFishSpeed[2];
				_currentMaxLimit = _ropemaxLimit[2];
				_currentFishShakeSpeed = _envBaseFishShakeSpeed[2];
				CurrentTargetSelection._instances.CreateObject(14);
				break;
			case GameManager._eEnvriromentType.See:
				_currentFishSpeed = _envBaseFishSpeed[4];
				_currentMaxLimit = _ropemaxLimit[4];
				_currentFishShakeSpeed = _envBaseFishShakeSpeed[4];
				CurrentTargetSelection._instances.CreateObject(9);
				break;
			}
		}
		else if (GameManager.instance.mCurrentDis >= 15f && GameManager.instance.mCurrentDis < 16f)
		{
			GameManager.instance.mCurrentDis = 15.5f;
			switch (GameManager.instance._eCurrentEnviroment)
			{
			case GameManager._eEnvriromentType.river:
				_currentFishSpeed = _envBaseFishSpeed[3];
				_currentMaxLimit = _ropemaxLimit[3];
				_currentFishShakeSpeed = _envBaseFishShakeSpeed[3];
				CurrentTargetSelection._instances.CreateObject(6);
				break;
			case GameManager._eEnvriromentType.Pond:
				_currentMaxLimit = _ropemaxLimit[0];
				_currentFishSpeed = _envBaseFishSpeed[0];
				_currentFishShakeSpeed = _envBaseFishShakeSpeed[0];
				CurrentTargetSelection._instances.CreateObject(1);
				break;
			case GameManager._eEnvriromentType.lake:
				_currentFishSpeed = _envBaseFishSpeed[1];
				_currentMaxLimit = _ropemaxLimit[1];
				_currentFishShakeSpeed = _envBaseFishShakeSpeed[1];
				CurrentTargetSelection._instances.CreateObject(10);
				break;
			case GameManager._eEnvriromentType.wooden:
				_currentFishSpeed = _envBaseFishSpeed[4];
				_currentMaxLimit = _ropemaxLimit[4];
				_currentFishShakeSpeed = _envBaseFishShakeSpeed[4];
				CurrentTargetSelection._instances.CreateObject(15);
				break;
			case GameManager._eEnvriromentType.deepsea:
				_currentFishSpeed = _envBaseFishSpeed[2];
				_currentMaxLimit = _ropemaxLimit[2];
				_currentFishShakeSpeed = _envBaseFishShakeSpeed[2];
				CurrentTargetSelection._instances.CreateObject(15);
				break;
			case GameManager._eEnvriromentType.See:
				_currentFishSpeed = _envBaseFishSpeed[4];
				_currentMaxLimit = _ropemaxLimit[4];
				_currentFishShakeSpeed = _envBaseFishShakeSpeed[4];
				CurrentTargetSelection._instances.CreateObject(15);
				break;
			}
		}
		else if (GameManager.instance.mCurrentDis >= 16f && GameManager.instance.mCurrentDis < 17f)
		{
			GameManager.instance.mCurrentDis = 16f;
			switch (GameManager.instance._eCurrentEnviroment)
			{
			case GameManager._eEnvriromentType.river:
				_currentFishSpeed = _envBaseFishSpeed[3];
				_currentMaxLimit = _ropemaxLimit[3];
				_currentFishShakeSpeed = _envBaseFishShakeSpeed[3];
				CurrentTargetSelection._instances.CreateObject(7);
				break;
			case GameManager._eEnvriromentType.Pond:
				_currentMaxLimit = _ropemaxLimit[0];
				_currentFishSpeed = _envBaseFishSpeed[0];
				_currentFishShakeSpeed = _envBaseFishShakeSpeed[0];
				CurrentTargetSelection._instances.CreateObject(1);
				break;
			case GameManager._eEnvriromentType.lake:
				_currentFishSpeed = _envBaseFishSpeed[1];
				_currentMaxLimit = _ropemaxLimit[1];
				_currentFishShakeSpeed = _envBaseFishShakeSpeed[1];
				CurrentTargetSelection._instances.CreateObject(11);
				break;
			case GameManager._eEnvriromentType.wooden:
				_currentFishSpeed = _envBaseFishSpeed[4];
				_currentMaxLimit = _ropemaxLimit[4];
				_currentFishShakeSpeed = _envBaseFishShakeSpeed[4];
				CurrentTargetSelection._instances.CreateObject(16);
				break;
			case GameManager._eEnvriromentType.deepsea:
				_currentFishSpeed = _envBaseFishSpeed[2];
				_currentMaxLimit = _ropemaxLimit[2];
				_currentFishShakeSpeed = _envBaseFishShakeSpeed[2];
				CurrentTargetSelection._instances.CreateObject(16);
				break;
			case GameManager._eEnvriromentType.See:
				_currentFishSpeed = _envBaseFishSpeed[4];
				_currentMaxLimit = _ropemaxLimit[4];
				_currentFishShakeSpeed = _envBaseFishShakeSpeed[4];
				CurrentTargetSelection._instances.CreateObject(16);
				break;
			}
		}
		else
		{
			if (GameManager.instance.mCurrentDis >= 17f && GameManager.instance.mCurrentDis < 18.5f)
			{
				GameManager.instance.mCurrentDis = 17.1f;
				switch (GameManager.instance._eCurrentEnviroment)
				{
				case GameManager._eEnvriromentType.river:
					_currentFishSpeed = _envBaseFishSpeed[3];
					_currentMaxLimit = _ropemaxLimit[3];
					_currentFishShakeSpeed = _envBaseFishShakeSpeed[3];
					CurrentTargetSelection._instances.CreateObject(8);
					break;
				case GameManager._eEnvriromentType.Pond:
					_currentMaxLimit = _ropemaxLimit[0];
					_currentFishSpeed = _envBaseFishSpeed[0];
					_currentFishShakeSpeed = _envBaseFishShakeSpeed[0];
					CurrentTargetSelection._instances.CreateObject(3);
					break;
				case GameManager._eEnvriromentType.lake:
					_currentFishSpeed = _envBaseFishSpeed[1];
					_currentMaxLimit = _ropemaxLimit[1];
					_currentFishShakeSpeed = _envBaseFishShakeSpeed[1];
					CurrentTargetSelection._instances.CreateObject(12);
					break;
				case GameManager._eEnvriromentType.wooden:
					_currentFishSpeed = _envBaseFishSpeed[4];
					_currentMaxLimit = _ropemaxLimit[4];
					_currentFishShakeSpeed = _envBaseFishShakeSpeed[4];
					CurrentTargetSelection._instances.CreateObject(17);
					break;
				case GameManager._eEnvriromentType.deepsea:
					_currentFishSpeed = _envBaseFishSpeed[2];
					_currentMaxLimit = _ropemaxLimit[2];
					_currentFishShakeSpeed = _envBaseFishShakeSpeed[2];
					CurrentTargetSelection._instances.CreateObject(17);
					break;
				case GameManager._eEnvriromentType.See:
					_currentFishSpeed = _envBaseFishSpeed[4];
					_currentMaxLimit = _ropemaxLimit[4];
					_currentFishShakeSpeed = _envBaseFishShakeSpeed[4];
					CurrentTargetSelection._instances.CreateObject(17);
					break;
				}
			}
			// This is tested after the band above may have snapped the value to 17.1, which is not
			// above 18.5, so at most one of these two switches runs per cast.
			if (GameManager.instance.mCurrentDis > 18.5f)
			{
				GameManager.instance.mCurrentDis = 18f;
				switch (GameManager.instance._eCurrentEnviroment)
				{
				case GameManager._eEnvriromentType.river:
					_currentFishSpeed = _envBaseFishSpeed[3];
					_currentMaxLimit = _ropemaxLimit[3];
					_currentFishShakeSpeed = _envBaseFishShakeSpeed[3];
					CurrentTargetSelection._instances.CreateObject(8);
					break;
				case GameManager._eEnvriromentType.Pond:
					_currentMaxLimit = _ropemaxLimit[0];
					_currentFishSpeed = _envBaseFishSpeed[0];
					_currentFishShakeSpeed = _envBaseFishShakeSpeed[0];
					CurrentTargetSelection._instances.CreateObject(4);
					break;
				case GameManager._eEnvriromentType.lake:
					_currentFishSpeed = _envBaseFishSpeed[1];
					_currentMaxLimit = _ropemaxLimit[1];
					_currentFishShakeSpeed = _envBaseFishShakeSpeed[1];
					CurrentTargetSelection._instances.CreateObject(13);
					break;
				case GameManager._eEnvriromentType.wooden:
					_currentFishSpeed = _envBaseFishSpeed[4];
					_currentMaxLimit = _ropemaxLimit[4];
					_currentFishShakeSpeed = _envBaseFishShakeSpeed[4];
					CurrentTargetSelection._instances.CreateObject(19);
					break;
				case GameManager._eEnvriromentType.deepsea:
					_currentFishSpeed = _envBaseFishSpeed[2];
					_currentMaxLimit = _ropemaxLimit[2];
					_currentFishShakeSpeed = _envBaseFishShakeSpeed[2];
					CurrentTargetSelection._instances.CreateObject(18);
					break;
				case GameManager._eEnvriromentType.See:
					_currentFishSpeed = _envBaseFishSpeed[4];
					_currentMaxLimit = _ropemaxLimit[4];
					_currentFishShakeSpeed = _envBaseFishShakeSpeed[4];
					CurrentTargetSelection._instances.CreateObject(18);
					break;
				}
			}
		}
	}
	/// <summary>
	/// Yielding to end of frame lets the destroy of the rod-throw object requested in Update take
	/// effect before the rope is spawned. Nothing happens unless Example._instance exists; when it
	/// does, a rope from _ropegen[0] is placed under _parrent at _t1's local position, this object
	/// is moved to a fixed point and deactivated, and Example's Dis and Dest are called.
	/// </summary>
	private System.Collections.IEnumerator Wait()
	{
		yield return new WaitForEndOfFrame();
		if (Example._instance != null)
		{
			GameObject rope = Object.Instantiate(_ropegen[0]);
			rope.transform.parent = _parrent.transform;
			rope.transform.localPosition = _t1.localPosition;
			rope.gameObject.SetActive(true);
			base.gameObject.transform.position = new Vector3(-1.667178f, -1.711778f, 17.67678f);
			base.gameObject.SetActive(false);
			if (Example._instance != null)
			{
				Example._instance.Dis();
				Example._instance.Dest();
			}
		}
	}
	/// <summary>
	/// Re-enables Update in every case, but only unfreezes the body and restores mPausedVelocity
	/// while a cast is in flight, so a resting body stays kinematic.
	/// </summary>
	public void Resume()
	{
		if (!mtarget)
		{
			GetComponent<Rigidbody>().isKinematic = false;
			GetComponent<Rigidbody>().velocity = mPausedVelocity;
		}
		base.enabled = true;
	}
	/// <summary>
	/// Velocity is saved only when the body is simulated, so pausing a resting body leaves
	/// mPausedVelocity unchanged; disabling the component stops Update and its splash check while
	/// paused.
	/// </summary>
	public void Pause()
	{
		if (!gameObject.GetComponent<Rigidbody>().isKinematic)
		{
			mPausedVelocity = GetComponent<Rigidbody>().velocity;
			base.transform.GetComponent<Rigidbody>().isKinematic = true;
		}
		base.enabled = false;
	}
	public void Reset()
	{
		base.enabled = true;
	}
	/// <summary>
	/// Puts this body and _objectTraget at the same fixed start point; the splash calls this before
	/// Wait moves this object elsewhere.
	/// </summary>
	public void ResetObjectPos()
	{
		base.transform.position = new Vector3(-1.84f, 2.906912f, -0.7861195f);
		_objectTraget.position = new Vector3(-1.84f, 2.906912f, -0.7861195f);
	}
}
