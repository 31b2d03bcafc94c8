/*
 * Only holds two inspector-set transforms; its Start does nothing.
 */
using UnityEngine;

public class TargetShift : MonoBehaviour {
	public Transform _target;
	public Transform _secondTarget;
	void Start () {
	
	}
}
