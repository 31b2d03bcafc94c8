/*
 * Tracks the camera's x position and records which band of about 5 units it is in as counter 1 to
 * 6, setting _changeImage whenever a new band is recorded. While _changeImage is true, counter
 * stays fixed; this code never sets it back to false.
 */
using UnityEngine;

public class MoveCamPos : MonoBehaviour
{
	public Transform mcam;
	public static MoveCamPos _instances;
	public int counter;
	public bool _changeImage;
	private void Start()
	{
		_instances = this;
		counter = 0;
	}
	private void Update()
	{
		// Example: x = 7 lies in [4.94, 9.94) and records counter 2.
		if (counter != 1 && mcam.position.x > -0.1f && mcam.position.x < 4.94f && !_changeImage)
		{
			counter = 1;
			_changeImage = true;
		}
		if (counter != 2 && mcam.position.x >= 4.94f && mcam.position.x < 9.94f && !_changeImage)
		{
			counter = 2;
			_changeImage = true;
		}
		if (counter != 3 && mcam.position.x >= 9.94f && mcam.position.x < 14.94f && !_changeImage)
		{
			counter = 3;
			_changeImage = true;
		}
		if (counter != 4 && mcam.position.x >= 14.94f && mcam.position.x < 19.94f && !_changeImage)
		{
			counter = 4;
			_changeImage = true;
		}
		if (counter != 5 && mcam.position.x >= 19.94f && mcam.position.x < 24f && !_changeImage)
		{
			counter = 5;
			_changeImage = true;
		}
		if (counter != 6 && mcam.position.x > 24f && !_changeImage)
		{
			counter = 6;
			_changeImage = true;
		}
	}
}
