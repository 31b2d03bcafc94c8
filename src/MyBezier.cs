/*
 * Each frame moves the object to myBezier's point at t, stepping t by 0.001 and wrapping to 0 past
 * 1, which is about 1000 frames per pass.
 */
using UnityEngine;

public class MyBezier : MonoBehaviour {
	public Bezier myBezier;
	float t = 0;
	
	void Start () {
		
		myBezier = new Bezier(new Vector3(-5, 0, 0), Random.insideUnitSphere * 2, Random.insideUnitSphere * 2, new Vector3(5, 0, 0));		
	}
	
	void Update () {
		Vector3 bezierLoc = myBezier.GetPointAtTime(t);
		transform.position = bezierLoc;
		
		t += 0.001f;
		if(t  > 1) t = 0;
	}
}
