/*
 * Slides an object from its local start position by _MoveDifference scaled by an AnimationCurve,
 * with the vertical offset adjusted by screen aspect. BeginAnimation captures the start and resets
 * time. Update then advances time and reapplies the curve each frame for as long as the active
 * flag is set.
 */
using UnityEngine;

public class PostEntryMove : PostEntryAnimation
{
    public Vector3 _MoveDifference = new Vector3(0,0,0);
    public AnimationCurve _Curve;
    
    private Vector3 _StartPos = new Vector3(0,0,0);
    private Vector3 _CurrentPosition = new Vector3(0,0,0);
    private float mfCurrentResolution;
    private float mfDefaultResolution = 0.75f;
    private float mfResMultiplier = 1.0f;
    
    // Use this for initialization
    void Start ()
    {

    }
    
    public override void BeginAnimation()
    {
        mfCurrentResolution = 
            (float)Screen.width/(float)Screen.height;
        _MoveDifference.y *= mfResMultiplier;
        // This is the ratio of 0.75 to the current aspect, so 4:3 gives 1 and 16:9 gives about
        // 0.42.
        mfResMultiplier = mfDefaultResolution/mfCurrentResolution;
        mfTime = 0.0f;
        miTime = 0;
        mfRate = 1.0f/_Duration;
        _StartPos = gameObject.transform.localPosition;
        // Divides the stored field itself, whose previous division was undone above.
        _MoveDifference.y /= mfResMultiplier;
        _CurrentPosition = _StartPos;
        mAnimationActive = true;
    }
    
    public override void PerformAnimation()
    {
        float animationValue = _Curve.Evaluate(mfTime);
        // Only x and y move, and z keeps the start value.
        _CurrentPosition.x = _StartPos.x+(_MoveDifference.x*animationValue);
        _CurrentPosition.y = _StartPos.y+(_MoveDifference.y*animationValue);
        gameObject.transform.localPosition = _CurrentPosition;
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

            // Drops the whole part once time reaches 2, so 2.3 becomes 0.3 and the curve is
            // sampled over 0 to 2.
            if (mfTime >= 2.0f)
                mfTime -= miTime;
            
            PerformAnimation();
        }
    }
}
