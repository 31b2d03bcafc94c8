/*
 * Once in Awake, sets each TextMesh in _CollectionFish to the integer stored under "FishName" plus
 * its index, which is 0 when no value exists.
 */
using UnityEngine;

public class TrophyFishTextManager : MonoBehaviour {
	
	public TextMesh[] _CollectionFish;
	
	void Awake() 
	{
		ShowFishCountManager();
	}
	
	// showing the fish score to locator
	private void ShowFishCountManager()
	{
		for(int i=0;i<_CollectionFish.Length;i++)
		{
			_CollectionFish[i].text = PlayerPrefs.GetInt("FishName"+i).ToString();
		}
	}
}
