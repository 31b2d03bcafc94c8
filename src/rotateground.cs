/*
 * Moves the object each frame along an ellipse centred at (a, b), with radii a and b, in the XZ
 * plane at a fixed height.
 */
using UnityEngine;

public class rotateground : MonoBehaviour {
	public float a,b;
	public float x, y;
	public float alpha;
	public float X, Y;
	public Transform cu;
	float check;
	public int i=1;
	void Start () {
	
	}

	void Update () {

		X = a + a * Mathf.Cos (alpha*0.005f);
		Y = b + b * Mathf.Sin (alpha*0.005f);
		gameObject.transform.position = new Vector3 (X, 3.23859f, Y);
		alpha+=  Time.deltaTime * 50;
	}
}
