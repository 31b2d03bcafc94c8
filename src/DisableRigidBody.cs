/*
 * One second after Start, a coroutine switches this object's Rigidbody to kinematic, ending
 * physics motion.
 */
using UnityEngine;
using System.Collections;

public class DisableRigidBody : MonoBehaviour {
	float mtime;
	bool mdisablerigidbody;
	void Start () {
		StartCoroutine (rigidBodyDestroy ());
	}

	void Update () {
	}

	IEnumerator rigidBodyDestroy()
	{
		yield return new WaitForSeconds (1);
		GetComponent<Rigidbody> ().isKinematic = true;
	}
}
