/*
 * Slides an object toward _targetPos while it is running and the game allows movement, then stops
 * it and shows the thread; Change starts it moving again after ten seconds.
 */
using UnityEngine;
using System.Collections;

public class ObjectMoving:MonoBehaviour {

	public Vector3 _targetPos;
	public float _speed;

	public static  ObjectMoving _instances;

	public enum eMovingState
	{
		staticState,
		runningState
	}
	public enum eMoveUpState{
		defaultState,
		Upstate
	}
	  public eMovingState _currentState;
	   public eMoveUpState _currentUpstate;


	void Start () {
		_instances = this;
	}
	
	// Update is called once per frame
	void Update () {
		if(_currentState==eMovingState.runningState && GameManager.instance.movestart){
			transform.position=Vector3.MoveTowards(transform.position,_targetPos,_speed*Time.deltaTime);
			// Arrival is tested on z alone, so the approach must be toward lower z; an object
			// starting at or below the target's z stops on its first frame.
			if(transform.position.z<=_targetPos.z)
			{

				_currentState=eMovingState.staticState;

				if(ThreadHandler.instance!=null){
					ThreadHandler.instance._thread.GetComponent<Renderer>().enabled = true;
					// This writes the static instance, which is this object only if it was the
					// last to run Start.
					_instances._currentUpstate=eMoveUpState.Upstate;
					GameManager.instance.DisableSecondTherd();

				}
			}
		}
	}

	IEnumerator CheckIfAlive(){
    yield return new WaitForSeconds(10);
	_currentState=eMovingState.runningState;
	
	}
	public void Change()
	{
		StartCoroutine(CheckIfAlive());
	}
}
