using UnityEngine;

/// <summary>
/// Placeholder component; its fields are not read.
/// </summary>
public class FishStrenghtBarManager : MonoBehaviour {
	public GameObject _AncorPoint;
	bool _mbDeActivate;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


}
