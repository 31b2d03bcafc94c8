using UnityEngine;

/// <summary>
/// Singleton holder that registers itself in Start and then switches itself off.
/// </summary>
public class InputManager : MonoBehaviour
{

	public static InputManager instance;
	public GameObject _GuiPressedRect;
	// Use this for initialization

	void Start()
	{
		instance = this;
		// Disables this component right after registering, so Update does not run.
		this.enabled = false;

	}


	// Update is called once per frame
	void Update()
	{
	}
}
