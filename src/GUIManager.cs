/*
 * Holds the current screen state and a static handle to the most recently awakened instance.
 */
using UnityEngine;

public class GUIManager : MonoBehaviour {
	public enum GuiState{HomeScreen,GamePlay,Pause,GameOver,classic,versus,Store,multiplierSelection,selctPowerUp};
	public GuiState _GuiState;
	public static GUIManager instance;
	// Use this for initialization
	void Awake () {
		instance=this;
		// Start and per-frame callbacks wait until other code enables this component again.
		enabled=false;
	}
	
	void Start () {
			
	}

}
