/*
 * Moves this object through a small state machine. CahngePos starts it at the first swing point in
 * movehor, where it steps through _swingpoint at _speed × 100 per second, advancing within 0.1 of
 * each point and switching to movever after the last one. In movever it heads toward _target at
 * twice _speed, but only while the primary mouse button is held. In swing it travels toward _pos,
 * retargeting 10 units further along z each time it comes within 0.5 of _firstPos, and switches to
 * movever on the second such pass.
 */
using UnityEngine;

public class MoveObject : MonoBehaviour
{
	public enum eset
	{
		defa,
		movehor,
		movever,
		swing
	}
	public Transform _firstPos;
	public Transform _secondPos;
	public Transform _up;
	public float _speed;
	public Transform _target;
	public static MoveObject _instances;
	public eset _currentPos;
	private int counter;
	private Vector3 _pos;
	public Transform[] _swingpoint;
	public Transform _currentPoint;
	private int horizontalSpeedFactor;
	private int swingPointIndex;
	private void Start()
	{
		_instances = this;
		horizontalSpeedFactor = 100;
	}
	private void Update()
	{
		if (_currentPos == eset.movehor)
		{
			base.transform.position = Vector3.MoveTowards(base.transform.position, _currentPoint.transform.position, _speed * horizontalSpeedFactor * Time.deltaTime);
			if (Vector3.Distance(base.transform.position, _currentPoint.transform.position) < 0.1f)
			{
				swingPointIndex++;
				if (swingPointIndex >= _swingpoint.Length)
				{
					_currentPos = eset.movever;
				}
				else
				{
					_currentPoint = _swingpoint[swingPointIndex];
				}
			}
		}
		if (_currentPos == eset.movever && Input.GetMouseButton(0))
		{
			base.transform.position = Vector3.MoveTowards(base.transform.position, _target.transform.position, _speed * 2f * Time.deltaTime);
		}
		if (_currentPos == eset.swing)
		{
			base.transform.position = Vector3.MoveTowards(base.transform.position, _pos, _speed * 2f * Time.deltaTime);
			if (Vector3.Distance(base.transform.position, _firstPos.position) < 0.5f)
			{
				_pos = new Vector3(_firstPos.position.x, _firstPos.position.y, _firstPos.position.z + 10f);
				counter++;
				if (counter >= 2)
				{
					_currentPos = eset.movever;
				}
			}
		}
	}
	public void CahngePos()
	{
		_currentPoint = _swingpoint[0];
		_pos = _firstPos.position;
		_currentPos = eset.movehor;
	}
}
