/*
 * Drives the material's _Cutoff from 0 to 1 as the mouse crosses the screen.
 */
using UnityEngine;

[System.Serializable]
public class LifeBar : MonoBehaviour 
{

	public LifeBar()
	{
	}


	public virtual void Update()
	{ GetComponent<Renderer>().material.SetFloat("_Cutoff"  , Mathf.InverseLerp(0, Screen.width, Input.mousePosition.x)); }
	public virtual void Main()
	{ }
}
