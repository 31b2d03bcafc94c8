/*
 * Sets up an empty reel sub-screen; its selection handler reacts to no item.
 */
using UnityEngine;

public class GamePlaySubScreenReelManager : GUIItemsManager
{
	void Start()
	{
		Init();
	}
	
	public override void OnSelectedEvent( GUIItem item )
	{
		if (_screenManager != null) {
			
		}
	}
}
