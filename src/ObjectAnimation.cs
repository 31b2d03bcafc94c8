/*
 * Pulses this object's x and y scale between its starting scale and _endingPoint at 0.06 units per
 * second, keeping z unchanged. Within 0.001 of the goal it flips direction: reaching the ending x
 * sends it back to the start, and anything else sends it to the end.
 */
using UnityEngine;

public class ObjectAnimation : MonoBehaviour
{
	public float _movingSpeed;
	private Vector3 ObjectScale;
	private float mtime;
	private Transform mBackButton;
	private Vector3 mcurrentPoint;
	public Vector3 _intialPoint;
	public Vector3 _endingPoint;
	private void Start()
	{
		mBackButton = base.transform;
		_intialPoint = mBackButton.localScale;
		mcurrentPoint = _endingPoint;
	}
	private void Update()
	{
		mBackButton.localScale = Vector3.MoveTowards(mBackButton.localScale, new Vector3(mcurrentPoint.x, mcurrentPoint.y, mBackButton.localScale.z), 0.06f * Time.deltaTime);
		if (Vector3.Distance(mBackButton.localScale, new Vector3(mcurrentPoint.x, mcurrentPoint.y, mBackButton.localScale.z)) < 0.001f)
		{
			if (mcurrentPoint.x == _endingPoint.x)
			{
				mcurrentPoint = _intialPoint;
			}
			else
			{
				mcurrentPoint = _endingPoint;
			}
		}
	}
}
