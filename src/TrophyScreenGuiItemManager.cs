/*
 * Runs the trophy screen. Awake spawns one clone per trophy prefab, and the back item or back
 * button returns to the main menu with a click sound. Once the exit animation ends, the clones and
 * both arrow buttons are destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class TrophyScreenGuiItemManager : GUIItemsManager {
	
	public Transform _leftBUtton;
	public Transform _rightButton;
	public GameObject[] _TrophyObject;
	public List<GameObject> _arrayOfGameObject;
	
	void Awake()
	{
		for(int i=0;i<_TrophyObject.Length;i++)
		{
			GameObject _trophyClone;
			_trophyClone = Instantiate(_TrophyObject[i]);
			// Clones are kept in this list so OnExitAnimationCompleted can destroy them.
			_arrayOfGameObject.Add(_trophyClone);
		}
		
	}
	void Start ()
	{
		Init ();
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
	}
	
	public override void OnSelectedEvent (GUIItem item)
	{ 
		// Only the item named "BackToHome" acts, and only when a screen manager is set;
		// OnBackButton loads the menu without that check.
		if (_screenManager != null) { //--notify all listeners------
			if (item.name == "BackToHome") {
				SoundControll._instances.PlaySfx(eSound_Name.Button_Click_Sf);
				_screenManager.LoadScreen ("MainMenuScreen");
			}
		}
	}
	
	//----- override base class functions -----
	public override void OnExitAnimationCompleted ()//---- use this event to destroy here
	{
		for(int i=0;i<_arrayOfGameObject.Count;i++)
		{
			Destroy(_arrayOfGameObject[i].gameObject);
		}
		Destroy(_leftBUtton.gameObject);
		Destroy(_rightButton.gameObject);	
	}
	
	public override void OnBackButton ()
	{
		SoundControll._instances.PlaySfx(eSound_Name.Button_Click_Sf);
		_screenManager.LoadScreen ("MainMenuScreen");
	}
}
