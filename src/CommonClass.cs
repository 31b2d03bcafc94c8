/*
 * Holds static values shared by other scripts. Start clears the level selection and score and
 * loads the rate counter from PlayerPrefs, which reads 0 when unset, and quitting saves the
 * counter back.
 */
using UnityEngine;

public class CommonClass : MonoBehaviour 
{		
	public static int _LevelSelectedButton;
	public static int _OpenGUIScreenMagInt;
	public static int _CurrentLevelScore;
	public static int _CurrentLevelStars;
	public static bool _backFromPause;
	public static int _CountForRateGame;
	
	public static int _StarsInlevel;	
	public static bool twentyLevelUnlock;
	public static bool dontChangeCamPos;
	public static bool _AppQuit;
	void Start () 
	{
		_LevelSelectedButton = 0;
		_OpenGUIScreenMagInt=0;
		_CurrentLevelScore = 0;
		_CurrentLevelStars = 0;
		_CountForRateGame = PlayerPrefs.GetInt("RateCount");
	}
	
	void Update () 
	{	
	}
	void OnApplicationQuit()
	{
		PlayerPrefs.SetInt("RateCount",_CountForRateGame);
	}
}
