using UnityEngine;

/// <summary>
/// An item's exit: when its screen exits, it moves from its place to its place plus _Offset in
/// _Duration seconds. The screen's exit lasts as long as the longest of these.
/// </summary>
public class MenuItemExitAnim : MonoBehaviour
{
	public float _Duration = 0.3f;
	public Vector3 _Offset = new Vector3(0, -0.3f, 0);
	private Vector3 mPlace;
	private float mfStartTime = -1f;

	public void BeginAnimation()
	{
		mPlace = transform.localPosition;
		mfStartTime = Time.time;
	}

	void Update()
	{
		if (mfStartTime >= 0f)
			transform.localPosition = Vector3.Lerp(mPlace, mPlace + _Offset, (Time.time - mfStartTime) / _Duration);
	}
}
