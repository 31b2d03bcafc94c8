/*
 * Runs the in-game HUD, sending button presses to other screens and firing EventManager triggers.
 * Home and HangerControler first close the sub-screen manager found by its clone name, Pause,
 * ToolBox and Quest open their screens and fire the pause trigger, and back opens Pause only when
 * allowed. Start shows or hides the _Buttons group based on GuiItemButtonManager's click flag.
 */
using UnityEngine;

public class GamePlayScreenGuiItemManager : GUIItemsManager
{
	public GameObject _SubScreen;
	public GameObject[] _Buttons;

	public bool _check;
	public Texture2D _disablebutton;
	public MenuItemEntryAnim _pausebutton;
	public MenuItemExitAnim _pauseExit;
	public Transform _pausebu;


	void Awake()
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads);
	}
	
	void Start()
	{
		Init();
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Deactivate;
		_ToolBoxButtonHandler ();
		GameManager.instance._strengthbar.enabled = true;
	}

	public override void OnSelectedEvent( GUIItem item )
	{
		if (_screenManager != null) {
			if (item.name == "HangerControler") {
				SoundControll._instances.PlaySfx (eSound_Name.Button_Click_Sf);
				// Looks up the sub-screen manager by its instance name
				// "GuiSubScreenManager(Clone)" and closes it before the screen changes.
				GameObject.Find("GuiSubScreenManager(Clone)").GetComponent<ScreenManager>().closeScreenManager();
				_screenManager.LoadScreen ("EmptyScreen");
				EventManager.GameStartTrigger();
			}
			if (item.name == "Home") {
				SoundControll._instances.PlaySfx (eSound_Name.Button_Click_Sf);
				GameObject.Find("GuiSubScreenManager(Clone)").GetComponent<ScreenManager>().closeScreenManager();
				EventManager.HomeTrigger();
				_screenManager.LoadScreen ("MainMenuScreen");
			}
			if (item.name == "Pause") {
				SoundControll._instances.PlaySfx (eSound_Name.Button_Click_Sf);
				_screenManager.LoadScreen ("PauseScreen");
				EventManager.PauseTrigger();
			}

			if (item.name == "ToolBox") {
				SoundControll._instances.PlaySfx (eSound_Name.Button_Click_Sf);
				_screenManager.LoadScreen ("ToolBoxScreen");
				EventManager.PauseTrigger();
			}
			if (item.name == "Quest") {
				SoundControll._instances.PlaySfx (eSound_Name.Button_Click_Sf);
				_screenManager.LoadScreen ("QuestScreen");
				EventManager.PauseTrigger();
			}
		}
	}
	
	public override void OnExitAnimationCompleted()
	{
	}

	/// <summary>
	/// All buttons get the same state: shown when GuiItemButtonManager.mbIsclicked is false, hidden
	/// when it is true.
	/// </summary>
	public void _ToolBoxButtonHandler()
	{
		for (int i = 0; i<_Buttons.Length; i++) {
			if(!GuiItemButtonManager.instance.mbIsclicked){ 
				_Buttons [i].SetActive (true);
			}
			else{
				_Buttons [i].SetActive (false);
			}
		}

	}

	public override void OnBackButton()
	{

		// Back opens the pause screen only when no quest completion screen is loaded and the pause
		// button's texture is not _disablebutton.
		if (!GameManager.instance._IsQuestCompletionScreenLoaded && ((_pausebu.GetComponent<GUITexture>().texture) != _disablebutton)) {
			SoundControll._instances.PlaySfx (eSound_Name.Button_Click_Sf);
			_screenManager.LoadScreen ("PauseScreen");
			EventManager.PauseTrigger();
		}
	}
}
