using UnityEngine;

/// <summary>
/// While a hooked fish fights (_momentStart), the rod shakes (FishStrength.rodAnimation) at
/// _timeDelay and then once a second, except while the game is paused.
/// </summary>
public class RodMoment : MonoBehaviour
{
	public bool _momentStart;
	public float _timeDelay;

	void Update()
	{
		if (_momentStart && Time.time >= _timeDelay && GameManager.instance._CurrentameState != GameManager._GameState.Pause)
		{
			_timeDelay = Time.time + 1f;
			FishStrength._instances.rodAnimation();
		}
	}
}
