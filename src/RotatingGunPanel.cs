/*
 * Yaws the object from mouse drags that start on the left half of the screen. On start it also
 * enables multi-touch and caps the frame rate at 60.
 */
using UnityEngine;

public class RotatingGunPanel : MonoBehaviour {

	public float mfMaxLim = 90f ;
	public float mfMinLim = -80f ;
	
	float mfXOffSet ;
	float mfYOffSet ;
	public float mfTouchSensitivity ;
	
	Vector3 mvMouseInitialPos ;
	
	bool mbrun ;
	Vector3 deltaposition ;
	Vector3 mvCurrentPosition ;
	
	Vector3 mvTargetPos ;
	Vector3 mvdir ;
	
	Vector3 mvInitialAngle ;
	
	
	private Vector3 mcurrentVelocity = new Vector3(0.0f, 0.0f, 0f);
	
	void Start () 
	{
		Input.multiTouchEnabled = true ;
		
		Application.targetFrameRate = 60;
		
		mvTargetPos = transform.position ;
		
		mvInitialAngle = transform.eulerAngles ;
	}
	
	void Update () 
	{
		GunMovement();
		
		
		//-------- Mouse --------
		if(Input.mousePosition.x < Screen.width/2)
		{
			if(Input.GetMouseButtonDown(0) && mbrun == false)
			{
				mvMouseInitialPos = Input.mousePosition ;
				mbrun = true ;
			}
			if(mbrun)
			{
				SetTargetPos(Input.mousePosition);
			}
		}
		if(Input.GetMouseButtonUp(0))
		{
			mbrun = false ;
		}
}
	
	public void SetTargetPos(Vector2 Pos)
	{
		mvTargetPos = Pos;
	}
	
	public void GunMovement()
	{
		// The target is the raw mouse position in pixels, so the rotation is in degrees per pixel
		// moved.
		mvCurrentPosition = mvTargetPos;
		
		deltaposition = mvMouseInitialPos - mvCurrentPosition ;
		mvMouseInitialPos = mvCurrentPosition ;
		
		// A drag 10 px left gives +10 degrees and 5 px up gives +5; moving right or down turns the
		// other way.
		float angleChange = deltaposition.x - deltaposition.y ;
		
		transform.eulerAngles = new Vector3(0,transform.eulerAngles.y + angleChange,0);
	}	
}
