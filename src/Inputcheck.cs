/*
 * Moves the hook end of the line in stages gated by GameManager flags. It goes out toward _target,
 * then down to _targetPoint, then quickly up to _finalTarget1, with the hook clone following on
 * the way up.
 */
using UnityEngine;

public class Inputcheck : MonoBehaviour {

	public Transform _target;

	public bool _last;

	public float _speed;
	public Vector3 _secondPos;
	public float _seconspeed;
	public bool _firstTarget;
	public Vector3 _targetPoint;
	public Transform _finalTarget;
	public bool _moveUp;

	public Transform _finalTarget1;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(GameManager.instance.movestart)
		{
			if(!_firstTarget && !GameManager.instance._secondMoveStop)
			{
				// Aims 0.1 short of the target in z.
				transform.position = Vector3.MoveTowards (transform.position, new Vector3(_target.position.x,_target.position.y,_target.position.z -0.1f), _speed * Time.deltaTime);
			}
		}

		if(GameManager.instance.movestart)
		{
			if(_firstTarget && GameManager.instance._secondMoveStop && GameManager.instance._moveUp)
			{
				// Ten times the base speed on the way up.
				transform.position = Vector3.MoveTowards (transform.position, _finalTarget1.position, _speed *10 * Time.deltaTime);
				if(ThreadHandler.instance!=null)
				{
					ThreadHandler.instance._HookClone.transform.position = transform.position;
				}
			}
		}
		if(GameManager.instance.movestart)
		{
			if(_firstTarget && GameManager.instance._secondMoveStop && !GameManager.instance._moveUp)
			{
				transform.position = Vector3.MoveTowards (transform.position, _targetPoint, _speed  * Time.deltaTime);
				// Reaching the target z switches to the upward stage, and the guard keeps this
				// from firing again once the object is already moving up. The upward block above
				// runs from the next frame.
				if(transform.position.z <= _targetPoint.z)
				{
					if(ThreadHandler.instance!=null && ObjectMoving._instances._currentUpstate!= ObjectMoving.eMoveUpState.Upstate)
					{
						GameManager.instance._moveUp = true;
						ObjectMoving._instances._currentUpstate = ObjectMoving.eMoveUpState.Upstate;
					}
				}
			}
		}
		if(_firstTarget)
		{
			// Coming within 0.1 of _finalTarget cuts the line to two vertices and sets
			// _secondMoveStop, which stops the first stage and opens the later ones.
			if(Vector3.Distance(transform.position, _finalTarget.position) < 0.1f && !GameManager.instance._secondMoveStop)
			{
				Example1._instances.changeVertix();
				GameManager.instance._secondMoveStop = true;
			}
		}
	}
}
