using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The round's half of the start: the GameManager with its round fields, the rod and its reel, the
/// hook, the prefabs a cast makes (thread, hook, line, rope, splashes, power bar, reel sub screen),
/// the strength bars, the target points and the six spots' level data. Values are plain, chosen so
/// that a bite comes a few seconds after the cast and a fish takes a few bursts of reeling.
/// </summary>
public static partial class GameScene
{
	static GameManager mGameManager;

	// The rod tip: the hook is thrown from here, and the thread, the line and the rope start here.
	static readonly Vector3 mRodTip = new Vector3(-1.84f, 1f, -0.79f);
	// Where the catch waits in the water, and the point it is reeled towards.
	static readonly Vector3 mCatchPoint = new Vector3(-1.84f, -3.5f, 14f);
	static readonly Vector3 mReelTowards = new Vector3(-1.84f, -3.5f, -0.79f);
	static readonly Vector3 mShowPlace = new Vector3(0, 3000, 0);

	// What lives where, in LevelGen.eEnivType order (Pond, Lake, Sea, Beach, River, DeepSea), after
	// the spots' quests and collections. StoreData picks among the last five now and then, the
	// likelier the longer it has not, and among the ones before them otherwise.
	static readonly string[] mSpotCatch =
	{
		"Bluegill Pikes BootObject Largemouth_Bass Black_Crappie Redbreast_SunFish NecklaceObject FingerRingObject TreasureBoxObject",
		"Roach Pikes Common_Carp WineBottleObject Trout Channel_Catfish PaintingObject JugObject TreasureBoxObject",
		"Anemone BlueTang YellowFish LifebeltObject HelmetObject JugObject AngelFish PowderSorgeonFish ShipwheelObject TreasureBoxObject AnchorObject",
		"YellowFin_Tuna SchoolingBannerFish SwordObject LogObject MahiMahi BlueMarlin Wahoo PistolObject TreasureBoxObject",
		"Perch Gudgeon SodaBottleObject TyreObject BarBel Trout Channel_Catfish PistolObject TreasureBoxObject",
		"TriggerFish Mackerel CannonballObject DiverObject Grouper Wahoo CannonObject PirateHatObject AnchorObject",
	};
	// Fish weights in lbs, min and max, by size: small, medium (listed), big (listed).
	static readonly string mMediumFish = " Largemouth_Bass Pikes Common_Carp Channel_Catfish Trout BarBel Mackerel ";
	static readonly string mBigFish = " YellowFin_Tuna MahiMahi Wahoo BlueMarlin Grouper ";
	static readonly float[] mWeights = { 3, 8, 10, 20, 20, 40 };

