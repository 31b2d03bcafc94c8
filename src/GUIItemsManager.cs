using UnityEngine;
using System.Collections;

public enum eGUI_ITEMS_MANAGER_STATE { Entering, Settled, Exiting }

/// <summary>
/// The base of every screen. Init (called by each screen's Start) hands the screen's items to it and
/// starts the entry, which lasts as long as the longest MenuItemEntryAnim under the screen, and at
/// least 0.1 s; then the screen settles: OnEntryAnimationCompleted, and its PostEntryAnimations
/// begin. Setting State to Exiting plays its MenuItemExitAnims (at least 0.1 s), then calls
/// OnExitAnimationCompleted and onExitCompleteCallBack. Only a settled screen whose ScreenManager
/// takes input answers its buttons and the back key (Escape).
/// </summary>
public class GUIItemsManager : MonoBehaviour
{
	public delegate void exitCompleteCallBack();
	public exitCompleteCallBack onExitCompleteCallBack;
	public ScreenManager _screenManager;
	protected eGUI_ITEMS_MANAGER_STATE meState = eGUI_ITEMS_MANAGER_STATE.Entering;

	public eGUI_ITEMS_MANAGER_STATE State
	{
		get { return meState; }
		set
		{
			if (value == eGUI_ITEMS_MANAGER_STATE.Exiting && meState != value)
				StartCoroutine(Exit());
			meState = value;
		}
	}

	public void Init()
	{
		foreach (GUIItem item in GetComponentsInChildren<GUIItem>(true))
			item._guiItemsManager = this;
		StartCoroutine(Enter());
	}

	IEnumerator Enter()
	{
		float duration = 0.1f;
		foreach (MenuItemEntryAnim anim in GetComponentsInChildren<MenuItemEntryAnim>())
			if (anim._Duration > duration)
				duration = anim._Duration;
		yield return new WaitForSeconds(duration);
		if (meState != eGUI_ITEMS_MANAGER_STATE.Entering)
			yield break;
		meState = eGUI_ITEMS_MANAGER_STATE.Settled;
		OnEntryAnimationCompleted();
		foreach (PostEntryAnimation anim in GetComponentsInChildren<PostEntryAnimation>(true))
			anim.BeginAnimation();
	}

	IEnumerator Exit()
	{
		float duration = 0.1f;
		foreach (MenuItemExitAnim anim in GetComponentsInChildren<MenuItemExitAnim>())
		{
			anim.BeginAnimation();
			if (anim._Duration > duration)
				duration = anim._Duration;
		}
		yield return new WaitForSeconds(duration);
		OnExitAnimationCompleted();
		if (onExitCompleteCallBack != null)
			onExitCompleteCallBack();
	}

	void Update()
	{
		checkUserButtonInput();
	}

	public bool RespondsToInput()
	{
		return meState == eGUI_ITEMS_MANAGER_STATE.Settled && !_screenManager.mbInputDisabled;
	}

	public void checkUserButtonInput()
	{
		if (RespondsToInput() && Input.GetKeyDown(KeyCode.Escape))
			OnBackButton();
	}

	public virtual void OnSelectedEvent(GUIItem item)
	{
	}

	public virtual void OnEntryAnimationCompleted()
	{
	}

	public virtual void OnExitAnimationCompleted()
	{
	}

	public virtual void OnBackButton()
	{
	}
}
