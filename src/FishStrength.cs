/*
 * Shakes the fishing rod about its x angle in shrinking swings once rodAnimation starts it.
 * Example: from angle a the rod goes to a+4 and back to a, then to a+3, a+2 and a+1, each time
 * back to a. It then stops, with i reset to 4.
 */
using UnityEngine;

public class FishStrength : MonoBehaviour
{
	public	eFish	_currentSelectedFish;
	public	float	powervalue;
	public	static	FishStrength	_instances;
	public	eRodMovingState	_currentState;
	public	float	_firstmovingSpeed;
	public	float	_secondmovingSpeed;
	public	Transform	_fishingRod;
	public	int i;
	private float	_startangle;
	
	void Start ()
	{
		_instances	= this;
		
		i = 4;
	}
	
	void Update ()
	{
		if(_currentState == eRodMovingState.MovingDownState)
		{
			// MoveTowardsAngle turns at 30 degrees per second; within 0.03 degrees of the target,
			// the reached angle becomes the new base.
			_fishingRod.eulerAngles = new Vector3(Mathf.MoveTowardsAngle(_fishingRod.eulerAngles.x, _startangle +i, 30 * Time.deltaTime), _fishingRod.eulerAngles.y, _fishingRod.eulerAngles.z);
			if(_startangle+i-_fishingRod.eulerAngles.x	< 0.03f)
			{
				_startangle	=	_fishingRod.eulerAngles.x;
				_currentState = eRodMovingState.MovingUpState;
			}
		}
		
		if(_currentState == eRodMovingState.MovingUpState)
		{
			_fishingRod.eulerAngles = new Vector3(Mathf.MoveTowardsAngle(_fishingRod.eulerAngles.x, _startangle - i, 30 * Time.deltaTime), _fishingRod.eulerAngles.y, _fishingRod.eulerAngles.z);
			if(_fishingRod.eulerAngles.x - (_startangle - i) < 0.03f)
			{
				_startangle	=	_fishingRod.eulerAngles.x;
				_currentState = eRodMovingState.MovingDownState;
				// Each full swing shrinks the amplitude by one degree.
				i = i -1;
				if(i <=0)
				{
					_currentState = eRodMovingState.StaticState;
					i = 4;
				}
			}
		}
	}
	
	/// <summary>
	/// i is not reset here, so a call during a shake continues with the current amplitude from the
	/// current angle.
	/// </summary>
	public	void	rodAnimation()
	{
		_startangle = _fishingRod.eulerAngles.x;
		_currentState = eRodMovingState.MovingDownState;
	}
	
	public enum	eFish
	{
		FishType1,
		FishType2
	}
	
	public	enum	eRodMovingState
	{
		StaticState,
		MovingUpState,
		MovingDownState 
	}
}
