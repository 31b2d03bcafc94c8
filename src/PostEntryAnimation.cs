/*
 * Runs a per-frame timer that subclasses consume through PerformAnimation, between a
 * BeginAnimation call and a StopAnimation call.
 */
using UnityEngine;

public class PostEntryAnimation : MonoBehaviour {
	public float _Duration=1.0f;
	public bool _FrameRateDependant=false;

	protected float mfTime=0f;
	protected int miTime=0;
	protected float mfRate=1f;
	protected bool mAnimationActive=false;

	//
	//VIRTUAL FUNCTIONS
	//
	public virtual void BeginAnimation(){
		mfTime=0f;
		miTime=0;
		mAnimationActive=true;
	}

	public virtual void StopAnimation(){
		mAnimationActive=false;
	}

	public virtual void AnimationCompleted(){
	}

	//
	//THIS FUNCTION IS INTENDED TO BE OVERRIDEN
	//
	public virtual void PerformAnimation(){

	}

	// Update is called once per frame
	void Update () {
		if (mAnimationActive) {
			if (_FrameRateDependant){
				mfTime+=mfRate*Time.deltaTime;
			}else{
				// Fixed step of 0.02 per frame, ignoring real frame time.
				mfTime+=mfRate*0.02f;
			}
			miTime=(int)mfTime;
			// Once time reaches 2, its whole part is dropped, so 2.3 becomes 0.3 and the timer
			// cycles.
			if(mfTime>=2f){
				mfTime-=miTime;
			}
			PerformAnimation();
		}
	}
}
