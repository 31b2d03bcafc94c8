/*
 * Drives the fishing rod through a small state machine. It waits idle until GuiItemButtonManager
 * sets _bISThrowThread, then tilts the rod toward 270 degrees while the button is held. Releasing
 * the mouse snaps the rod toward 320 degrees. On arrival it dims the reel button, asks GameManager
 * to generate the thread and enters IsDownStatic. GameStart and StickReset return it to idle with
 * the reel hidden.
 */
using UnityEngine;
using System.Collections;

public class StickHandler : MonoBehaviour 
{
	public GameObject _RollingReel;
	public ReelControler ReelControllerVar;
	public enum ePoleState 
	{
		None = 0,
		idle,
		IsUp,
		ISDown,
		ISUpStatic,
		IsDownStatic
		
	}
	
	public ePoleState _eCurrentPoleState = ePoleState.None;
	
	private Transform mMyTransform = null;
	private float mTargetAngle = 270.0f;
	private float mEndTargetAngle = 320.0f;
	private float mspeed = 100.0f;
	/// <summary>
	/// Holds the rod's starting x angle from Start, which GameStart and StickReset restore.
	/// </summary>
	private float mfCurrentStickAngle = 0.0f;
	
	public static StickHandler instance;
	public bool _bISThrowThread;
	public Fish _fishhandlervar;
	public float _downangle;
	public Transform _reelObject;
	// Use this for initialization
	void Start () 
	{
		instance = this;

		mMyTransform = transform;
		mfCurrentStickAngle = mMyTransform.eulerAngles.x;
		_eCurrentPoleState = ePoleState.idle;
		_RollingReel.SetActive(false);
		ReelControllerVar.enabled=false;
		EventManager.GameStart += new EventManager.GameEvent (GameStart);
	}
	void OnDestroy ()
	{
		EventManager.GameStart -= new EventManager.GameEvent (GameStart);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (_eCurrentPoleState == ePoleState.idle&& _bISThrowThread==true) 
		{
			_eCurrentPoleState = ePoleState.IsUp;
		}
		
		if (_eCurrentPoleState == ePoleState.IsUp) 
		{
			// At 100 degrees per second and 60 frames per second, each call moves the rod about
			// 1.7 degrees.
			RotateStick ();
		}
		
		
		
		// ReleaseStick runs only on the frame the mouse is released; if it misses the end angle on
		// that frame, the state stays IsUp and the rod keeps tilting toward 270.
		if (Input.GetMouseButtonUp (0) && _eCurrentPoleState == ePoleState.IsUp) //---- if button is let go, release the stick
						{
			GameManager.instance.PowerBarDeActivation ();
			
						

				ReleaseStick ();

			
		}

	}

	private void RotateStick()
	{
		float lfCurrentAngle = Mathf.MoveTowards (mMyTransform.eulerAngles.x, mTargetAngle, mspeed * Time.deltaTime);
		//---- move its x rot axis towards the target angle
		mMyTransform.eulerAngles = new Vector3 (lfCurrentAngle, 0.0f, 0.0f);

	}
	
	private void ReleaseStick()
	{
		// The step is 50,000 degrees per second, about 833 degrees at 60 frames per second. The
		// rod normally reaches 320 on that same frame, and the exact equality below holds because
		// MoveTowards returns the target itself once it is within one step.
		float lfCurrentAngle = Mathf.MoveTowards (mMyTransform.eulerAngles.x, mEndTargetAngle, mspeed * 500.0f * Time.deltaTime);
		//---- move its x rot axis towards the end target angle
		mMyTransform.eulerAngles = new Vector3 (lfCurrentAngle, 0.0f, 0.0f);

		if (lfCurrentAngle == mEndTargetAngle) 
		{
			GuiItemButtonManager.instance.ChangeButtonTexture (2);
			_eCurrentPoleState = ePoleState.IsDownStatic;
		GameManager.instance.GenerateThread();

				StartCoroutine (WaitForReeLActivation ());
				
		}
	}	
	private void GameStart()
	{
		_RollingReel.SetActive(false);
		_reelObject.eulerAngles = new Vector3(0,0,0);
		ReelControllerVar.enabled=false;
		mMyTransform.eulerAngles=new Vector3 (mfCurrentStickAngle, mMyTransform.eulerAngles.y, mMyTransform.eulerAngles.z);
		_bISThrowThread=false;
		_eCurrentPoleState = ePoleState.idle;
	}
	
	private IEnumerator WaitForReeLActivation() 
	{
		yield return new WaitForSeconds(1);
	}
	
	public void StickReset()       // stick reset position after catching fish
	{
		_RollingReel.SetActive(false);
		ReelControllerVar.enabled=false;
		mMyTransform.eulerAngles=new Vector3 (mfCurrentStickAngle, mMyTransform.eulerAngles.y, mMyTransform.eulerAngles.z);
		_bISThrowThread=false;
		_eCurrentPoleState = ePoleState.idle;
	}
	
	public void EnableReel()     // active reel at particular time means if fish has catches hook
	{
			_RollingReel.SetActive (true);
			ReelControllerVar.enabled = true;
	}
}
