/*
 * Fades a GUITexture's color, or else a GUIText's material color, from its current value toward
 * _EndColor. BeginAnimation captures the start color and the per-channel difference, and sets the
 * rate from _Duration. Each active frame, Update advances the time, then PerformAnimation samples
 * _Curve at that time and applies start plus difference times that factor.
 */
using UnityEngine;

public class PostEntryColorChange : PostEntryAnimation {
	public Color _EndColor=new Color(1,1,1,1);
	public AnimationCurve _Curve;
	
	private GUITexture mGUITexture;
	private GUIText mGUIText;
	private Vector4 mV4StartColor=new Vector4(0,0,0,0);
	private Vector4 mV4EndColor=new Vector4(0,0,0,0);
	private Vector4 mV4ColorDifference=new Vector4(0,0,0,0);
	private Vector4 mV4CurrentColor=new Vector4(0,0,0,0);
	private Color mCurrentColor=new Color(0,0,0,0);	
	// Use this for initialization
	void Start () {
	}
	
	public override void BeginAnimation () {
		mfTime=0f;
		miTime=0;
		// With _Duration 2 and fixed steps, time gains 0.01 per frame and reaches 1 after 100
		// frames.
		mfRate = 1.0f/_Duration;
		// White at zero alpha is the start color used when neither component is present.
		Color currCol = new Color(1,1,1,0);
		mGUITexture=GetComponent<GUITexture>();
		mGUIText=GetComponent<GUIText>();
		if (mGUITexture!=null){
			currCol=mGUITexture.color;
		}else if (mGUIText!=null){
			currCol=mGUIText.material.color;
		}
		mV4StartColor.Set(currCol.r,
		                  currCol.g,
		                  currCol.b,
		                  currCol.a);
		mV4EndColor.Set(_EndColor.r,
		                  _EndColor.g,
		                  _EndColor.b,
		                  _EndColor.a);
		mV4ColorDifference.Set(mV4EndColor.x-mV4StartColor.x,
		                mV4EndColor.y- mV4StartColor.y,
		                mV4EndColor.z- mV4StartColor.z,
		                mV4EndColor.w- mV4StartColor.w);
		mV4CurrentColor.Set(currCol.r,
		                  currCol.g,
		                  currCol.b,
		                  currCol.a);
		mCurrentColor.r=mV4CurrentColor.x;
		mCurrentColor.g=mV4CurrentColor.y;
		mCurrentColor.b=mV4CurrentColor.z;
		mCurrentColor.a=mV4CurrentColor.w;
		
		mAnimationActive=true;
}
		
	public override void PerformAnimation () {
		// The curve maps time to a blend factor, where 0 gives the start color and 1 the end
		// color.
		float fCurrLerp=_Curve.Evaluate(mfTime);
		mV4CurrentColor.x=mV4StartColor.x+(mV4ColorDifference.x*fCurrLerp);
		mV4CurrentColor.y=mV4StartColor.y+(mV4ColorDifference.y*fCurrLerp);
		mV4CurrentColor.z=mV4StartColor.z+(mV4ColorDifference.z*fCurrLerp);
		mV4CurrentColor.w=mV4StartColor.w+(mV4ColorDifference.w*fCurrLerp);
		mCurrentColor.r=mV4CurrentColor.x;
		mCurrentColor.g=mV4CurrentColor.y;
		mCurrentColor.b=mV4CurrentColor.z;
		mCurrentColor.a=mV4CurrentColor.w;
		
		// A texture takes priority, and with neither component the color is computed but not
		// shown.
		if (mGUITexture!=null){
			mGUITexture.color=mCurrentColor;
		}else if (mGUIText!=null){
			mGUIText.material.color=mCurrentColor;
		}
		return;
		
	}
	
	
	void Update () {
		if (mAnimationActive) {
			if (_FrameRateDependant){
				mfTime+=mfRate*Time.deltaTime;
			}else{
				mfTime+=mfRate*0.02f;
			}
			miTime=(int)mfTime;
			if(mfTime>=2f){
				mfTime-=miTime;
			}
			PerformAnimation();
		}
	}
}
