/*
 * Drives whole pond rounds through the shared session's command strings ("tap", "wait", "reel",
 * "down", "up", "key"), then calls game members directly to pin single rules: line strength bands,
 * the catch pick, quest completion, collection counters, line tension and escape timing. The
 * static helpers read live game state through GameManager.instance, its catch object and its
 * strength bars, so each assertion sees what the last command left behind. A ScreenWatch added to
 * the scene records each screen name the frame it first appears, which lets a test check popups
 * that close before the test looks. Helpers that loop are bounded, so a round that never reaches
 * the expected state fails an assertion instead of hanging.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// A round at the pond, played from the start with the player's commands; then the
/// rules the round rests on: the catch's values and pick, quests, collections, tension, escape.
/// </summary>
public class RoundTests : Session
{
	static GameManager Gm => GameManager.instance;
	static GameObject Catch => Gm._fishscriptvar._fishReferences;
	static StrengthBar Bars => Gm._strengthbar;
	/// <summary>
	/// GameObject.Find only returns active objects, so these two helpers throw if the named element
	/// is hidden or absent.
	/// </summary>
	static string Text(string name) => GameObject.Find(name).GetComponent<GUIText>().text;
	static string Shows(string name) => GameObject.Find(name).GetComponent<GUITexture>().texture.name;
	/// <summary>
	/// Keys never written count as zero, since PlayerPrefs.GetInt returns 0 for a missing key.
	/// </summary>
	static int Sum(IEnumerable<string> keys) => keys.Sum(PlayerPrefs.GetInt);
	/// <summary>
	/// Trophy keys FishName0 to FishName24; summing them counts trophies kept across all fish.
	/// </summary>
	static readonly string[] Trophies = Enumerable.Range(0, 25).Select(i => "FishName" + i).ToArray();
	/// <summary>
	/// The hook counts as flying while its rigidbody is not kinematic, so physics is moving it.
	/// </summary>
	static bool HookFlies => !Inputcontroll.instances.GetComponent<Rigidbody>().isKinematic;

	// The screens shown from now on by any screen manager, in order, popups that come and go too.
	static List<string> Watch() => new GameObject("ScreenWatch").AddComponent<ScreenWatch>().Seen;

	// The rope end that carries the catch through the fight.
	static Transform Hooked() => Engine.Objects.Select(o => o.GetComponent<DummyInput>()).First(d => d != null && d._check).transform;

	// At the pond: cast, and wait for the bite.
	static void Cast() => Do("tap GoFishing", "tap PondEnviroment", "tap ReelButton", "wait 5");

	// Reels in bursts, letting go between them so the line holds, until the catch lands (the bars
	// go), then waits for its result screen.
	static string Land()
	{
		// At most 80 half-second bursts (40 seconds of reeling); the loop ends as soon as the line
		// bar is deactivated at landing.
		for (int i = 0; i < 80 && Bars._lineBar.gameObject.activeSelf; i++)
			Do("reel 0.5");
		// Then at most 150 waits of 0.1 seconds (15 seconds) for either result screen; whatever
		// screen is showing is returned either way, so a caller can assert on it.
		for (int i = 0; i < 150 && Screen != "GameOverScreen" && Screen != "GameOverCollectionScreen"; i++)
			Do("wait 0.1");
		return Screen;
	}

	// Casts and lands at the pond until a catch shows that screen (a fish before it is released, an
	// object added); gives that catch's name.
	static string LandUntil(string screen)
	{
		// Twelve casts at most; if none reaches the wanted screen the method returns null.
		for (int i = 0; i < 12; i++)
		{
			Do("tap ReelButton", "wait 5");
			// The name is read while the catch is still on the hook, before landing moves the
			// round on.
			string name = Catch.GetComponent<FishHandler>()._sFishName;
			if (Land() == screen)
				return name;
			// An unwanted catch is dismissed with the button its screen offers, so the next loop
			// pass starts from a fresh cast.
			Do("wait 1", Screen == "GameOverScreen" ? "tap Release" : "tap AddToCollection");
		}
		return null;
	}

	// A new round: the round's screen with its buttons, and the reel button casts again.
	static void NewRoundCasts()
	{
		Assert.Equal("GamePlayScreen", Screen);
		Assert.NotNull(GameObject.Find("Home"));
		Do("tap ReelButton");
		// Checks that the reel button now throws the hook rather than doing nothing.
		Assert.True(HookFlies);
	}

	[Fact]
	public void The_reel_button_raises_the_rod_and_its_release_throws_the_hook_which_lands_and_gets_a_catch_of_the_spot()
	{
		Do("tap GoFishing", "tap PondEnviroment");
		Transform rod = Gm._Stick.transform;
		float rest = rod.eulerAngles.x;
		// The button's position is in viewport units, so it is scaled by the screen size to get
		// the pixel coordinates the "down" command takes; invariant formatting keeps a '.' decimal
		// separator in any culture.
		Vector3 at = GameObject.Find("ReelButton").transform.position;   // its centre, in viewport units
		Do(FormattableString.Invariant($"down {at.x * UnityEngine.Screen.width} {at.y * UnityEngine.Screen.height}"), "wait 0.3");
		Assert.True(rod.eulerAngles.x < rest - 20);
		Assert.NotNull(GameObject.Find("PowerBar(Clone)"));
		// The bar's speed and progress fields are fixed by hand so that its cutoff comes out the
		// same on every run, independent of how long the press lasted.
		PowerBarManager bar = GameObject.Find("PowerBar(Clone)").GetComponent<PowerBarManager>();
		(bar._PowerBarSpeed, bar.thePower, bar._SmoothProgress, bar._ProgressValue, bar._ProgressBarSpeed) = (0, 78, true, 1, 1);
		bar.UpdateProgress();
		bar.UpdateProgress();                        // stops the first: the bar fills one step a frame
		Do("wait 0.02");
		// Compared to three decimal places to absorb float rounding in the material value.
		Assert.Equal(0.48f, bar.GetComponent<Renderer>().material.GetFloat("_Cutoff"), 3);

		Do("up");
		// Releasing returns the rod to the angle it rested at before the press.
		Assert.Equal(rest, rod.eulerAngles.x, 1);
		Assert.NotNull(GameObject.Find("Thread(Clone)"));
		Transform hook = Inputcontroll.instances.transform;
		float z = hook.position.z;
		Do("wait 0.5");
		Assert.NotNull(GameObject.Find("HookParentController(Clone)"));
		// The hook must both be under physics and have moved forward more than one unit along z in
		// half a second.
		Assert.True(HookFlies && hook.position.z > z + 1);
		// The pause icon shows its disabled texture while the hook is in the air, and a different
		// one once it lands.
		Assert.Equal("PauseDisabled", Shows("Pause"));
		EventManager.PauseTrigger();                 // a pause in flight: the hook flies on after it
		EventManager.ResumeTrigger();

		for (int i = 0; i < 50 && HookFlies; i++)
			Do("wait 0.1");
		Assert.False(HookFlies);
		Assert.NotNull(GameObject.Find("WaterSplash(Clone)"));
		// The splash plays the second clip in the sound manager's list on its current audio
		// source.
		Assert.Same(SoundControll._instances._SoundClip[1], SoundControll._instances._currentSoundAudioSource.clip);
		Assert.NotEqual("PauseDisabled", Shows("Pause"));
		Assert.NotNull(GameObject.Find("Rope(Clone)"));
		// The catch must be one of the pond's own objects; Unity names instances with a "(Clone)"
		// suffix, hence the appended text.
		LevelGen pond = ObjectGenEditor._instance._levelGen.Single(l => l._enivType == LevelGen.eEnivType.ePond);
		Assert.Contains(pond._object, o => o._object.name + "(Clone)" == Catch.name);
	}

	[Fact]
	public void After_the_bite_reeling_pulls_the_catch_in_as_tension_rises_letting_go_eases_and_a_long_pull_snaps_the_line()
	{
		List<string> seen = Watch();
		Do("tap GoFishing", "tap PondEnviroment", "tap ReelButton");
		// Before the bite the strength bars are hidden; both show once it comes.
		Assert.False(Bars._lineBar.gameObject.activeSelf);
		Do("wait 5");
		Assert.True(Bars._lineBar.gameObject.activeSelf && Bars._fishBar.gameObject.activeSelf);
		Assert.True(Catch.activeInHierarchy);

		Transform hooked = Hooked();
		// The rope end's z and the line length are taken before reeling, as the baselines for the
		// checks below.
		float z = hooked.position.z, length = Gm._LineDistence;
		Do("reel 1");
		// One second of reeling shortens the line by at least one unit but leaves at least one
		// unit out.
		Assert.InRange(Gm._LineDistence, 1, length - 1);
		float tension = Bars._lineTarget.localScale.x;
		Assert.True(tension > 0.05f, "tension " + tension);
		Assert.True(hooked.position.z < z - 0.5f);
		Do("wait 0.5");
		// Half a second without reeling must lower the tension by more than 0.03.
		Assert.True(Bars._lineTarget.localScale.x < tension - 0.03f);
		Do("wait 2.5");
		Assert.True(hooked.position.z > z + 0.5f, "let go, the fish takes line");

		Do("reel 10");
		// Ten seconds of reeling fill the tension, and the snap popup's name is found in the
		// watched list even after it closes.
		Assert.Contains("LineSnappedPopUp", seen);
		NewRoundCasts();
	}

	[Fact]
	public void A_landed_fish_shows_its_name_and_weights_counts_its_coins_and_Keep_or_the_back_key_raises_its_trophy_Release_not()
	{
		// Each of the pond's five quests, PondQuestIndex0 to PondQuestIndex4, is marked done
		// first.
		for (int i = 0; i < 5; i++)
			PlayerPrefs.SetInt("PondQuestIndex" + i, 1);   // no quest in the way
		Cast();
		string name = Catch.GetComponent<FishHandler>()._sFishName;
		// The catch's weight and coin value are read from the generator before landing, while they
		// belong to this catch.
		float weight = ObjectGenEditor._instance._objectMinWeight;
		int coins = ObjectGenEditor._instance._coinsValueRange;
		Assert.Equal("GameOverScreen", Land());
		Assert.Equal(name, Text("FishName"));
		// The weight shows with two decimals, two spaces and "lbs"; with no earlier catch the best
		// weight equals it.
		Assert.Equal(weight.ToString("F2") + "  lbs", Text("FishWeight"));
		Assert.Equal(Text("FishWeight"), Text("BestWeight"));
		Assert.Null(GameObject.Find("Keep"));        // hidden while the coins count up
		Do("key escape");                            // which the back key waits for too
		Assert.Equal("GameOverScreen", Screen);
		int total = PlayerPrefs.GetInt("TotalCoins");
		// Equal to the catch's coin value, so the test expects the coin total to start this round
		// at zero.
		Assert.Equal(coins, total);
		Assert.Equal(total.ToString(), Text("CoinsCount"));

		Do("tap Keep");
		// Keep raises exactly one trophy counter, and it is FishName8 for this catch.
		Assert.Equal(1, Sum(Trophies));
		Assert.Equal(1, PlayerPrefs.GetInt("FishName8"));   // the pike's
		Assert.Equal("GamePlayScreen", Screen);
		LandUntil("GameOverScreen");
		Do("wait 1", "tap Release");
		// Release leaves the trophy count at one but still adds this catch's coins to the total.
		Assert.Equal(1, Sum(Trophies));
		Assert.True(PlayerPrefs.GetInt("TotalCoins") > total);
		Assert.Equal("GamePlayScreen", Screen);
		LandUntil("GameOverScreen");
		Do("wait 1", "key escape");
		// The back key on the fish result screen acts like Keep: a second trophy.
		Assert.Equal(2, Sum(Trophies));
		Assert.Equal("GamePlayScreen", Screen);
	}

	/// <summary>
	/// The four pond collection counters; summing them counts pond objects added.
	/// </summary>
	static readonly string[] PondCollection = { "PBootCount", "PFingerRingCount", "PTreasureBoxCount", "PNecklaceCount" };

	[Fact]
	public void A_landed_object_shows_its_name_and_AddToCollection_or_the_back_key_adds_it_to_the_spots_collection()
	{
		Do("tap GoFishing", "tap PondEnviroment");
		string name = LandUntil("GameOverCollectionScreen");
		Assert.Equal(name, Text("ObjectName"));
		Do("wait 1", "tap AddToCollection");
		// Add To Collection raises one pond counter; the back key below raises a second.
		Assert.Equal(1, Sum(PondCollection));
		Assert.Equal("GamePlayScreen", Screen);
		LandUntil("GameOverCollectionScreen");
		Do("wait 1", "key escape");
		Assert.Equal(2, Sum(PondCollection));
		Assert.Equal("GamePlayScreen", Screen);
	}

	[Fact]
	public void A_quest_target_landed_marks_the_quest_done_shows_QuestCompleteScreen_which_leaves_and_then_the_round_pays()
	{
		List<string> seen = Watch();
		Cast();
		// The first pond catch here is a pike, the target of PondQuestIndex1, which this test
		// leaves undone.
		Assert.Equal(FishHandler._eObjectCatagory.Pikes, Catch.GetComponent<FishHandler>()._eCurrentObjectCatagory);
		Assert.Equal("GameOverScreen", Land());
		Assert.Equal(1, PlayerPrefs.GetInt("PondQuestIndex1"));
		int quest = seen.IndexOf("QuestCompleteScreen");
		// InRange also fails when the quest screen was never seen (IndexOf gives -1), so it proves
		// the quest screen came first and came at all.
		Assert.InRange(quest, 0, seen.IndexOf("GameOverScreen") - 1);
		// By now the quest popup has closed again.
		Assert.Null(ScreenOf("PopupScreenManager"));
		Do("wait 1");
		Assert.True(PlayerPrefs.GetInt("TotalCoins") > 0);
	}

	[Fact]
	public void HangerControler_passes_through_EmptyScreen_to_a_new_round_and_Home_ends_the_round()
	{
		List<string> seen = Watch();
		Do("tap GoFishing", "tap PondEnviroment");
		GameObject reelScreen = GameObject.Find("GuiSubScreenManager(Clone)");
		Do("tap HangerControler");
		Assert.Contains("EmptyScreen", seen);
		Assert.Equal("GamePlayScreen", Screen);
		// The old reel screen compares equal to null because Unity's == treats a destroyed object
		// as null; a new one has been created in its place.
		Assert.True(reelScreen == null && GameObject.Find("GuiSubScreenManager(Clone)") != null);

		Do("tap Home");
		Assert.Equal("MainMenuScreen", Screen);
		Assert.Null(GameObject.Find("GuiSubScreenManager(Clone)"));
		// Going home deactivates the rod and every environment.
		Assert.False(Gm._Stick.activeSelf);
		Assert.DoesNotContain(Gm._Enviroment, e => e.activeSelf);
	}

	// ---- The rules.

	[Theory]
	[InlineData(2.99f, 0.0015f, 0.0002f), InlineData(3f, 0.002f, 0.0003f), InlineData(9.99f, 0.002f, 0.0003f), InlineData(10f, 0.0025f, 0.0005f)]
	[InlineData(13.99f, 0.0025f, 0.0005f), InlineData(14f, 0.0035f, 0.0008f), InlineData(19.99f, 0.0035f, 0.0008f), InlineData(20f, 0.005f, 0.0008f)]
	[InlineData(29.99f, 0.005f, 0.0008f), InlineData(30f, 0.006f, 0.0009f), InlineData(34.99f, 0.006f, 0.0009f), InlineData(35f, 0.0065f, 0.0009f)]
	public void A_catch_takes_its_line_strength_from_its_min_weight_band(float weight, float lineStrength, float fishLineStrength)
	{
		ObjectGenEditor generator = ObjectGenEditor._instance;
		// A band is set to a single weight (both ends equal), so the generator's chosen min weight
		// is exactly that value.
		generator._levelGen[0]._object[0]._objectMinWeightRange = new[] { weight, weight };
		generator.CurrentData(0, 0);
		Assert.Equal(weight, generator._objectMinWeight);
		Assert.Equal(lineStrength, generator._lineStrength);
		Assert.Equal(fishLineStrength, generator._fishLineStrengthValue);
		// The free-reel value is a tenth of the weight, e.g. 14 gives 1.4.
		Assert.Equal(weight / 10, generator._reelFreeValue);
	}

	[Fact]
	public void The_pick_takes_the_last_five_the_likelier_the_longer_it_has_not_and_starts_over_after()
	{
		ObjectGenEditor generator = ObjectGenEditor._instance;
		ObjectData[] pond = generator._levelGen[0]._object;
		// Indices from rest upward are the spot's last five objects; run counts consecutive picks
		// below them and longest keeps the largest run.
		int rest = pond.Length - 5, run = 0, longest = 0, lastFive = 0;
		HashSet<int> picked = new HashSet<int>();
		for (int i = 0; i < 400; i++)
		{
			generator.StoreData(0);
			int k = System.Array.FindIndex(pond, o => o._object.name + "(Clone)" == Catch.name);
			picked.Add(k);
			// A pick from the last five closes the current run; any other pick lengthens it.
			if (k >= rest) { lastFive++; run = 0; }
			else longest = System.Math.Max(longest, ++run);
		}
		Assert.Equal(pond.Length, picked.Count);   // each of the spot's catches comes up
		Assert.InRange(longest, 4, 9);             // the tenth call since the last five takes them
		// Over 400 picks, about 108 from the last five is the expected count; the range leaves
		// room for chance.
		Assert.InRange(lastFive, 80, 140);          // about one in 3.7: the counter starts over
	}

	[Theory]
	[InlineData(GameManager._eEnvriromentType.See, FishHandler._eObjectCatagory.HelmetObject, "SHelmetCount", 2, "SeaQuestIndex2")]
	[InlineData(GameManager._eEnvriromentType.See, FishHandler._eObjectCatagory.Anemone, " SAnemoneCount", 30, "SeaQuestIndex3")]
	[InlineData(GameManager._eEnvriromentType.lake, FishHandler._eObjectCatagory.Roach, "RoachObject", 10, "lakeQuestIndex2")]
	[InlineData(GameManager._eEnvriromentType.lake, FishHandler._eObjectCatagory.Pikes, "PikesObject", 20, "lakeQuestIndex3")]
	[InlineData(GameManager._eEnvriromentType.Pond, FishHandler._eObjectCatagory.NecklaceObject, "PNecklaceObject", 1, "PondQuestIndex0")]
	[InlineData(GameManager._eEnvriromentType.Pond, FishHandler._eObjectCatagory.TreasureBoxObject, "PTreasureBoxObject", 1, "PondQuestIndex2")]
	[InlineData(GameManager._eEnvriromentType.river, FishHandler._eObjectCatagory.PistolObject, "RPistolObject", 1, "riverQuestIndex1")]
	[InlineData(GameManager._eEnvriromentType.river, FishHandler._eObjectCatagory.SodaBottleObject, "RSodaBottleObject", 2, "riverQuestIndex2")]
	[InlineData(GameManager._eEnvriromentType.river, FishHandler._eObjectCatagory.Perch, "RPerchsObject", 15, "riverQuestIndex4")]
	[InlineData(GameManager._eEnvriromentType.wooden, FishHandler._eObjectCatagory.SwordObject, "BSwordObject", 5, "BeachQuestIndex1")]
	[InlineData(GameManager._eEnvriromentType.wooden, FishHandler._eObjectCatagory.PistolObject, "PistolObject", 1, "BeachQuestIndex3")]
	[InlineData(GameManager._eEnvriromentType.deepsea, FishHandler._eObjectCatagory.CannonballObject, "CannonBallObjectCount", 2, "deepseaQuestIndex0")]
	[InlineData(GameManager._eEnvriromentType.deepsea, FishHandler._eObjectCatagory.CannonObject, "CannonObjectCount", 1, "deepseaQuestIndex1")]
	[InlineData(GameManager._eEnvriromentType.deepsea, FishHandler._eObjectCatagory.TriggerFish, "TriggerFish", 50, "deepseaQuestIndex4")]
	[InlineData(GameManager._eEnvriromentType.See, FishHandler._eObjectCatagory.AngelFish, null, 1, "SeaQuestIndex0")]
	[InlineData(GameManager._eEnvriromentType.See, FishHandler._eObjectCatagory.ShipwheelObject, null, 1, "SeaQuestIndex1")]
	[InlineData(GameManager._eEnvriromentType.See, FishHandler._eObjectCatagory.PowderSorgeonFish, null, 1, "SeaQuestIndex4")]
	[InlineData(GameManager._eEnvriromentType.lake, FishHandler._eObjectCatagory.Trout, null, 1, "lakeQuestIndex0")]
	[InlineData(GameManager._eEnvriromentType.lake, FishHandler._eObjectCatagory.PaintingObject, null, 1, "lakeQuestIndex1")]
	[InlineData(GameManager._eEnvriromentType.lake, FishHandler._eObjectCatagory.JugObject, null, 1, "lakeQuestIndex4")]
	[InlineData(GameManager._eEnvriromentType.Pond, FishHandler._eObjectCatagory.Pikes, null, 1, "PondQuestIndex1")]
	[InlineData(GameManager._eEnvriromentType.Pond, FishHandler._eObjectCatagory.Redbreast_SunFish, null, 1, "PondQuestIndex3")]
	[InlineData(GameManager._eEnvriromentType.Pond, FishHandler._eObjectCatagory.FingerRingObject, null, 1, "PondQuestIndex4")]
	[InlineData(GameManager._eEnvriromentType.river, FishHandler._eObjectCatagory.BarBel, null, 1, "riverQuestIndex0")]
	[InlineData(GameManager._eEnvriromentType.river, FishHandler._eObjectCatagory.Gudgeon, null, 1, "riverQuestIndex3")]
	[InlineData(GameManager._eEnvriromentType.wooden, FishHandler._eObjectCatagory.MahiMahi, null, 1, "BeachQuestIndex0")]
	[InlineData(GameManager._eEnvriromentType.wooden, FishHandler._eObjectCatagory.BlueMarlin, null, 1, "BeachQuestIndex2")]
	[InlineData(GameManager._eEnvriromentType.wooden, FishHandler._eObjectCatagory.YellowFin_Tuna, null, 1, "BeachQuestIndex4")]
	[InlineData(GameManager._eEnvriromentType.deepsea, FishHandler._eObjectCatagory.Mackerel, null, 1, "deepseaQuestIndex2")]
	[InlineData(GameManager._eEnvriromentType.deepsea, FishHandler._eObjectCatagory.Grouper, null, 1, "deepseaQuestIndex3")]
	public void A_quest_is_done_once_its_spot_has_caught_its_target_as_often_as_it_asks(GameManager._eEnvriromentType spot,
		FishHandler._eObjectCatagory target, string counter, int needed, string quest)
	{
		// Caught at another spot (one whose quests want none of these), it counts for nothing.
		Gm._eCurrentEnviroment = spot == GameManager._eEnvriromentType.deepsea ? GameManager._eEnvriromentType.See : GameManager._eEnvriromentType.deepsea;
		// The other spot is deepsea for every spot except deepsea, which uses See instead.
		Gm.QuestCheckHandler(target, 20);
		Gm._eCurrentEnviroment = spot;
		// needed - 1 catches at the quest's own spot leave the quest undone; with needed = 1 the
		// loop does not run.
		for (int i = 1; i < needed; i++)
			Gm.QuestCheckHandler(target, 20);
		Assert.Equal(0, PlayerPrefs.GetInt(quest));
		Assert.Null(ScreenOf("PopupScreenManager"));
		// The catch that reaches the count marks the quest done and opens the quest popup.
		Gm.QuestCheckHandler(target, 20);
		Assert.Equal(1, PlayerPrefs.GetInt(quest));
		Assert.Equal("QuestCompleteScreen", ScreenOf("PopupScreenManager"));
		Gm.QuestCheckHandler(target, 20);          // a done quest counts no more
		// Only some rows name a counter; for those, the extra catch after completion must not have
		// raised it, so it equals needed exactly, e.g. SHelmetCount ends at 2.
		if (counter != null)
			Assert.Equal(needed, PlayerPrefs.GetInt(counter));
	}

	[Fact]
	public void Each_spot_counts_its_own_four_objects_under_its_own_keys_and_nothing_else()
	{
		// Each line gives a spot, then comma-separated pairs of object category and the counter
		// key that spot must raise for it.
		string[] spots =
		{
			"See: LifebeltObject SLifebeltCount, HelmetObject SHelmetCount, ShipwheelObject SShipwheelCount, TreasureBoxObject STreasureBoxCount",
			"lake: JugObject LJugCount, WineBottleObject LWineBottleCount, PaintingObject LPaintingObject, TreasureBoxObject LTreasureBoxCount",
			"Pond: BootObject PBootCount, FingerRingObject PFingerRingCount, TreasureBoxObject PTreasureBoxCount, NecklaceObject PNecklaceCount",
			"river: PistolObject RPistolObjectCount, SodaBottleObject RSodaBottleCount, TreasureBoxObject RTreasureBoxCount, TyreObject RTyreCount",
			"wooden: PistolObject BPistolObjectCount, SwordObject BSwordCount, TreasureBoxObject BTreasureBoxCount, LogObject BLogCount",
			"deepsea: CannonObject DSCannonCount, CannonballObject DSCannonballCount, DiverObject DSDiverCount, PirateHatObject DSPirateHat",
		};
		// Splitting gives a map from spot to a map from category name to key; Trim drops the
		// spaces after ':' and ','.
		var counts = spots.Select(s => s.Split(':')).ToDictionary(p => System.Enum.Parse<GameManager._eEnvriromentType>(p[0]),
			p => p[1].Split(',').Select(c => c.Trim().Split(' ')).ToDictionary(c => c[0], c => c[1]));
		// All 24 keys of all six spots, so a raise under another spot's key is caught too.
		string[] keys = counts.Values.SelectMany(c => c.Values).ToArray();
		foreach (var spot in counts)
			foreach (FishHandler._eObjectCatagory thing in System.Enum.GetValues<FishHandler._eObjectCatagory>())
			{
				// A snapshot of every key before each call; raised then lists exactly the keys
				// this one call changed.
				Dictionary<string, int> before = keys.ToDictionary(k => k, PlayerPrefs.GetInt);
				Gm._eCurrentEnviroment = spot.Key;
				Gm._TempObjectCatagory = thing;
				Gm.IncreaseCollectionObjectCount();
				string[] raised = keys.Where(k => PlayerPrefs.GetInt(k) != before[k]).ToArray();
				// Categories outside the spot's four must change no key; each of its four must
				// change only its own key.
				Assert.Equal(spot.Value.TryGetValue(thing.ToString(), out string key) ? new[] { key } : new string[0], raised);
				if (key != null)
					Assert.Equal(before[key] + 1, PlayerPrefs.GetInt(key));
			}
	}

	[Theory]
	[InlineData(0, 0, 1000)]      // a tenth of the weight a second, 0.1 a frame: full (100) in 1000
	[InlineData(500, 200, 900)]   // easing takes twice that: 50 - 40 leaves 10
	[InlineData(100, 100, 1000)]  // 10 - 20 stops at none
	public void Line_tension_builds_with_the_fish_weight_eases_twice_as_fast_down_to_none_and_snaps_when_full(int pulls, int eases, int toSnap)
	{
		Cast();
		// Weight 50 drives the tension rate traced in the cases above.
		Gm._StoreFishWeight = 50;
		Assert.NotNull(Catch.transform.parent);
		for (int i = 0; i < pulls; i++)
			Gm.LineBarHandler(0);
		for (int i = 0; i < eases; i++)
			Gm.LineBarHandler(1);
		int n = 0;
		// Counts pulls until the snap popup shows; the 2000 cap ends the loop if it never does.
		while (ScreenOf("PopUpSubScreen") == null && n < 2000)
		{
			Gm.LineBarHandler(0);
			n++;
		}
		// One step of slack either way for float accumulation over hundreds of steps.
		Assert.InRange(n, toSnap - 1, toSnap + 1);
		Assert.Equal("LineSnappedPopUp", ScreenOf("PopUpSubScreen"));
		Assert.Null(Catch.transform.parent);       // the fish is let go
	}

	[Fact]
	public void A_fish_not_worn_down_escapes_at_its_escape_time_after_the_bite_less_a_tenth_of_a_second_per_let_go()
	{
		List<string> seen = Watch();
		Do("tap GoFishing", "tap PondEnviroment", "tap ReelButton");
		// Waits in 0.02 second steps, up to six seconds, so the bite frame is caught closely.
		for (int i = 0; i < 300 && !Bars._lineBar.gameObject.activeSelf; i++)
			Do("wait 0.02");
		// The escape time is read from the generator for this catch after the bite.
		float escape = ObjectGenEditor._instance._fishEscapedTime;
		EventManager.PauseTrigger();                    // a pause the frame the bars show does not count
		Do("wait 1");
		EventManager.ResumeTrigger();
		for (int i = 0; i < 10; i++)
			Do("down 100 100", "up");                   // ten let-goes: a second less
		// The first wait ends before the expected escape and the second past it, bracketing it
		// within 0.6 seconds.
		Do(FormattableString.Invariant($"wait {escape - 1.75f}"));
		Assert.DoesNotContain("FishEscapedPopUp", seen);
		Do("wait 0.6");
		Assert.Contains("FishEscapedPopUp", seen);
		NewRoundCasts();
	}

	[Fact]
	public void The_best_weight_is_kept_per_fish_name()
	{
		Cast();
		FishHandler fish = Catch.GetComponent<FishHandler>();
		foreach ((float weight, float best) in new[] { (12f, 12f), (9f, 12f), (15f, 15f) })
		{
			// FishCaught takes the generator's min weight as this catch's weight, so each pass
			// sets the weight it is given.
			ObjectGenEditor._instance._objectMinWeight = weight;
			fish.FishCaught();
			// Passes 12, 9, 15 give bests of 12, 12, 15: a lighter catch keeps the earlier best.
			Assert.Equal(weight, fish._iFishwat);
			Assert.Equal(best, fish._iMaxWat);
		}
		// Nothing is written under the key made from the instance name with its "(Clone)" suffix.
		Assert.Equal(0, PlayerPrefs.GetFloat("Bluegill(Clone)"));
	}
}

// A test's eyes: the names of the screens shown, in order of their first showing.
public class ScreenWatch : MonoBehaviour
{
	/// <summary>
	/// Each name is added once, so IndexOf gives the order of first showing.
	/// </summary>
	public readonly List<string> Seen = new List<string>();

	/// <summary>
	/// Runs after each frame's updates, so a screen that opens and closes within a frame's Update
	/// is missed.
	/// </summary>
	void LateUpdate()
	{
		// Every screen manager on every object is scanned, so screens shown by popup and
		// sub-screen managers are recorded as well.
		foreach (GameObject go in Engine.Objects)
			foreach (ScreenManager manager in go.GetComponents<ScreenManager>())
				if (manager.mcurGUIItemsManager != null && !Seen.Contains(manager.mcurGUIItemsManager.name))
					Seen.Add(manager.mcurGUIItemsManager.name);
	}
}
