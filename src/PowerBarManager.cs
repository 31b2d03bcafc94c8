/*
 * Runs a repeating power meter. Update raises thePower at _PowerBarSpeed per second and wraps it
 * to 0 when it reaches _PowerBarWidth. It writes a matching distance between _minPoint and
 * _maxpoint to GameManager.instance.mCurrentDis and shows the level through the material's
 * _Cutoff. UpdateProgress and the SmoothProgress coroutine move mfPercent toward _ProgressValue.
 */
using UnityEngine;
using System.Collections;

public class PowerBarManager : MonoBehaviour {
    public static PowerBarManager instance;
    public float _ProgressValue;
    public float _ProgressBarSpeed;
    public float _PowerBarWidth = 156.0f;
    public float _PowerBarSpeed = 1000.0f;
    public float _minPoint = 101;
    public float _maxpoint = 217;
    public enum ProgressType
    {
        Fill, Empty
    }
    public ProgressType mProgress;
    public bool _SmoothProgress;
    public bool _FillOnStart;
    private float mfPercent;
    private float mfTotalDistance;
    private float mfCurretDistance;
    public float thePower;
    private float mZcurrentPoint;
    private float oldpower;

    // Use this for initialization
    void Start() {
        instance = this;
        if (mProgress == ProgressType.Fill) {
            mfPercent = 0;
        } else {
            mfPercent = 1;
        }
        if (_FillOnStart) {
            _ProgressValue = Random.Range(0.8f, 1);
            StartCoroutine("SmoothProgress");
        }

        // Seeds mCurrentDis with the lowest distance before the first Update.
        GameManager.instance.mCurrentDis = _minPoint;

    }

    void Update() {
        thePower += Time.deltaTime * _PowerBarSpeed;
        oldpower = thePower;
        // With the default values, one sweep from 0 to the width takes 156 / 1000 = 0.156 s.
        thePower = Mathf.Clamp(thePower, 0, _PowerBarWidth);
        if (thePower >= _PowerBarWidth) {
            thePower = 0;
        }
        mfPercent = 1 - thePower / _PowerBarWidth;
        // This simplifies to _minPoint + (_maxpoint - _minPoint) * thePower / _PowerBarWidth. With
        // the default values, thePower 78 gives 101 + 116 * 0.5 = 159.
        float ManagePower = ((_maxpoint - _minPoint) / (-1)) * (mfPercent - 1) + _minPoint;
        GameManager.instance.mCurrentDis = ManagePower;
        GetComponent<Renderer>().material.SetFloat("_Cutoff", mfPercent * .99f);
    }







    /// <summary>
    /// Can also be run from the component's context menu. It caps a Fill target at 1 and an Empty
    /// target at 0, then restarts the coroutine by name.
    /// </summary>
    [ContextMenu("UpdateProgress")]
    public void UpdateProgress() {
        float Percent = _ProgressValue;
        if (_SmoothProgress) {
            if (mProgress == ProgressType.Fill) {
                _ProgressValue = Percent >= 1 ? 1 : Percent;
            } else {
                _ProgressValue = Percent <= 0 ? 0 : Percent;
            }
            StopCoroutine("SmoothProgress");
            StartCoroutine("SmoothProgress");
        } else {
            mfPercent = Percent;
        }
    }
    IEnumerator SmoothProgress() {
        if (mProgress == ProgressType.Fill) {
            while (mfPercent <= _ProgressValue) {
                mfPercent = Mathf.MoveTowards(mfPercent, _ProgressValue, _ProgressBarSpeed * Time.deltaTime);
                GetComponent<Renderer>().material.SetFloat("_Cutoff", 1 - mfPercent);
                yield return null;
            }
        } else {
            while (mfPercent >= _ProgressValue) {
                mfPercent = Mathf.MoveTowards(mfPercent, _ProgressValue, _ProgressBarSpeed * Time.deltaTime);
                GetComponent<Renderer>().material.SetFloat("_Cutoff", 1 - mfPercent);
                yield return null;
            }
        }
    }


}
