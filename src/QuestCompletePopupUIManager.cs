/*
 * Flags the quest-completion screen as loaded, then hides the fish handler and exits right after
 * its entry animation. On exit it clears the quest flag and shows the game-over popup with the
 * current coins.
 */
using UnityEngine;


public class QuestCompletePopupUIManager : GUIItemsManager 
{
	private GameManager mGameManager;
	
	private void Start () 
	{
		Init();
		
		mGameManager = GameManager.instance;
		mGameManager._IsQuestCompletionScreenLoaded = true;
	}
	
	public override void OnEntryAnimationCompleted()
	{
		FishHandler._instances.gameObject.SetActive(false);
		
		State = eGUI_ITEMS_MANAGER_STATE.Exiting;
		onExitCompleteCallBack = CustomDestroy;
	}
	
	public override void OnExitAnimationCompleted()
	{
		mGameManager.mIsQuestCompleted = false;
		mGameManager.GameOverShowPopUp(mGameManager._Coins);
	}
	
	private void CustomDestroy() {
		Destroy(gameObject);
	}
}
