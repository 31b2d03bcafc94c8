/*
 * Serializable tuning for one catchable object: its category, weight, escape-time, force,
 * spawn-delay and coin ranges, its prefab and name, and its reel and line strength values.
 */
using System;
using UnityEngine;

[Serializable]
public class ObjectData
{
	public enum _eObjectCatagory
	{
		None,
		BarBel,
		Black_Crappie,
		Bluegill,
		Channel_Catfish,
		Common_Carp,
		Gudgeon,
		Largemouth_Bass,
		Perch,
		Pikes,
		Redbreast_SunFish,
		Roach,
		Trout,
		YellowFin_Tuna,
		AnchorObject,
		BootObject,
		CannonballObject,
		CannonObject,
		DiverObject,
		FingerRingObject,
		HelmetObject,
		JugObject,
		LifebeltObject,
		LogObject,
		NecklaceObject,
		PaintingObject,
		PirateHatObject,
		PistolObject,
		ShipwheelObject,
		SodaBottleObject,
		SwordObject,
		TreasureBoxObject,
		TyreObject,
		WineBottleObject,
		Anemone,
		AngelFish,
		BlueMarlin,
		BlueTang,
		Grouper,
		Mackerel,
		MahiMahi,
		PowderSorgeonFish,
		SchoolingBannerFish,
		TriggerFish,
		Wahoo,
		YellowFish
	}
	/// <summary>
	/// Defaults to None, the enum's first value, on a new instance.
	/// </summary>
	public _eObjectCatagory _eCurrentObjectCatagory;
	/// <summary>
	/// The maximum weight range holds ints, while the minimum holds floats.
	/// </summary>
	public int[] _objectMaxWeightRange;
	public float[] _objectMinWeightRange;
	public float _strengthPower;
	public float[] _fishEscapedTimeRange;
	public float[] _fishForceSpeed;
	public float[] _objectGenTimeDelayRange;
	public int[] _coinsValueRange;
	public GameObject _object;
	public string _objectName;
	public float _reelFreeValue;
	public float _lineStrength;
}
