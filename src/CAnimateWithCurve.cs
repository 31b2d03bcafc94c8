/*
 * Each frame samples _Curve at Time.time and passes the value to the overridable OnCurveEvaluation
 * hook.
 */
using UnityEngine;

public class CAnimateWithCurve : MonoBehaviour {
	
	public AnimationCurve _Curve;
	
	void Start () {	
		
	}
	void Update () {
		OnCurveEvaluation(_Curve.Evaluate(Time.time));
	}
	
	public virtual void OnCurveEvaluation(float pEvaluatedValue)
	{
		
	}
}
