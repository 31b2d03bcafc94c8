/*
 * Controls the fishing line's length through its z scale. Start registers the singleton, clones
 * the hook, and sets the target length from GameManager's current distance. It then parents the
 * line to FishingRod and enters Throw; the next Update applies the length and switches to
 * StaticOnWater. In that state the decrease and increase methods change the length, keeping
 * _LineDistence at four times z, rounded up. Each frame the hook clone follows _HookParent unless
 * the object is moving up.
 */
using UnityEngine;

public class ThreadHandler : MonoBehaviour {

	public static ThreadHandler instance;

	public Transform mThreadTransform ;
	
	public enum _eThreadState
	{
		Idle = 0,
		Throw,
		StaticOnWater
	}
	
	
	public Transform _HookParent ;
	public GameObject _Hook ;
	public GameObject _HookClone ;
	float mfPowerValue ;
	
	public _eThreadState _eThreadCurrentState;
	
	
	public float _fTargetZScale ;
	public float _fTargetYScale ;
	
	GameManager mGameManagervar ;
	
	public float _fvSliderZScaleValue = 1 ;
	public float _fvSliderRotationValue = 47.90222f ;
	public float _fWaterDepth = 0.2f ;
	GameObject mStrenghtBarAncorPoint;
	
	bool mbOnceParticleEffect ;
	GameObject mFishRod ;
	
	public GameObject _p;

	public Transform _on;
	
	public Transform _thread;
	
	public float _strength
	{
		get
		{
			return mstrength;
		}
		set
		{
			mstrength = value ;
		}
	}
	
	float mstrength;
	
	public void renderOn() {
		_on.GetComponent<Renderer>().enabled = true;
	}
	
	
	bool monetime = false;
	public float _fishPower ;
	public float _currentFishStrengthPower ;
	public float _objectStrengthPower ;


	void  Start (){
		instance = this ;
		mGameManagervar = GameManager.instance ;
		
		_HookClone = Instantiate(_Hook);
		
		_eThreadCurrentState = _eThreadState.Throw;
		
		if(PowerBarManager.instance != null)
		{
			mfPowerValue = PowerBarManager.instance.thePower ;
		}
		ThreadScaleManager(mfPowerValue);
		
		Instantiate(_p);
		mThreadTransform = transform ;
		
		GameManager.instance.movestart = false ; 
		
		// Requires an active object named FishingRod, since Find skips inactive ones.
		mFishRod = GameObject.Find("FishingRod");
		
		transform.parent = mFishRod.transform;
		
		Inputcontroll.instances.vel();
	}
	public void DecreaseLine() {
		GameManager.instance._strengthbar.mcurrentLineScale = 0;
	}
	
	
	void  Update (){
		
		if(_eThreadCurrentState == _eThreadState.Throw)
		{
			ThrowThread();
		}
		
		if(!mbOnceParticleEffect)
		{
			if(_HookParent.position.y < -_fWaterDepth)
			{
				GameManager.instance.GenerateWaterParticals(_HookParent);
				
				mbOnceParticleEffect = true ;
			}
		}
		
		
		if(ObjectMoving._instances._currentUpstate != ObjectMoving.eMoveUpState.Upstate)
		{
			_HookClone.transform.position = _HookParent.position;
		}
	}
	
	public void ThreadScaleDecrease()
	{
		if(_eThreadCurrentState == _eThreadState.StaticOnWater)
		{
			float fScaleZValue = mThreadTransform.localScale.z ;
			// Shrinks by 1.5 units per second; at 60 fps one call removes 0.025.
			fScaleZValue -=Time.deltaTime*1.5f;

			if(mThreadTransform.localScale.z < 6 && monetime==false)
			{
				monetime = true;

			}

			// While the shortened length would still be above 1, the z scale takes it; at 1 or
			// below, y shrinks instead, down to about 0.05, and only while the object is moving
			// up.
			if(fScaleZValue > 1.0f)
			{
				mThreadTransform.localScale = new Vector3(transform.localScale.x,transform.localScale.y,fScaleZValue);
			}
			else
			{
				float fScaleYValue = mThreadTransform.localScale.y;
				
				if(fScaleYValue>=0.05f)
				{
					if(ObjectMoving._instances._currentUpstate == ObjectMoving.eMoveUpState.Upstate)
					{
						fScaleYValue-=Time.deltaTime*1.5f;
						
						mThreadTransform.localScale = new Vector3(transform.localScale.x,fScaleYValue,0);
					}
				}
			}
			
			
			// While the line status is lineSt, each call grows the strength bar's line scale by
			// mstrength plus line speed and drains fish strength by 0.05.
			if(GameManager.instance._strengthbar._currentLineStatus == StrengthBar.eLineStatus.lineSt)
			{
				GameManager.instance._strengthbar.mcurrentLineScale = GameManager.instance._strengthbar.mcurrentLineScale + mstrength + GameManager.instance._Linespeed;
				GameManager.instance._strengthbar._fishStrength = GameManager.instance._strengthbar._fishStrength - 0.05f;
			}
			
			// Uses the computed value even when it was not applied; 0.9 gives ceil(3.6) = 4.
			mGameManagervar._LineDistence = Mathf.CeilToInt(fScaleZValue * 4);
		}
	}
	
	public void ThreadScaleIncrease()
	{
		
		if(_eThreadCurrentState == _eThreadState.StaticOnWater)
		{
			float fScaleZValue = mThreadTransform.localScale.z ;
			
			// The distance is taken before the increase, so it lags one call behind the new scale.
			mGameManagervar._LineDistence = Mathf.CeilToInt(fScaleZValue * 4);
			
			fScaleZValue +=Time.deltaTime*.2f;
			
			// Caps the line at z scale 20, a distance of 80.
			if(fScaleZValue <= 20)
			{
				mThreadTransform.localScale = new Vector3(transform.localScale.x,transform.localScale.y,fScaleZValue);
			}
		}
	}
	
	public void ThrowThread()
	{
		Debug.Log("throethread");
		// Together these set z to _fTargetZScale and y to 1.3; the second reads z back from the
		// transform after the first.
		mThreadTransform.localScale = new Vector3 (transform.localScale.x, transform.localScale.y, _fTargetZScale);
		mThreadTransform.localScale = new Vector3 (transform.localScale.x, 1.3f, transform.localScale.z);
		
		
		_eThreadCurrentState =_eThreadState.StaticOnWater;
	}
	
	/// <summary>
	/// Resets the once-only splash and removes the hook clone.
	/// </summary>
	private void GameStart()
	{
		mbOnceParticleEffect = false ;
		
		if(_HookClone != null)
		{
			Destroy(_HookClone);
		}
	}
	
	public void ThreadScaleManager(float mfPowerValue)
	{	
		// A current distance of 2.3 gives _LineDistence = ceil(9.2) = 10.
		_fTargetZScale = GameManager.instance.mCurrentDis ;
		mGameManagervar._LineDistence = Mathf.CeilToInt(_fTargetZScale * 4);
	}
	
	
	
}
