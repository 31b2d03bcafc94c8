/*
 * Scales an object's x and y by an AnimationCurve sampled on looping time, relative to the scale
 * captured when BeginAnimation runs. The z scale is left unchanged.
 */
using UnityEngine;

public class PostEntryScale : PostEntryAnimation
{    
    public AnimationCurve _Curve;
    
    private Vector3 _Scale = new Vector3(0,0,0);
    private Vector3 _CurrentScale = new Vector3(0,0,0);

    // Use this for initialization
    void Start ()
    {

    }
    
    public override void BeginAnimation()
    {
        mfTime = 0.0f;
        miTime = 0;
        mfRate = 1.0f/_Duration;
        _Scale = gameObject.transform.localScale;
        _CurrentScale = _Scale;
        mAnimationActive = true;
    }
    
    public override void PerformAnimation()
    {
        // A curve value of 1 restores the captured scale, and 0 collapses x and y.
        float animationValue = _Curve.Evaluate(mfTime);
        _CurrentScale.x = _Scale.x*animationValue;
        _CurrentScale.y = _Scale.y*animationValue;
        gameObject.transform.localScale = _CurrentScale;
    }
    
    // Update is called once per frame
    void Update ()
    {
        if (mAnimationActive)
        {
            if (_FrameRateDependant)
                mfTime += mfRate * Time.deltaTime;
            else
                mfTime += mfRate * 0.02f; // Force it to be 0.02f second if it's not frame dependant
            
            miTime = (int)mfTime;

            // Time wraps after 2 by dropping its whole part, so 2.5 becomes 0.5.
            if (mfTime >= 2.0f)
                mfTime -= miTime;
            
            PerformAnimation();
        }
    }
}
