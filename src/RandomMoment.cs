/*
 * Makes the object bob and sway over time: y stays near -0.15 with a 0.001 cosine wobble, x tilts
 * up to 2 degrees and z rolls slowly up to 5 degrees.
 */
using UnityEngine;

public class RandomMoment : MonoBehaviour {

	void Start () {	

	}
	
	void Update () {
		
		Vector3 initPos = transform.position;
		initPos.y = Mathf.Cos(Time.time) * 0.001f - 0.15f;
		transform.position = initPos;
		
		Vector3 objEulerAngles = transform.eulerAngles;		
		objEulerAngles.x = Mathf.Sin(Time.time) * 2;
		objEulerAngles.z = Mathf.Sin(Time.time * 0.1f) * 5;
		transform.eulerAngles = objEulerAngles;
	}
}
