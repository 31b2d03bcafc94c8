/*
 * Counts a saved coin total up on screen, one step every mdelay seconds. GenCoins reads TotalCoins
 * from PlayerPrefs and starts the count. Each step, Update spawns a _coins copy, adds one to the
 * total and writes it back to PlayerPrefs, and at the end it shows the game-over button. GenCoins
 * also shows _camrea after one second, and DisableCamrea hides it, halts the count and saves the
 * total.
 */
using UnityEngine;

public class CoinsManager : MonoBehaviour {



	public Transform _coinsContainer;
	public Transform _camrea;
	public static CoinsManager _instances;
	private bool mCoinsGenStart;
	private float mCurrentTime;
	public float mdelay;
	public GameObject _coins;
	private int mcoinsLimit;
	private int mcounter;
	 public bool _addCoins;
	public GUIText _coinstext;
	private int mcurrentCoinsValue;
	// Use this for initialization
	void Start () {
		// _instances is set only here, so it stays null until this Start has run.
		_instances = this;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(mCoinsGenStart)
		{
			if(Time.time - mCurrentTime > mdelay)
			{
				// Coins are spawned and added only for the first pCount ticks; the count ends when
				// the counter passes pCount + 1.
				if(mcounter < mcoinsLimit)
				{
					Instantiate(_coins);
					mcurrentCoinsValue = mcurrentCoinsValue +1;
				}
				_coinstext.text = mcurrentCoinsValue.ToString();
				mcounter ++;
				PlayerPrefs.SetInt("TotalCoins",mcurrentCoinsValue);
				if(mcounter >mcoinsLimit + 1)
				{
					mCoinsGenStart = false;
					GameOverScreenGUiItemManager._instance.ActiveButton(); 
				}
				mCurrentTime = Time.time;
			}
		}
	
	}
	
	
	public void GenCoins(int pCount)
	{
		_addCoins = true;
		mCoinsGenStart = true;
		mcounter = 0;
		mcoinsLimit = pCount;
		Invoke("ActiveCamera",1.0f);
		mCurrentTime = Time.time;
		mcurrentCoinsValue = PlayerPrefs.GetInt("TotalCoins");
		_coinstext.text = mcurrentCoinsValue.ToString();
		
	}
	
	public void DisableCamrea()
	{
		mCoinsGenStart = false;
		_addCoins = false;
		_camrea.transform.gameObject.SetActive(false);
		PlayerPrefs.SetInt("TotalCoins",mcurrentCoinsValue);
		
	}
	
	private void ActiveCamera()
	{
		_camrea.transform.gameObject.SetActive(true);
	}
}
