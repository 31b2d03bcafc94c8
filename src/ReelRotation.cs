/*
 * Spins the object about the camera's forward axis by flicking. While a drag that OnMouseDown
 * started is held, input deltas are smoothed into avgSpeed; on release that speed is kept and
 * eased to zero. Both delta components add roll around the same axis.
 */
using UnityEngine;

public class ReelRotation : MonoBehaviour 
{
    float xDeg ;
	float yDeg ;
	
	void Start ()
	{
		_tMyReelTransform = transform ;
	}
	
    void Update()
    {
        if (Input.GetMouseButton(0)==true && dragging == true)
        {
            Vector2 deltaSpeed = InputHandler.instance.deltaXAndDeltaY ();
            speed = new Vector3(deltaSpeed.x, deltaSpeed.y, 0.0f);
            avgSpeed = Vector3.Lerp(avgSpeed, speed, Time.deltaTime * 5);
        }
        else
        {
            if (dragging == true)
            {
                speed = avgSpeed;
                dragging = false;
            }
            // With lerpSpeed 2 at 60 fps, each frame removes about 3% of the remaining speed.
            float t = Time.deltaTime * lerpSpeed;
            speed = Vector3.Lerp(speed, Vector3.zero, t);
        }
		
		
		
        transform.Rotate (Camera.main.transform.forward * speed.x * rotationSpeed, Space.World);
        transform.Rotate (Camera.main.transform.forward * speed.y * rotationSpeed, Space.World);
    }
	
	public Transform _tMyReelTransform ;
    private bool dragging;
    private Vector3 speed;
    private Vector3 avgSpeed;
    private float rotationSpeed = 30f;
    private float lerpSpeed = 2f;
    
    void OnMouseDown()
    {
        dragging = true;
        avgSpeed = Vector3.zero;
    }
	
	
}
