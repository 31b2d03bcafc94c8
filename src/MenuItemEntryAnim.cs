using UnityEngine;

/// <summary>
/// An item's entry: it moves from its place plus _Offset to its place in _Duration seconds. Its
/// screen settles when the longest entry under it is over.
/// </summary>
public class MenuItemEntryAnim : MonoBehaviour
{
	public float _Duration = 0.3f;
	public Vector3 _Offset = new Vector3(0, -0.3f, 0);
	private Vector3 mPlace;
	private float mfStartTime;

	void Start()
	{
		mPlace = transform.localPosition;
		mfStartTime = Time.time;
	}

	void Update()
	{
		float t = (Time.time - mfStartTime) / _Duration;
		transform.localPosition = Vector3.Lerp(mPlace + _Offset, mPlace, t);
		enabled = t < 1f;
	}
}
