using UnityEngine;

/// <summary>
/// Start and Update are empty, so this component currently changes nothing.
/// </summary>
public class GUIMoveAnimation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
