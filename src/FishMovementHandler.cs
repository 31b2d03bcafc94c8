/*
 * Swims a fish along its local right axis and, when it crosses a bound, snaps its rotation to a
 * random new heading. _MinPos and _MaxPos bound both x and y, and y may go 5 units further. Two
 * self-rescheduling Invoke loops re-pick the speed, ChangeSpeed every 1 to 2 s and SetRotation
 * every 3 to 5 s. A click briefly speeds the fish up and jitters it.
 */
using UnityEngine;

public class FishMovementHandler : MonoBehaviour {
	private Animation mAnimation;
	public enum eFishMomentType
	{
		None,
		Rotate,
		Move
	};
	public eFishMomentType mFishMomentType;
	public float _MinPos,_MaxPos;
	public float _Speed,_RotationSpeed;
	private float mYRotation,mZRotation;
	private float ZMinPos,ZMaxPos;
	private Transform myTransform;
	Quaternion rotation = Quaternion.identity;
	private float mTargetXMinpos,mTargetXMaxPos;
	private float mTargetYMinPos,mTargetYMaxPos;
	private float mTargetZMinPos,mTargetZMaxPos;
	bool _IsRotateFish;
	Vector3 pos;
	private float mDeltaY;
	private float mDeltaX;
	private float mfAngle;
	private bool mIsSetTarget;
	private bool mIsClicked;
	private int mAdjustFactor;
	public bool _isMainScreen;
	void  Start ()
	{
		myTransform = transform;
		_Speed = 1;
		_RotationSpeed = 5;
		ZMinPos = 16;
		ZMaxPos = 32;
		_IsRotateFish = true;
		mFishMomentType = eFishMomentType.Move;
		mIsSetTarget = true;
		// SetRotation and ChangeSpeed run at once and replace the speeds set above, so the
		// starting _Speed ends up between 0.5 and 4.
		SetRotation ();
		mAdjustFactor = 5;
		ChangeSpeed ();
	}

	// Update is called once per frame
	void  Update ()
	{
		switch(mFishMomentType)
		{
		case eFishMomentType.Move:
			myTransform.Translate(Vector3.right *_Speed * Time.deltaTime);
			// Only one bound is handled per frame, checked in the order top, bottom, right, left.
			// Z 240 to 300 tilts the right axis downward and 45 to 135 upward, keeping the current
			// Y.
			if(transform.position.y >=_MaxPos + mAdjustFactor ) 
			{
				mZRotation = Random.Range(240, 300);
				rotation.eulerAngles = new Vector3(myTransform.eulerAngles.x,mYRotation ,mZRotation);
				myTransform.eulerAngles = rotation.eulerAngles ;
			}
			else if(transform.position.y <=_MinPos - mAdjustFactor ) 
			{
				mZRotation = Random.Range(45, 135);
				rotation.eulerAngles = new Vector3(myTransform.eulerAngles.x,mYRotation ,mZRotation);
				myTransform.eulerAngles = rotation.eulerAngles ;
			}
			else if(transform.position.x>=_MaxPos)
			{
				// Y 180 turns the fish to face left. Z is 0 to 44 or 320 to 359 with equal odds, a
				// tilt of under 45 degrees either way.
				mYRotation = 180;
				if(Random.Range(0,2)==1)
				{
					mZRotation = Random.Range(0, 45);
				}
				else 
				{
					mZRotation = Random.Range(320, 360);
				}
				rotation.eulerAngles = new Vector3(myTransform.eulerAngles.x,mYRotation ,mZRotation);
				myTransform.eulerAngles = rotation.eulerAngles ;
			}
			else if(_isMainScreen)
			{
				// On the main screen the left bound is fixed at x 50 instead of _MinPos.
				if(transform.position.x<=50)
				{
					
					mYRotation = 0;
					if(Random.Range(0,2)==1)
					{
						mZRotation = Random.Range(320, 360);
					}
					else 
					{
						mZRotation = Random.Range(0, 45);
					}
					rotation.eulerAngles = new Vector3(myTransform.eulerAngles.x,mYRotation,mZRotation);
					myTransform.eulerAngles = rotation.eulerAngles ;
				}
			}
			else if(transform.position.x<=_MinPos)
			{
				mYRotation =0;
				if(Random.Range(0,2)==1)
				{
					mZRotation = Random.Range(320, 360);
				}
				else 
				{
					mZRotation = Random.Range(0, 45);
				}
				rotation.eulerAngles = new Vector3(myTransform.eulerAngles.x,mYRotation,mZRotation );
				myTransform.eulerAngles = rotation.eulerAngles ;
			}
			break;
		case eFishMomentType.Rotate:
			print ("IN ROT");
			rotation.eulerAngles = new Vector3(myTransform.eulerAngles.x ,Mathf.MoveTowards(rotation.eulerAngles.y,mYRotation ,_RotationSpeed * Time.deltaTime),Mathf.MoveTowards(rotation.eulerAngles.z,mZRotation,_RotationSpeed*Time.deltaTime));
			myTransform.eulerAngles = rotation.eulerAngles;
			if(myTransform.eulerAngles.y == mZRotation)
			{
				mFishMomentType = eFishMomentType.Move;
			}
			break;
		default:
			break;
		}
		if(mIsClicked)
		{
			// While clicked, the fish moves twice per frame and shifts up to 0.3 units in a random
			// direction each frame.
			myTransform.Translate(Vector3.right *_Speed * Time.deltaTime);
			myTransform.position += Random.insideUnitSphere * 0.3f;
		}
	}

	
	
	
	void OnMouseUpAsButton()
	{
		// The boost to 5 lasts only until the next ChangeSpeed or SetRotation call replaces
		// _Speed.
		_Speed = 5;
		mIsClicked = true;
		Invoke("OffShaking",0.2f);
	}
	
	void ChangeSpeed()
	{
		_Speed = Random.Range(0.5f,4);
		Invoke ("ChangeSpeed",Random.Range(1,2.0f));
	}
	
	void SetRotation()
	{
		Invoke ("SetRotation",Random.Range(3f,5f));
		_Speed = Random.Range(0.5f,3);
		_RotationSpeed = Random.Range(10,20);
	}
	
	void OffShaking()
	{
		mIsClicked = false;
	}


}
