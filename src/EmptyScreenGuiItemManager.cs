/*
 * A screen manager with no selectable items that loads GamePlayScreen once its entry animation
 * completes.
 */
using UnityEngine;

public class EmptyScreenGuiItemManager : GUIItemsManager 
{
	
	void Start () 
	{
		Init();
	}
	
	public override void OnSelectedEvent(GUIItem item)
	{
	}
	
	public override void OnEntryAnimationCompleted()
	{
		_screenManager.LoadScreen("GamePlayScreen");
	}
	
	public override void OnExitAnimationCompleted()
	{
	}
}
