/*
 * Keeps the coin total in PlayerPrefs under TotalCoins, with Instance set in Awake. GetCoins
 * rereads the stored value, while AddCoins and DeductionOfCoins change the cached count and save
 * it.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour {

	public static ScoreManager Instance;
	
	private int miCoins;
	
	void Awake ()
	{
		Instance = this;
	}
	
	void Start ()
	{
		miCoins = 0;
		miCoins = PlayerPrefs.GetInt("TotalCoins");
	}
	
	public int GetCoins()
	{
		miCoins = PlayerPrefs.GetInt("TotalCoins");
		return miCoins;
	}
	
	public void AddCoins(int piCoins)
	{
		miCoins = miCoins + piCoins;
		PlayerPrefs.SetInt("TotalCoins", miCoins);
	}
	
	public void DeductionOfCoins(int piCoins)
	{
		miCoins = miCoins - piCoins;
		PlayerPrefs.SetInt("TotalCoins", miCoins);
	}
}
