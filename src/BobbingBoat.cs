/*
 * Rocks the object each frame purely from Time.time, keeping its x and z position.
 */
using UnityEngine;

public class BobbingBoat : MonoBehaviour {

	// Update is called once per frame
	void Update ()
    {
        Vector3 pos = transform.position;
        pos.y = Mathf.Cos(Time.time) * 0.001f - 0.15f;
        transform.position = pos;
        Vector3 rot = transform.eulerAngles;
        rot.x = Mathf.Sin( Time.time) * 1.0f;
        // Roll swings 5 degrees either way over about 63 seconds, while pitch swings 1 degree over
        // about 6 seconds.
        rot.z = Mathf.Sin(Time.time * 0.1f) * 5.0f;
        transform.eulerAngles = rot;
	}
}
