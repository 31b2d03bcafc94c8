using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Event manager.
/// Manager all the Rollouts
/// </summary>
public class EventManager : MonoBehaviour {	
	//#########################################################
	// initialisation
	//#########################################################	

	
	// VARIABLES Delegates
	// -----------------------------------------------------------------	
	public delegate void GameEvent();

	public static event GameEvent GameStart;
	public static event GameEvent Home;
	public static event GameEvent GameOver;
	public static event GameEvent Resume;
	public static event GameEvent Pause;
	public static event GameEvent Des;


	/// <summary>
	/// just manages the un-Active objects;
	/// </summary>
	private static List<GameObject> _activeObjects = new List<GameObject>();
	/// <summary>
	/// The setter ignores assignment; callers change the list only through its methods.
	/// </summary>
	public static List<GameObject> ActiveObjects 
	{
		get {return EventManager._activeObjects; }
		set { }
	}
	

	/// <summary>
	/// Awake this instance.
	/// </summary>
	void Awake () 
	{
		// Disabled so Unity never calls Update here; the static triggers and the screen list still
		// work.
		this.enabled = false;
		// The last EventManager to wake becomes the shared instance.
		instances = this;
	}
	
	/// <summary>
	/// Calls the Game Start() Trigger.
	/// </summary>
	public static void GameStartTrigger()
	{
		// Each trigger checks for subscribers first, since raising an event with none would throw
		// a null reference.
		if(GameStart != null)
		{
			GameStart();
		}
		else
		{
		}
	}
	
	/// <summary>
	/// Calls the Home button Trigger.
	/// </summary>
	public static void HomeTrigger()
	{
		if(Home != null)
		{
			// Destroyed objects are skipped through the null check, and the list is cleared so
			// Home starts with none tracked.
			if(ActiveObjects.Count > 0)
			{
				foreach(GameObject go in ActiveObjects )
				{
					if(go != null)
					{
						Destroy(go);
					}
				}
			}
			ActiveObjects.Clear();

			Home();
		}
		else
		{
		}
	}
	
	/// <summary>
	/// Calls the game Over Trigger.
	/// </summary>
	public static void GameOverTrigger()
	{
		if(GameOver != null)
		{
			GameOver();
		}
		else
		{
		}
	}
	

	
	/// <summary>
	/// Calls the Resume Trigger
	/// </summary>
	public static void ResumeTrigger()
	{
		if(Resume != null)
		{
			Resume();
		}
		else
		{
		}
	}
	
	/// <summary>
	/// Calls the Pause Trigger
	/// </summary>
	public static void PauseTrigger()
	{
		if(Pause != null)
		{
			Pause();
		}
		else
		{
		}
	}
	

    public static void Dest()
    {
        if (Des != null)
        {
            Des();
        }
    }


	// VARIABLES
	// -----------------------------------------------------------------

	#region Instance
	public static EventManager instances;
	#endregion
	
	
	//******************************** Screen Manager
	private List<ScreenManager> _ScreenManagersInScreen = new List<ScreenManager>();
	
	/// <summary>
	/// Adds the screen manager.
	/// </summary>
	/// <param name="sScreenManager">S screen manager.</param>
	public void AddScreenManager(ScreenManager sScreenManager)
	{
		_ScreenManagersInScreen.Add(sScreenManager);
	}
	
	/// <summary>
	/// Clear all the ScreenManager list
	/// </summary>
	public void ClearScreenManager()
	{
		_ScreenManagersInScreen.Clear();
	}
	
	/// <summary>
	/// Sets the screens enabled.
	/// </summary>
	public void SetScreensEnabled()
	{
		// Calls every registered screen manager in the order added; duplicates are called twice.
		foreach (ScreenManager sm in _ScreenManagersInScreen) 
		{
			sm.EnableInput();
		}
	}
	
	/// <summary>
	/// Sets the screens diabled.
	/// </summary>
	public void SetScreensDiabled()
	{
		foreach (ScreenManager sm in _ScreenManagersInScreen) 
		{
			sm.DisableInput();
		}
	}
}
