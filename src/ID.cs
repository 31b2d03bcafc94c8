/*
 * Holds a string identifier set on the component and returns it through GetID.
 */
using UnityEngine;

public class ID : MonoBehaviour {
	
	public string _ID;
	
	public string GetID()
	{
		return _ID;	
	}
}
