using UnityEngine;

public class PowerBarManager1 : MonoBehaviour
{

	public GameObject _PowerBarFrontBar;
	public float _PowerBarWidth = 154f;            // Full Power Bar Width
	public float _PowerBarSpeed = 25f;             // Power bar animation speed
	public float thePower = 0.0f;                   // Power bar movement
	public bool _Increasing = true;                 // true=Power bar in Increment,false=Power bar in Decrement
	// Use this for initialization
	void Start ()
	{

	}
	
	
	// Update is called once per frame
	void Update ()
	{
		 _PowerBarHandler ();

	}
	//PowerBar Handler
	public void _PowerBarHandler ()
	{
		if (_Increasing == true) {
	
			}
	}
}
