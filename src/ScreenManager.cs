using UnityEngine;

/// <summary>
/// Shows one screen at a time. LoadScreen lets the current screen exit, then puts a clone of the
/// named prefab of _screens in its place, as a child of this manager and under the prefab's own
/// name; the last name asked for while the current screen exits is the one loaded. _firstScreen,
/// when set, is loaded at Start.
/// </summary>
public class ScreenManager : MonoBehaviour
{
	public GameObject[] _screens;
	public string _firstScreen;
	public GUIItemsManager mcurGUIItemsManager;
	public bool mbInputDisabled;
	private string msNextScreen;

	void Start()
	{
		if (!string.IsNullOrEmpty(_firstScreen))
			LoadScreen(_firstScreen);
	}

	public void LoadScreen(string pScreenName)
	{
		msNextScreen = pScreenName;
		// An inactive screen cannot play its exit, so it goes at once.
		if (mcurGUIItemsManager == null || !mcurGUIItemsManager.gameObject.activeInHierarchy)
		{
			ShowNextScreen();
			return;
		}
		mcurGUIItemsManager.State = eGUI_ITEMS_MANAGER_STATE.Exiting;
		mcurGUIItemsManager.onExitCompleteCallBack = ShowNextScreen;
	}

	void ShowNextScreen()
	{
		if (mcurGUIItemsManager != null)
			Destroy(mcurGUIItemsManager.gameObject);
		mbInputDisabled = false;
		foreach (GameObject prefab in _screens)
		{
			if (prefab.name == msNextScreen)
			{
				GameObject screen = Instantiate(prefab);
				screen.name = prefab.name;
				screen.transform.parent = transform;
				mcurGUIItemsManager = screen.GetComponent<GUIItemsManager>();
				mcurGUIItemsManager._screenManager = this;
			}
		}
	}

	public void EnableInput()
	{
		mbInputDisabled = false;
	}

	public void DisableInput()
	{
		mbInputDisabled = true;
	}

	/// <summary>
	/// Closes this manager with its screen, without an exit.
	/// </summary>
	public void closeScreenManager()
	{
		Destroy(gameObject);
	}
}