	static void BuildRound()
	{
		GameObject manager = Make("GameManager");
		GameManager gm = mGameManager = manager.AddComponent<GameManager>();
		gm.mSpeed = 1.8f;
		// Prices by PlayerPrefs key Envirement1..6: pond, river (both start unlocked), deep sea, lake,
		// sea, beach.
		gm._iEnviromentUnlockCost = new int[] { 0, 0, 250, 100, 150, 200 };
		string[] spots = { "Sea", "Lake", "Pond", "River", "Beach", "DeepSea" };
		gm._Enviroment = new GameObject[6];
		gm._ReelTextures = new Texture[6];
		gm._RodTextures = new Texture[6];
		for (int i = 0; i < 6; i++)
		{
			gm._Enviroment[i] = Make(spots[i]);
			gm._Enviroment[i].SetActive(false);
			gm._ReelTextures[i] = Blank("Reel" + i);
			gm._RodTextures[i] = Blank("Rod" + i);
		}
		// What the result screens show, before their ShowFishCamera: the 25 fish and the 20 objects,
		// in the order of ShowCatchingFish and ShowCatchingObsticles.
		gm._ShowFishObject = new GameObject[25];
		for (int i = 0; i < 25; i++)
			(gm._ShowFishObject[i] = Prefab((FishHandler._eObjectCatagory)(i < 13 ? i + 1 : i + 21) + "Display")).transform.position = mShowPlace;
		gm._ShowObsticles = new GameObject[20];
		for (int i = 0; i < 20; i++)
			(gm._ShowObsticles[i] = Prefab((FishHandler._eObjectCatagory)(i + 14) + "Display")).transform.position = mShowPlace;

		// The rod, its rolling reel (shown while a catch is on) and the camera the reel's angle is
		// read through (placed as the main camera). Dragging round the reel turns it; the drag must
		// be on the reel plane, a 2 x 2 plate before the reel, down right on the screen.
		GameObject fishingRod = Make("FishingRod");
		GameObject stickObject = Make("Stick", fishingRod);
		stickObject.transform.position = new Vector3(-1.84f, -1f, -3f);
		stickObject.transform.eulerAngles = new Vector3(320, 0, 0);
		Rend(stickObject);
		StickHandler stick = stickObject.AddComponent<StickHandler>();
		gm._rodMoment = stickObject.AddComponent<RodMoment>();
		stickObject.AddComponent<FishStrength>()._fishingRod = stickObject.transform;
		GameObject rolling = Make("RollingReel", fishingRod);
		rolling.transform.position = new Vector3(2.8f, -1.6f, -5);
		GameObject wheel = Make("ReelWheel", rolling);
		Rend(wheel);
		Make("ReelPlane", rolling).AddComponent<BoxCollider>().size = new Vector3(2, 2, 0.1f);
		GameObject reelCamera = Make("ReelCamera");
		reelCamera.transform.position = new Vector3(0, 0, -10);
		ReelControler reel = rolling.AddComponent<ReelControler>();
		reel.camera = reelCamera.AddComponent<Camera>();
		reel._ReelObject = reel._Reel = wheel.transform;
		stick._RollingReel = rolling;
		stick.ReelControllerVar = reel;
		stick._reelObject = wheel.transform;
		gm._Stick = stickObject;
		gm._Reel = rolling;
		gm._reel = wheel.transform;
		GameObject cube = Make("Cube1", fishingRod);
		cube.transform.position = mRodTip;
		cube.AddComponent<BoxCollider>().size = new Vector3(0.1f, 0.1f, 0.1f);
		cube.AddComponent<cubeCollider>();

		// The hook: thrown on a cast, it lands in the water, and the rope is then built to the catch.
		GameObject hook = Make("Object");
		hook.transform.position = mRodTip;
		Body(hook);
		Inputcontroll input = hook.AddComponent<Inputcontroll>();
		input._objectTraget = Body(Make("HookTarget")).transform;
		input._finalpos = Point("FinalPos", mRodTip + new Vector3(0, 0, 10));
		input._parrent = Make("RopeParent");
		input._t1 = Point("RopeStart", mRodTip, input._parrent);
		input._rodthrow = Prefab("RodThrow");
		GameObject splash = Prefab("WaterSplash");
		Rend(splash);
		splash.AddComponent<DestroyParticleManager>();
		input._splashWater = splash;
		// The splash DummyInput hangs on the catch: hidden until a fish fights.
		input._waterSplashAfterFishCatching = Prefab("WaterSplash1");
		Rend(input._waterSplashAfterFishCatching).enabled = false;
		// Rows: pond, lake, deep sea, river, beach and sea.
		input._ropemaxLimit = new float[] { 30, 30, 30, 30, 30 };
		input._envBaseFishSpeed = new float[] { 0.6f, 0.6f, 0.6f, 0.6f, 0.6f };
		input._envBaseFishShakeSpeed = new float[] { 1, 1, 1, 1, 1 };
		// The rope prefab is inactive of its own, so its Awake runs once the clone has its parent.
		GameObject ropeObject = Prefab("Rope");
		RopeScript rope = ropeObject.AddComponent<RopeScript>();
		ropeObject.GetComponent<Rigidbody>().isKinematic = true;
		// The rope to the catch has seven segments; joints 1-5 settle, joint 6 carries the catch.
		rope._firstObjectLengeth = 5;
		rope._disablerigid = new DisableRigidBody[12];
		rope._input = new DummyInput[12];
		rope._startmassValue = Fill(12, 1);
		rope._lowmassValue = Fill(12, 0.1f);
		ropeObject.SetActive(false);
		input._ropegen = new GameObject[] { ropeObject };

		// The thread, with the hook it carries (the catch hangs on the hook's first child) and the
		// line drawn from the rod tip to the thrown hook.
		GameObject thread = Prefab("Thread");
		thread.transform.position = mRodTip;
		ThreadHandler threadHandler = thread.AddComponent<ThreadHandler>();
		threadHandler._HookParent = Make("HookParent", thread).transform;
		threadHandler._HookParent.localPosition = new Vector3(0, 0, 1);
		threadHandler._on = Rend(Make("On", thread)).transform;
		threadHandler._thread = Rend(Make("ThreadMesh", thread)).transform;
		threadHandler._Hook = Prefab("HookParentController");
		Make("HookPoint", threadHandler._Hook);
		threadHandler._p = Prefab("Line");
		threadHandler._p.AddComponent<Example>();
		gm._ThreadObject = thread;

		GameObject powerBar = Prefab("PowerBar");
		Rend(powerBar);
		PowerBarManager power = powerBar.AddComponent<PowerBarManager>();
		power._minPoint = 13;
		power._maxpoint = 20;
		gm._PowerBar = powerBar;

		// The reel sub screen: a new clone each round; its reel button casts once.
		GameObject subScreens = Prefab("GuiSubScreenManager");
		ScreenManager subManager = subScreens.AddComponent<ScreenManager>();
		GameObject reelScreen = Prefab("GamePlaySubScreenReel");
		reelScreen.AddComponent<GamePlaySubScreenReelManager>();
		GuiItemButtonManager reelButtons = reelScreen.AddComponent<GuiItemButtonManager>();
		reelButtons._ReelButton = Image(reelScreen, "ReelButton", 0.86f, 0.22f, 120, 120);
		reelButtons._NormalUnPressTexture = (Texture2D)reelButtons._ReelButton.texture;
		reelButtons._NormalPressTexture = Blank("ReelButtonPressed");
		reelButtons._NormalAlphaTexture = Blank("ReelButtonAlpha");
		subManager._screens = new GameObject[] { reelScreen };
		subManager._firstScreen = reelScreen.name;
		gm._GuiReelSubScreen = subScreens;

		// The tension (line) and strength (fish) bars, each seen by its own camera.
		GameObject bars = Make("StrengthBar");
		StrengthBar strength = bars.AddComponent<StrengthBar>();
		strength._lineBar = Bar(bars, "LineBar", 0, out strength._lineTarget);
		strength._fishBar = Bar(bars, "FishBar", 0.9f, out strength._fishTarget);
		strength._fishBarObject = Make("FishBarObject", strength._fishBar.gameObject).transform;
		// Worn down after about ten seconds of reeling: it no longer pulls, and cannot escape.
		strength._fishStrengthPowerStopLimit = 0.8f;
		gm._strengthbar = strength;

		// The catch waits at one point whatever the spot and the throw.
		CurrentTargetSelection targets = Make("CurrentTargetSelection").AddComponent<CurrentTargetSelection>();
		GameObject target = Prefab("Target");
		Body(target);
		targets._targetObject = new GameObject[20];
		targets._creationPoint = new Vector3[20];
		targets._colliderPos = new Vector3[20];
		targets._angle = new Vector3[20];
		for (int i = 0; i < 20; i++)
		{
			targets._targetObject[i] = target;
			targets._creationPoint[i] = targets._colliderPos[i] = mCatchPoint;
		}
		targets._colliderObject = Make("TargetCollider").transform;

		ObjectGenEditor generator = Make("ObjectGenEditor").AddComponent<ObjectGenEditor>();
		Fish fish = Make("Fish").AddComponent<Fish>();
		generator._fishScript = gm._fishscriptvar = stick._fishhandlervar = fish;
		generator.envBasedDis = Fill(6, 2);
		generator._levelGen = new LevelGen[6];
		Dictionary<string, GameObject> catches = new Dictionary<string, GameObject>();
		for (int s = 0; s < 6; s++)
		{
			string[] names = mSpotCatch[s].Split(' ');
			LevelGen level = generator._levelGen[s] = new LevelGen { _enivType = (LevelGen.eEnivType)s, _object = new ObjectData[names.Length], _mapObjectSize = names.Length };
			for (int i = 0; i < names.Length; i++)
				level._object[i] = Catch(names[i], catches);
		}

		Make("ObjectMoving").AddComponent<ObjectMoving>();
		gm._throwPoint = gm._secondObjectactive = hook.transform;
		gm._throwPointPos = Point("ThrowPoint", mRodTip);
		gm._point = Point("Point", mRodTip);
		gm._target = Point("CastTarget", mCatchPoint);
		gm._throwingObject = Point("ThrowingObject", mRodTip);
		gm._Linecube = Point("LineCube", mRodTip);
		gm._targetObject = Point("TargetObject", mCatchPoint);
		gm._disPoint = Point("DisPoint", mReelTowards);
	}

