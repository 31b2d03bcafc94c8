/*
 * Resets the local rotation at start, then spins the object every frame about each axis.
 */
using UnityEngine;

[System.Serializable]
public partial class ObjectSpin : MonoBehaviour 
{

	public ObjectSpin()
	{
	}


	public virtual void Start()
	{ transform.localRotation  = Quaternion.identity; }

	/// <summary>
	/// Rates are degrees per second, scaled by frame time.
	/// </summary>
	public virtual void Update()
	{ transform.Rotate(DegreesX * Time.deltaTime, DegreesY * Time.deltaTime, DegreesZ * Time.deltaTime); }
	public virtual void Main()
	{ }
}
