using UnityEngine;

/// <summary>
/// The pointer, for scripts that read it through one object: a touch (or click) beginning, and how
/// far the pointer moved since the last frame, in pixels.
/// </summary>
public class InputHandler : MonoBehaviour
{
	public static InputHandler instance;
	private Vector3 mPreviousMousePosition;

	void Awake()
	{
		instance = this;
		mPreviousMousePosition = Input.mousePosition;
	}

	// After every Update has read the movement of this frame.
	void LateUpdate()
	{
		mPreviousMousePosition = Input.mousePosition;
	}

	public bool isTouchBegan()
	{
		return Input.GetMouseButtonDown(0);
	}

	public Vector2 deltaXAndDeltaY()
	{
		return Input.mousePosition - mPreviousMousePosition;
	}
}
