/*
 * Swims a fish back and forth, turning it around at the edges and giving it a random new height.
 */
using UnityEngine;

public class FishAnimationSpeed : MonoBehaviour
{
	public	float		_fishSpeed;
	public	Transform[]	_postion;
	private	Vector3		mcurrentPos;
	private	Transform	mCurrentTarget;
	private	int			msel;
	private	int			multiplier;
	public	bool		_bubble;
	public	GameObject[]	_bubbleObject;
	
	void Start()
	{
		multiplier	= 1;
		mCurrentTarget = this.transform;
		// Needs two entries in _bubbleObject; each is spawned once.
		if(_bubble)
		{
			Instantiate(_bubbleObject[0]);
			Instantiate(_bubbleObject[1]);
		}
	}
	
	void Update ()
	{
		// Translate moves in local space, so the 180 degree turn below reverses the direction of
		// travel.
		mCurrentTarget.Translate(Vector3.right * multiplier * _fishSpeed * Time.deltaTime);
		// While past an edge, the facing is reset and y is rerolled each frame until the fish
		// moves back inside.
		if(mCurrentTarget.position.x < -3.5f)
		{
			mCurrentTarget.eulerAngles = new Vector3(0, 0, 0);
			mCurrentTarget.position = new Vector3(mCurrentTarget.position.x, Random.Range(0.7f,1.8f), mCurrentTarget.position.z);
		}
		
		if(mCurrentTarget.position.x > 2.8f)
		{
			mCurrentTarget.eulerAngles = new Vector3(0, 180, 0);
			mCurrentTarget.position = new Vector3(mCurrentTarget.position.x, Random.Range(0.7f,1.8f), mCurrentTarget.position.z);
		}
	}
}
