/*
 * Exposes a public _iphone5 flag; its Start and Update methods do nothing.
 */
using UnityEngine;

public class CheckDevices : MonoBehaviour {

	public  bool _iphone5;
	
	void Start () 
	{
	}
	
	void Update () {
	
	}
}
