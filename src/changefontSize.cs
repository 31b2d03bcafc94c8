using UnityEngine;

public class changefontSize : MonoBehaviour
{
	
	public GUIText _t1;
	public int _currentfontSize = 0;
	// Use this for initialization
	void Start ()
	{
		transform.GetComponent<GUIText> ().fontSize	= GetHeight(_currentfontSize);
	}
	
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	 //---- return proper linear interpolation
	int GetHeight(float value)
	{
		// Scales against a 480-pixel reference height: size 24 on a 960-pixel-high screen gives 5
		// percent, so 48.
		float percentage = (value * 100) / 480;
		return (int)((Screen.height * percentage) / 100);
	}
}
