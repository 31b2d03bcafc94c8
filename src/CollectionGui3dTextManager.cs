/*
 * Fills 3D text labels with saved found-item counts as soon as the object awakes. Awake first runs
 * EnviromentCollectionCheck, which reads the item counts of each location whose collection key is
 * still 0, then DisplayObjectCount writes twenty-four PlayerPrefs counts into the
 * _CollectionObject text meshes. The collection keys read here are the ones
 * CheckButtonClickHandler sets to 2. ButtonsActivationCheck is public and is not called by this
 * class.
 */
using UnityEngine;

public class CollectionGui3dTextManager : MonoBehaviour {

	/// <summary>
	/// Must have at least 24 entries, in the order read by DisplayObjectCount: four items each for
	/// pond, lake, river, beach, sea and deep sea.
	/// </summary>
	public TextMesh [] _CollectionObject;
	public GameObject[] _CollectButton;

	/// <summary>
	/// Awake runs before Start on any script, so the labels already show the stored counts on the
	/// first rendered frame.
	/// </summary>
	void Awake()
	{
		EnviromentCollectionCheck ();

		DisplayObjectCount ();
	}

	void Start () {
	
	}

	/// <summary>
	/// Each count is written as plain decimal text, so a stored 3 becomes "3". Some keys, such as
	/// LPaintingObject and DSPirateHat, lack the Count suffix and must stay spelled exactly as the
	/// keys the counts are saved under.
	/// </summary>
	private void DisplayObjectCount()
	{ //objects are in 3d-Text below them to show fund object count
		// Missing PlayerPrefs keys read as 0, so items never found show "0".
		_CollectionObject[0].text=PlayerPrefs.GetInt("PBootCount").ToString();
		_CollectionObject[1].text=PlayerPrefs.GetInt("PFingerRingCount").ToString();
		_CollectionObject[2].text=PlayerPrefs.GetInt("PTreasureBoxCount").ToString();
		_CollectionObject[3].text=PlayerPrefs.GetInt("PNecklaceCount").ToString();
		// Indices 4 to 7 take the L keys, 8 to 11 the R keys, 12 to 15 the B keys, 16 to 19 the S
		// keys, and 20 to 23 the DS keys. Reordering the labels in the inspector changes which
		// count each label shows.
		_CollectionObject[4].text=PlayerPrefs.GetInt("LTreasureBoxCount").ToString();
		_CollectionObject[5].text=PlayerPrefs.GetInt("LJugCount").ToString();
		_CollectionObject[6].text=PlayerPrefs.GetInt("LWineBottleCount").ToString();
		_CollectionObject[7].text=PlayerPrefs.GetInt("LPaintingObject").ToString();
		_CollectionObject[8].text=PlayerPrefs.GetInt("RPistolObjectCount").ToString();
		_CollectionObject[9].text=PlayerPrefs.GetInt("RSodaBottleCount").ToString();
		_CollectionObject[10].text=PlayerPrefs.GetInt("RTyreCount").ToString();
		_CollectionObject[11].text=PlayerPrefs.GetInt("RTreasureBoxCount").ToString();
		_CollectionObject[12].text=PlayerPrefs.GetInt("BLogCount").ToString();
		_CollectionObject[13].text=PlayerPrefs.GetInt("BPistolObjectCount").ToString();
		_CollectionObject[14].text=PlayerPrefs.GetInt("BSwordCount").ToString();
		_CollectionObject[15].text=PlayerPrefs.GetInt("BTreasureBoxCount").ToString();
		_CollectionObject[16].text=PlayerPrefs.GetInt("SLifebeltCount").ToString();
		_CollectionObject[17].text=PlayerPrefs.GetInt("SHelmetCount").ToString();
		_CollectionObject[18].text=PlayerPrefs.GetInt("SShipwheelCount").ToString();
		_CollectionObject[19].text=PlayerPrefs.GetInt("STreasureBoxCount").ToString();
		_CollectionObject[20].text=PlayerPrefs.GetInt("DSCannonCount").ToString();
		_CollectionObject[21].text=PlayerPrefs.GetInt("DSCannonballCount").ToString();
		_CollectionObject[22].text=PlayerPrefs.GetInt("DSDiverCount").ToString();
		_CollectionObject[23].text=PlayerPrefs.GetInt("DSPirateHat").ToString();
	}
	/// <summary>
	/// Calling this overwrites whatever pond value was stored, including the 2 that
	/// CheckButtonClickHandler saves when the pond button is collected.
	/// </summary>
	public void ButtonsActivationCheck () 
	{
		// Pond is set to 1 before it is read, so the pond check below always sees 1.
		PlayerPrefs.SetInt("PondCollection",1);

		if (PlayerPrefs.GetInt ("PondCollection") == 0) {
		} else if (PlayerPrefs.GetInt ("PondCollection") == 1) {
		} else if (PlayerPrefs.GetInt ("PondCollection") == 2) {
		}
		// The other five keys are read exactly as stored. A key that was never set reads as 0 and
		// takes the first branch.
		if (PlayerPrefs.GetInt ("LakeCollection") == 0) {
		} else if (PlayerPrefs.GetInt ("LakeCollection") == 1) {
		} else if (PlayerPrefs.GetInt ("LakeCollection") == 2) {
		}
		if (PlayerPrefs.GetInt ("RiverCollection") == 0) {
		} else if (PlayerPrefs.GetInt ("RiverCollection") == 1) {
		} else if (PlayerPrefs.GetInt ("RiverCollection") == 2) {
		}
		if (PlayerPrefs.GetInt ("BeachdCollection") == 0) {
		} else if (PlayerPrefs.GetInt ("BeachdCollection") == 1) {
		} else if (PlayerPrefs.GetInt ("BeachdCollection") == 2) {
		}
		if (PlayerPrefs.GetInt ("SeaCollection") == 0) {
		} else if (PlayerPrefs.GetInt ("SeaCollection") == 1) {
		} else if (PlayerPrefs.GetInt ("SeaCollection") == 2) {
		}
		if (PlayerPrefs.GetInt ("DeepCollection") == 0) {
		} else if (PlayerPrefs.GetInt ("DeepCollection") == 1) {
		} else if (PlayerPrefs.GetInt ("DeepCollection") == 2) {
		}
	}
	void EnviromentCollectionCheck()
	{//reads the collected object counts of every enviroment not yet collected
		// 0 means this location has not been collected yet.
		if (PlayerPrefs.GetInt ("PondCollection") == 0) {
			int _BootCount=PlayerPrefs.GetInt("PBootCount");
			int _FingerRingCount=PlayerPrefs.GetInt("PFingerRingCount");
			int _TreasureBoxCount=PlayerPrefs.GetInt("PTreasureBoxCount");
			int _NecklaceCount=PlayerPrefs.GetInt("PNecklaceCount");
		}
		// Each location is tested on its own key, so any mix of collected and uncollected
		// locations is handled independently.
		if (PlayerPrefs.GetInt ("LakeCollection") == 0) {
			int _TreasureBoxCount=PlayerPrefs.GetInt("LTreasureBoxCount");
			int _JugCount=PlayerPrefs.GetInt("LJugCount");
			int _WineBottleCount=PlayerPrefs.GetInt("LWineBottleCount");
			int _PaintingObjectCount=PlayerPrefs.GetInt("LPaintingObject");
		}
		if (PlayerPrefs.GetInt ("RiverCollection") == 0) {
			int _PistolObjectCount=PlayerPrefs.GetInt("RPistolObjectCount");
			int _SodaBottleCount=PlayerPrefs.GetInt("RSodaBottleCount");
			int _TyreCount=PlayerPrefs.GetInt("RTyreCount");
			int _TreasureBoxCount=PlayerPrefs.GetInt("RTreasureBoxCount");
		}
		if (PlayerPrefs.GetInt ("BeachdCollection") == 0) {
			int _LogCount=PlayerPrefs.GetInt("BLogCount");
			int _PistolObjectCount=PlayerPrefs.GetInt("BPistolObjectCount");
			int _SwordCount=PlayerPrefs.GetInt("BSwordCount");
			int _TreasureBoxCount=PlayerPrefs.GetInt("BTreasureBoxCount");
		}
		if (PlayerPrefs.GetInt ("SeaCollection") == 0) {
			int _LifebeltCount=PlayerPrefs.GetInt("SLifebeltCount");
			int _HelmetCount=PlayerPrefs.GetInt("SHelmetCount");
			int _ShipwheelCount=PlayerPrefs.GetInt("SShipwheelCount");
			int _TreasureBoxCount=PlayerPrefs.GetInt("STreasureBoxCount");
		}
		if (PlayerPrefs.GetInt ("DeepCollection") == 0) {
			int _CannonCount=PlayerPrefs.GetInt("DSCannonCount");
			int _CannonballCount=PlayerPrefs.GetInt("DSCannonballCount");
			int _DiverCount=PlayerPrefs.GetInt("DSDiverCount");
			int _PirateHatCount=PlayerPrefs.GetInt("DSPirateHat");
		}
	}
}
