/*
 * Makes the object hop between two heights 0.005 above and below its starting Y, switching every
 * mdelay seconds while X and Z stay as they are.
 */
using UnityEngine;

public class UIBobing : MonoBehaviour {
	private float OriginalY;
	public float _waveSpeed;
	public float _waveheight;
	private Vector3 position;
	private float OriginalX;
	public float smoothTime = 0.1F;             //Specifies the amount of smoothness. the smaller the value the faster it reaches the target.
	float mMaxY,mMinY;
	float mcurrent;
	float yVelocity;
	public	float mdelay;
	float mtime;

	void Start () {
		OriginalY = transform.position.y;
		mMaxY = OriginalY + 0.005f;
		mMinY = OriginalY - 0.005f;
		mcurrent = mMaxY;
		mtime = Time.time;
	}

	void Update () {
		transform.position = new Vector3(transform.position.x,mcurrent,transform.position.z);
		if (Time.time - mtime > mdelay) {
			// The exact float comparison holds because mcurrent is only ever assigned mMaxY or
			// mMinY.
			if(mcurrent==mMaxY)
			{
				mcurrent=mMinY;
			}else{
				mcurrent=mMaxY;
			}
			mtime=Time.time;
		}
	}
}