	// One catch of a spot: its ranges, and the prefab it is made from (one per kind, shared by the
	// spots), carrying FishHandler and a first child.
	static ObjectData Catch(string kind, Dictionary<string, GameObject> catches)
	{
		bool isFish = !kind.EndsWith("Object");
		int size = !isFish ? 0 : mBigFish.Contains(" " + kind + " ") ? 2 : mMediumFish.Contains(" " + kind + " ") ? 1 : 0;
		string shown = kind.Replace("Object", "").Replace('_', ' ');
		GameObject prefab;
		if (!catches.TryGetValue(kind, out prefab))
		{
			prefab = catches[kind] = Prefab(kind);
			Make("Model", prefab);
			FishHandler handler = prefab.AddComponent<FishHandler>();
			handler._eCurrentObjectType = isFish ? FishHandler._eObjectType.Fish : FishHandler._eObjectType.Obsticles;
			handler._eCurrentObjectCatagory = System.Enum.Parse<FishHandler._eObjectCatagory>(kind);
			handler._sFishName = shown;
			handler._fishPower = 1;
			handler._fishBarSpeed = 1;
		}
		float min = mWeights[size * 2], max = mWeights[size * 2 + 1];
		return new ObjectData
		{
			_eCurrentObjectCatagory = System.Enum.Parse<ObjectData._eObjectCatagory>(kind),
			_objectMinWeightRange = new float[] { min, max },
			_objectMaxWeightRange = new int[] { (int)max, (int)max * 2 },
			_strengthPower = 1,
			_fishEscapedTimeRange = new float[] { 20, 25 },
			_fishForceSpeed = new float[] { 1, 1 },
			_objectGenTimeDelayRange = new float[] { 1, 2 },
			_coinsValueRange = new int[] { 1, 5 << size },
			_object = prefab,
			_objectName = shown,
		};
	}

	// A bar: its camera object (hidden until a bite) and the target whose x scale is the bar's fill.
	static Transform Bar(GameObject parent, string name, float fill, out Transform target)
	{
		GameObject bar = Make(name, parent);
		bar.AddComponent<Camera>();
		target = Make(name + "Target", bar).transform;
		target.localScale = new Vector3(fill, 1, 1);
		bar.SetActive(false);
		return bar.transform;
	}

	static Transform Point(string name, Vector3 position, GameObject parent = null)
	{
		Transform point = Make(name, parent).transform;
		point.position = position;
		return point;
	}

	static Renderer Rend(GameObject go)
	{
		Renderer renderer = go.AddComponent<Renderer>();
		renderer.material = new Material(new Shader());
		return renderer;
	}

	// A body that stays where it is put until the code lets it fall.
	static Rigidbody Body(GameObject go)
	{
		Rigidbody body = go.AddComponent<Rigidbody>();
		body.isKinematic = true;
		return body;
	}

	static float[] Fill(int count, float value)
	{
		float[] values = new float[count];
		for (int i = 0; i < count; i++)
			values[i] = value;
		return values;
	}
}
