/*
 * Counts a GUIText number one step at a time toward _FinalValue, then stops and invokes an
 * optional callback. BeginAnimation reads the starting number from the text. Update accumulates
 * time scaled by 1/_Duration and calls PerformAnimation each time the total reaches
 * _ChangeDuration. PauseCount and ResumeCount toggle the same active flag.
 */
using UnityEngine;

public class PostEntryCountUp : PostEntryAnimation
{
    public float _ChangeDuration = 0.02f;

    public delegate void CountCompleted();
    public CountCompleted _CallBack;

    private GUIText mGUIText;
    private float mfCount;
      private int _CurrentValue;

    public int _FinalValue;

    public override void BeginAnimation()
    {
      mfCount = 0;
      mfRate = 1.0f/_Duration;
      mGUIText = GetComponent<GUIText>();
      if(mGUIText!=null)
      {
           // Throws if the text is not an integer, and without a GUIText the count starts from its
           // previous value.
           _CurrentValue = int.Parse(mGUIText.text);
      }
      
      mAnimationActive = true;
    }


    public override void PerformAnimation()
    {

         if(_CurrentValue!= _FinalValue && _CurrentValue < _FinalValue)
         {
              _CurrentValue++;
         }else if(_CurrentValue!= _FinalValue && _FinalValue < _CurrentValue )
         {
              _CurrentValue--;
         }
        
         if(mGUIText!=null)
         {
             mGUIText.text = ""+_CurrentValue;
         }

         // Completion clears the active flag, so the callback fires once unless the count is
         // resumed.
         if(_CurrentValue== _FinalValue)
         {
             AnimationCompleted();
         }
    }
    
    public override void AnimationCompleted()
    {
        mAnimationActive = false;
        
        if (_CallBack != null)
            _CallBack();
    }

    public void PauseCount()
    {
        mAnimationActive = false;
    }

    public void ResumeCount()
    {
        mAnimationActive = true;
    }
    
    // Update is called once per frame
    void Update ()
    {
        if (mAnimationActive)
        {
            if (_FrameRateDependant)
                mfCount += mfRate * Time.deltaTime;
            else
                mfCount += mfRate * 0.02f; // Force it to be 0.02f second if it's not frame dependant
            
              // For example, with _Duration 1 and fixed 0.02 steps the total reaches 0.02 in one
              // Update, so the count moves one unit per frame.
              if (mfCount >= _ChangeDuration)
            {
                PerformAnimation();
                mfCount = 0.0f;
            }
        }
    }
}
