/*
 * Runs on each physics collision and checks whether the other collider carries the "Plane" tag.
 */
using UnityEngine;

public class CollisionDetecctionManager : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnCollisionEnter(Collision collision)
	{
		if(collision.collider.tag == "Plane"){
			
		}
	}
	
}
