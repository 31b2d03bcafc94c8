using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A game from the start, on a new PlayerPrefs file: GameScene built and run by the engine, the
/// user's hands those of the player (its typed commands).
/// </summary>
public abstract class Session
{
	protected Session()
	{
		Engine.Reset();
		ClearEvents();
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "game-tests.prefs");
		PlayerPrefs.DeleteAll();
		UnityEngine.Random.InitState(12);
		Player.Start();
	}

	// The game's static events outlive the objects of the last game: a new game starts with none.
	internal static void ClearEvents()
	{
		foreach (FieldInfo f in typeof(EventManager).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
			if (typeof(System.Delegate).IsAssignableFrom(f.FieldType))
				f.SetValue(null, null);
	}

	// Each line one player command: "tap GoFishing", "wait 2", "key escape", "reel 3"...
	protected static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Player.Do(command);
	}

	// The screen a screen manager of the scene shows now ("ScreenManager", "PopUpSubScreen"...).
	protected static string ScreenOf(string manager)
	{
		GameObject go = GameObject.Find(manager);
		GUIItemsManager screen = go == null ? null : go.GetComponent<ScreenManager>().mcurGUIItemsManager;
		return screen == null ? null : screen.name;
	}

	protected static string Screen => ScreenOf("ScreenManager");
}
