using UnityEngine;

/// <summary>
/// Has no behaviour; kept only so existing component references resolve.
/// </summary>
public class FollowObject : MonoBehaviour {

	// Use this for initialization
	void Start () {	
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
