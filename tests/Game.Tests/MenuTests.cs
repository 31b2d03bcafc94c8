/*
 * Plays the game's menus through text commands sent to Do (taps by object name, key presses,
 * waits, pointer down, move and up) and checks the live scene afterwards: the current screen's
 * name, the texts and textures of named objects, and PlayerPrefs values. The first group of tests
 * walks each menu from the main menu; the second group checks the rules beneath, such as
 * transition timing, item states, coin sums and paging. The helpers look objects up by name on
 * every call, so an assertion sees the scene as the commands left it. Log captures the console so
 * that tests can check the platform lines that purchases and quitting write.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The menus, each played from the start on the player's
/// commands, then the rules they rest on: the screen manager, input off, purchases, the toolbox's
/// states, coins and unlock prices, the collection's keys and CPageView's paging.
/// </summary>
public class MenuTests : Session
{
	/// <summary>
	/// The order matches the expected price and lock arrays in the map test. Each name is also the
	/// prefix of its "Price", "Lock" and "Enviroment" objects.
	/// </summary>
	static readonly string[] sSpots = { "Pond", "River", "DeepSea", "Lake", "Sea", "Beach" };

	/// <summary>
	/// GameObject.Find returns only active objects, so null here means a popup, button or lock is
	/// closed or hidden, and the tests rely on that.
	/// </summary>
	static GameObject Live(string name) => GameObject.Find(name);
	/// <summary>
	/// Reads a GUIText first and falls back to a TextMesh, so one helper covers both kinds of
	/// label. An object that has neither component throws an exception and fails the test.
	/// </summary>
	static string Text(string name) => Live(name).GetComponent<GUIText>()?.text ?? Live(name).GetComponent<TextMesh>().text;
	/// <summary>
	/// The texture's name carries state here. Examples are "Locked" or "Unlocked" on a toolbox slot
	/// and "Dot1" or "Dot0" on a collection dot.
	/// </summary>
	static string Shows(string name) => Live(name).GetComponent<GUITexture>().texture.name;
	static int Pref(string key) => PlayerPrefs.GetInt(key);
	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a missing key, so a fresh session reads 0 coins, as the map
	/// test expects.
	/// </summary>
	static int Coins => Pref("TotalCoins");
	/// <summary>
	/// Paging is checked through the camera's world x: 15 units per trophy page and 5 per
	/// collection page.
	/// </summary>
	static float X(string name) => Live(name).transform.position.x;
	static StrengthBar Bars => GameManager.instance._strengthbar;

	// The log lines the commands caused.
	static string Log(params string[] commands)
	{
		// The old writer is kept and restored in finally even if Do throws. Otherwise every later
		// test would write into this StringWriter.
		TextWriter out0 = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try { Do(commands); }
		finally { Console.SetOut(out0); }
		// Returns everything written during the commands, not only the last line, so the callers
		// use Contains.
		return log.ToString();
	}

	// A press and a release on a button, one frame each, with no time after.
	static void Click(string name)
	{
		// Finds the button's centre in pixels: the viewport position times the screen size, plus
		// the pixelInset offset, plus half its size. For example, x 0.5 on an 800-pixel screen
		// with inset x -50 and width 100 gives 400 - 50 + 50 = 400. No wait follows the release,
		// so screen transitions are still running when Click returns.
		GUITexture t = Live(name).GetComponent<GUITexture>();
		Rect r = t.pixelInset;
		Vector3 p = t.transform.position;
		Do("down " + (int)(p.x * UnityEngine.Screen.width + r.x + r.width / 2) + " " + (int)(p.y * UnityEngine.Screen.height + r.y + r.height / 2), "up");
	}

	// ---- The menus

	[Fact]
	public void Main_menu_opens_its_screens_sets_the_sound_asks_to_remove_ads_and_quits_on_back()
	{
		// Each tuple holds the button, the screen it opens and that screen's back button. Trophies
		// and Collection go back through BackToHome, and the others through Back.
		foreach (var (button, screen, back) in new[] { ("Tutorial", "TutorialScreen", "Back"), ("Settings", "SettingScreen", "Back"),
			("Trophies", "TrophyScreen", "BackToHome"), ("Collection", "CollectionScreen", "BackToHome"), ("Aquarium", "AquariumUIScreen", "Back"),
			("GoFishing", "EnviromentSelectionScreen", "Back") })
		{
			Do("tap " + button);
			Assert.Equal(screen, Screen);
			Do("tap " + back);
			Assert.Equal("MainMenuScreen", Screen);
		}
		Do("tap soundoff");
		// VolumeValue is inverted: 1 means muted and 0 means sound on.
		Assert.Equal((0f, 1), (AudioListener.volume, Pref("VolumeValue")));
		Do("tap soundon");
		Assert.Equal((1f, 0), (AudioListener.volume, Pref("VolumeValue")));
		// With no purchase answer set, the tap only writes the request. RemoveAdd stays unset and
		// the button stays, unlike the paid case further down.
		Assert.Contains("Platform: InAppNonConsumable 1", Log("tap Removeadds"));
		Assert.False(PlayerPrefs.HasKey("RemoveAdd"));
		Assert.NotNull(Live("Removeadds"));
		Assert.Contains("Platform: ApplicationQuit", Log("key escape"));
		Assert.True(Engine.HasQuit);
	}

	[Fact]
	public void Settings_turn_sound_and_push_on_and_off_and_go_back()
	{
		Do("tap Settings", "tap soundoff");
		Assert.Equal((0f, 1), (AudioListener.volume, Pref("VolumeValue")));
		Do("tap soundon");
		Assert.Equal((1f, 0), (AudioListener.volume, Pref("VolumeValue")));
		// The push buttons change nothing these tests read, so the button sound is the evidence.
		// Stopping the source before each tap means isPlaying can only come from that tap.
		AudioSource sfx = SoundControll._instances._currentSoundAudioSource;
		foreach (string push in new[] { "PushOn", "PushOff" })
		{
			sfx.Stop();
			Do("tap " + push);
			Assert.True(sfx.isPlaying, push + " answers with the button sound");
			Assert.Equal("SettingScreen", Screen);
		}
		Do("tap Back");
		Assert.Equal("MainMenuScreen", Screen);
	}

	[Theory]
	[InlineData("Tutorial", "TutorialScreen")]
	[InlineData("Aquarium", "AquariumUIScreen")]
	public void Tutorial_and_aquarium_go_back_by_button_and_back_key(string button, string screen)
	{
		// Each back route is checked from a fresh entry into the screen.
		foreach (string back in new[] { "tap Back", "key escape" })
		{
			Do("tap " + button);
			Assert.Equal(screen, Screen);
			Do(back);
			Assert.Equal("MainMenuScreen", Screen);
		}
	}

	[Fact]
	public void Map_shows_prices_unlocks_a_spot_for_coins_and_starts_a_round()
	{
		Do("tap GoFishing");
		Assert.Equal("EnviromentSelectionScreen", Screen);
		Assert.Equal("0", Text("Coins"));
		// Pond and River show no price and no lock, so they start open. The other four show their
		// unlock prices.
		Assert.Equal(new[] { "", "", "250Coins", "100Coins", "150Coins", "200Coins" }, sSpots.Select(s => Text(s + "Price")));
		Assert.Equal(new[] { false, false, true, true, true, true }, sSpots.Select(s => Live(s + "Lock") != null));
		// Lake costs 100 and the player has 0 coins, so the coin popup opens instead of the
		// confirmation.
		Do("tap LakeEnviroment");			// too few coins: the coin popup
		Assert.NotNull(Live("CoinsButtonYes"));
		Do("tap CoinsButtonNo");
		Assert.Null(Live("CoinsButtonYes"));
		Do("tap LakeEnviroment", "tap CoinsButtonYes");	// a rewarded video
		Assert.Equal((100, "100"), (Coins, Text("Coins")));
		Assert.Null(Live("CoinsButtonYes"));
		// The player now has 100 coins, which covers Lake's price of 100.
		Do("tap LakeEnviroment");			// enough coins: the confirmation
		Assert.NotNull(Live("Yes"));
		Do("tap Close");
		// Close cancels without spending, and Lake's unlock key Envirement4 stays 0.
		Assert.Equal((null, 100, 0), (Live("Yes"), Coins, Pref("Envirement4")));
		Do("tap LakeEnviroment", "tap Yes");
		// 100 - 100 leaves 0 coins, Lake's price label is cleared and its lock is removed.
		Assert.Equal((0, 1, "", "0"), (Coins, Pref("Envirement4"), Text("LakePrice"), Text("Coins")));
		Assert.Null(Live("LakeLock"));
		Do("tap Back");
		Assert.Equal("MainMenuScreen", Screen);
		Do("tap GoFishing", "tap PondEnviroment");
		Assert.Equal("GamePlayScreen", Screen);
		Assert.NotNull(Live("Pond"));
		Assert.Null(Live("River"));
		// Pond plays Music1; the Sea round in a later test plays Music3.
		Assert.Equal("Music1", SoundControll._instances._bgAudioSource.clip.name);
	}

	[Fact]
	public void Map_coin_popup_opens_the_coin_store_that_goes_back_to_the_map()
	{
		Do("tap GoFishing", "tap DeepSeaEnviroment", "tap GetCoinsButton");
		// The coin popup's store path uses the _Mac screens, and going back lands on the _Mac map
		// with coins and prices unchanged.
		Assert.Equal("CoinStoreScreen_Mac", Screen);
		Do("tap BackButton");
		Assert.Equal(("EnviromentSelectionScreen_Mac", "0", "250Coins"), (Screen, Text("Coins"), Text("DeepSeaPrice")));
		Do("tap Back");
		Assert.Equal("MainMenuScreen", Screen);
	}

	[Fact]
	public void Pause_freezes_the_fight_and_leads_back_home_or_to_the_map()
	{
		// Gets a fish on the line before pausing, so the line bar has a value to freeze.
		Do("tap GoFishing", "tap PondEnviroment", "tap ReelButton", "wait 4", "reel 3", "tap Pause");
		Assert.Equal("PauseScreen", Screen);
		float line = Bars._lineTarget.localScale.x;
		Do("wait 30");						// longer than any fish's escape time
		Assert.True(line > 0 && Bars._lineBar.gameObject.activeInHierarchy, "the fight is on");
		// After 30 s of pause the line value is unchanged and no popup appears under
		// PopUpSubScreen.
		Assert.Equal(line, Bars._lineTarget.localScale.x);
		Assert.Null(ScreenOf("PopUpSubScreen"));
		Do("tap Resume");
		Assert.Equal("GamePlayScreen", Screen);
		Assert.True(Bars._lineTarget.localScale.x < line, "the line eases again");
		// The back key on the pause screen resumes the round rather than leaving it.
		Do("tap Pause", "key escape");
		Assert.Equal("GamePlayScreen", Screen);
		Do("tap Pause", "tap Map");
		Assert.Equal("EnviromentSelectionScreen", Screen);
		// Leaving for the map removes the round's Pond object.
		Assert.Null(Live("Pond"));
		Do("tap Back");
		Assert.Equal("MainMenuScreen", Screen);
		Do("tap GoFishing", "tap PondEnviroment", "tap Quest");
		Assert.Equal("QuestScreen", Screen);
		Do("tap Resume");
		Assert.Equal("GamePlayScreen", Screen);
		Do("tap Pause", "tap MainMenu");
		Assert.Equal("MainMenuScreen", Screen);
		Assert.Null(Live("Pond"));
	}

	[Fact]
	public void Toolbox_shows_the_tabs_buys_and_selects_gear_and_resumes()
	{
		Do("tap GoFishing", "tap PondEnviroment", "tap ToolBox");
		Assert.Equal("ToolBoxScreen", Screen);
		foreach (var (tab, second) in new[] { ("RodButton", "Glass Rod"), ("BaitButton", "Maggot"), ("ReelButton", "Spin Reel") })
		{
			Do("tap " + tab);
			// In every tab, slot 1 is the selected starter and slot 2 is locked at 10 coins.
			Assert.Equal(second, Text("Obj2Name"));
			Assert.Equal(("Selected", "10 Coins"), (Text("Obj1Price"), Text("Obj2Price")));
			Assert.Equal(("Unlocked", "Locked"), (Shows("Obj1Lock"), Shows("Obj2Lock")));
		}
		// Each AddCoins tap gives 5 coins, so four taps give 20.
		Do("tap AddCoins", "tap AddCoins", "tap AddCoins", "tap AddCoins");
		Assert.Equal((20, "20"), (Coins, Text("Coins")));
		// The reel tab is still open from the loop. The taps buy and select reel slot 2, and then
		// buy rod slot 2, which takes 20 - 10 - 10 = 0 coins.
		Do("tap Obj2ToolBoxButton", "tap Obj2ToolBoxButton", "tap RodButton", "tap Obj2ToolBoxButton");
		Assert.Equal(("Select", "Unlocked", 0), (Text("Obj2Price"), Shows("Obj2Lock"), Coins));
		Do("tap Obj2ToolBoxButton");
		Assert.Equal(("Select", "Selected"), (Text("Obj1Price"), Text("Obj2Price")));
		Do("tap Obj3ToolBoxButton");
		// With 0 coins, the rod in slot 3 opens the out-of-coins popup.
		Assert.Equal("OutofCoinsScreen", ScreenOf("PopupScreenManager"));
		// The wait lets the popup settle before its buttons are tapped.
		Do("wait 1", "tap CloseButton", "tap CoinShopButton");
		Assert.Equal("CoinStoreScreen", Screen);
		// The first back returns to the toolbox and the second to the round.
		Do("tap BackButton", "tap BackButton");
		Assert.Equal("GamePlayScreen", Screen);
		// Rod1 and Reel1 are the gear chosen in slot 2 of each tab.
		Assert.Equal("Rod1", GameManager.instance._Stick.GetComponent<Renderer>().material.mainTexture.name);
		Assert.Equal("Reel1", GameManager.instance._reel.GetComponent<Renderer>().material.mainTexture.name);
		Do("tap ToolBox", "key escape");
		Assert.Equal("GamePlayScreen", Screen);
	}

	[Fact]
	public void Coin_store_shows_prices_asks_unpaid_purchases_and_goes_back_to_the_toolbox()
	{
		Do("tap GoFishing", "tap PondEnviroment", "tap ToolBox", "tap CoinShopButton");
		Assert.Equal("CoinStoreScreen", Screen);
		Assert.Equal(new[] { "$0.99", "$1.99", "$2.99", "$3.99", "$9.99" }, Enumerable.Range(1, 5).Select(i => Text("Shop" + i + "Price")));
		for (int i = 1; i <= 5; i++)
		{
			// With no purchase answer set, each pack only writes a request that carries its index,
			// so no coins arrive.
			Assert.Contains("Platform: InAppConsumable " + i, Log("tap Shop" + i));
		}
		Assert.Equal((0, false), (Coins, PlayerPrefs.HasKey("RemoveAdd")));
		Assert.NotNull(Live("RemoveAdsNote"));
		// Every back route out of this coin store returns to the toolbox.
		foreach (string back in new[] { "tap BackButton", "tap BackButton1", "key escape" })
		{
			Do("tap CoinShopButton");
			Assert.Equal("CoinStoreScreen", Screen);
			Do(back);
			Assert.Equal("ToolBoxScreen", Screen);
		}
	}

	[Fact]
	public void Trophies_show_each_fish_count_and_page_the_camera()
	{
		for (int i = 0; i < 25; i++)
		{
			// Setting FishName0 to FishName24 to 1 through 25 lets each label prove that it reads
			// its own key.
			PlayerPrefs.SetInt("FishName" + i, i + 1);
		}
		Do("tap Trophies");
		Assert.Equal("TrophyScreen", Screen);
		Assert.Equal(Enumerable.Range(1, 25).Select(n => n.ToString()), Enumerable.Range(0, 25).Select(i => Text("FishName" + i)));
		// The first page has no left button.
		Assert.Null(Live("LeftButton"));
		Do("tap RightButton", "tap RightButton");
		Assert.Equal(30f, X("TrophyCamera(Clone)"));
		Do("tap LeftButton");
		Assert.Equal(15f, X("TrophyCamera(Clone)"));
		while (Live("RightButton") != null) Do("tap RightButton");
		// The last page sits 24 pages from the start, at 24 * 15 = 360.
		Assert.Equal(360f, X("TrophyCamera(Clone)"));
		while (Live("LeftButton") != null) Do("tap LeftButton");
		Assert.Equal(0f, X("TrophyCamera(Clone)"));
		Do("tap BackToHome");
		Assert.Equal("MainMenuScreen", Screen);
		Do("tap Trophies", "key escape");
		Assert.Equal("MainMenuScreen", Screen);
	}

	[Fact]
	public void Collection_shows_counts_pages_with_dots_and_collects_each_spot()
	{
		// The stored key names do not all end in Count, for example LPaintingObject and
		// DSPirateHat, so they are listed as stored rather than built from the shown names.
		string[] things = { "PBootCount", "PFingerRingCount", "PTreasureBoxCount", "PNecklaceCount", "LTreasureBoxCount", "LJugCount",
			"LWineBottleCount", "LPaintingObject", "RPistolObjectCount", "RSodaBottleCount", "RTyreCount", "RTreasureBoxCount",
			"BLogCount", "BPistolObjectCount", "BSwordCount", "BTreasureBoxCount", "SLifebeltCount", "SHelmetCount",
			"SShipwheelCount", "STreasureBoxCount", "DSCannonCount", "DSCannonballCount", "DSDiverCount", "DSPirateHat" };
		string[] shown = { "PBoot", "PFingerRing", "PTreasureBox", "PNecklace", "LTreasureBox", "LJug", "LWineBottle", "LPainting",
			"RPistol", "RSodaBottle", "RTyre", "RTreasureBox", "BLog", "BPistol", "BSword", "BTreasureBox",
			"SLifebelt", "SHelmet", "SShipwheel", "STreasureBox", "DSCannon", "DSCannonball", "DSDiver", "DSPirateHat" };
		for (int i = 0; i < 24; i++)
		{
			// Each key gets its own value i + 1 so that a label pointing at the wrong key would
			// show.
			PlayerPrefs.SetInt(things[i], i + 1);
		}
		Do("tap Collection");
		Assert.Equal("CollectionScreen", Screen);
		Assert.Equal(Enumerable.Range(1, 24).Select(n => n.ToString()), shown.Select(Text));
		string[] pages = { "Pond", "Lake", "River", "Beach", "Sea", "DeepSea" };
		// Collecting a page sets its key to 2 and hides its Collect button. The key names,
		// including BeachdCollection, are used as stored.
		string[] keys = { "PondCollection", "LakeCollection", "RiverCollection", "BeachdCollection", "SeaCollection", "DeepCollection" };
		for (int page = 0; page < 6; page++)
		{
			// Pages run Pond, Lake, River, Beach, Sea, DeepSea at 5 units apart, and only the
			// current page's dot shows Dot1.
			Assert.Equal(5f * page, X("CollectionCam2(Clone)"), 1);
			Assert.Equal(Enumerable.Range(0, 6).Select(i => i == page ? "Dot1" : "Dot0"), Enumerable.Range(1, 6).Select(i => Shows("Dot" + i)));
			Do("tap " + pages[page] + "Collect");
			Assert.Equal(2, Pref(keys[page]));
			Assert.Null(Live(pages[page] + "Collect"));
			// The wait lets the camera ease onto the next page before the next check.
			Do("key right", "wait 1");
		}
		Do("tap BackToHome");
		Assert.Equal("MainMenuScreen", Screen);
		Do("tap Collection", "key escape");
		Assert.Equal("MainMenuScreen", Screen);
	}

	// ---- The rules they rest on

	[Fact]
	public void Screen_manager_swaps_in_one_clone_after_the_exit_and_back_key_waits_for_a_settled_screen()
	{
		// Click leaves no frame for the exit, so the main menu is still the screen, in its Exiting
		// state.
		Click("Settings");
		Assert.Equal(("MainMenuScreen", eGUI_ITEMS_MANAGER_STATE.Exiting), (Screen, GameObject.Find("ScreenManager").GetComponent<ScreenManager>().mcurGUIItemsManager.State));
		Do("key escape");					// the menu is leaving: no quit
		Assert.False(Engine.HasQuit);
		// The back key was ignored during the exit, and the settings screen has arrived since.
		Assert.Equal("SettingScreen", Screen);
		GUIItemsManager[] screens = Live("ScreenManager").GetComponentsInChildren<GUIItemsManager>();
		// Only one screen remains under the manager, so the main menu was removed before the
		// settings clone was added.
		Assert.Equal("SettingScreen", Assert.Single(screens).name);
		Do("tap Back", "key escape");
		Assert.True(Engine.HasQuit);
	}

	[Fact]
	public void Toolbox_buys_for_10_selects_one_per_kind_and_stops_at_too_few_coins_with_input_off()
	{
		// With 25 coins, a bait buy leaves 15 and a rod buy leaves 5. Neither a second bait nor a
		// reel is then affordable.
		PlayerPrefs.SetInt("TotalCoins", 25);
		Do("tap GoFishing", "tap PondEnviroment", "tap ToolBox", "tap BaitButton", "tap Obj2ToolBoxButton");
		// Item states read 0 for not bought, 1 for bought and 2 for selected. Buying leaves the
		// starter, state 0's slot, selected.
		Assert.Equal((15, 1, 2), (Coins, Pref("BaitObjectState1"), Pref("BaitObjectState0")));
		Do("tap Obj2ToolBoxButton", "tap Obj2ToolBoxButton");
		// Selecting slot 2 demotes the starter to 1, so only one bait is selected at a time.
		Assert.Equal((15, 2, 1), (Coins, Pref("BaitObjectState1"), Pref("BaitObjectState0")));
		Do("tap RodButton");
		Assert.Equal("Selected", Text("Obj1Price"));
		Do("tap Obj3ToolBoxButton", "tap Obj3ToolBoxButton");
		// The rod states are separate from the bait states: selecting a rod leaves bait slot 2 at
		// 2.
		Assert.Equal((5, 2, 1, 2), (Coins, Pref("RodObjectState2"), Pref("RodObjectState0"), Pref("BaitObjectState1")));
		Do("tap BaitButton", "tap Obj3ToolBoxButton");		// too few coins for a bait: nothing
		Assert.Equal((5, 0, null), (Coins, Pref("BaitObjectState2"), ScreenOf("PopupScreenManager")));
		Do("tap ReelButton", "tap Obj2ToolBoxButton");		// too few for a reel: the popup, the toolbox's input off
		Assert.Equal((5, 0, "OutofCoinsScreen"), (Coins, Pref("ReelObjectState1"), ScreenOf("PopupScreenManager")));
		// AddCoins is ignored while the popup is up, so the coins stay at 5.
		Do("wait 1", "tap AddCoins");
		Assert.Equal(5, Coins);
		Do("key escape");					// the popup takes the back key, not the toolbox
		Assert.Equal((null, "ToolBoxScreen"), (ScreenOf("PopupScreenManager"), Screen));
		// AddCoins now works (10 coins), the reel in slot 2 is bought (0 coins), the one in slot 3
		// raises the popup, and FreeCashButton gives 100 coins and closes it.
		Do("tap AddCoins", "tap Obj2ToolBoxButton", "tap Obj3ToolBoxButton", "wait 1", "tap FreeCashButton");
		Assert.Equal((100, 1, null), (Coins, Pref("ReelObjectState1"), ScreenOf("PopupScreenManager")));
		Do("tap Obj3ToolBoxButton");
		// The reel in slot 3 costs 10, so 100 becomes 90.
		Assert.Equal((90, 1), (Coins, Pref("ReelObjectState2")));
	}

	[Fact]
	public void Purchases_paid_by_the_test_remove_the_ads_and_add_each_coin_pack()
	{
		// An answer of true makes the next purchase complete: RemoveAdd is set and the button
		// disappears.
		ExternalInterfaceHandler.Instance.SetNextPurchaseAnswer(true);
		Do("tap Removeadds");
		Assert.Equal(1, Pref("RemoveAdd"));
		Assert.Null(Live("Removeadds"));
		// The flag is reset so that the coin packs can be seen setting it again.
		PlayerPrefs.SetInt("RemoveAdd", 0);
		Do("tap GoFishing", "tap PondEnviroment", "tap ToolBox", "tap CoinShopButton");
		int total = 0;
		// Each pack adds its own amount: 100, 300, 500, 1000 and 5000, a running total of 6900.
		foreach (var (shop, pack) in new[] { (1, 100), (2, 300), (3, 500), (4, 1000), (5, 5000) })
		{
			ExternalInterfaceHandler.Instance.SetNextPurchaseAnswer(true);
			Do("tap Shop" + shop);
			total += pack;
			Assert.Equal((total, total.ToString()), (Coins, Text("Coins")));
		}
		// Buying coin packs sets RemoveAdd back to 1 and hides the note.
		Assert.Equal(1, Pref("RemoveAdd"));
		Assert.Null(Live("RemoveAdsNote"));
	}

	[Fact]
	public void Map_unlocks_each_spot_for_its_own_price_and_back_key_closes_popups_first()
	{
		PlayerPrefs.SetInt("TotalCoins", 699);		// one short of all four
		Do("tap GoFishing");
		int coins = 699;
		// 699 - 250 - 100 - 150 leaves 199, one coin short of Beach's price of 200.
		foreach (var (spot, key, price) in new[] { ("DeepSea", 3, 250), ("Lake", 4, 100), ("Sea", 5, 150) })
		{
			Do("tap " + spot + "Enviroment", "tap Yes");
			coins -= price;
			Assert.Equal((coins, coins.ToString(), 1, ""), (Coins, Text("Coins"), Pref("Envirement" + key), Text(spot + "Price")));
			Assert.Null(Live(spot + "Lock"));
		}
		Do("tap BeachEnviroment");				// 199 for 200
		Assert.NotNull(Live("CoinsButtonYes"));
		Do("key escape");
		// The back key closes only the coin popup. The map stays open and nothing is spent.
		Assert.Equal(("EnviromentSelectionScreen", null, 199, 0), (Screen, Live("CoinsButtonYes"), Coins, Pref("Envirement6")));
		Do("tap SeaEnviroment");				// unlocked now: a round at sea
		Assert.Equal(("GamePlayScreen", "Music3"), (Screen, SoundControll._instances._bgAudioSource.clip.name));
		Assert.NotNull(Live("Sea"));
		Do("tap Pause", "tap Map");
		Assert.Null(Live("Sea"));
		PlayerPrefs.SetInt("TotalCoins", 200);
		Do("tap BeachEnviroment");
		Assert.NotNull(Live("Yes"));
		Do("key escape");
		// The back key also closes the confirmation without spending, and a second press leaves
		// the map.
		Assert.Equal(("EnviromentSelectionScreen", null, 200), (Screen, Live("Yes"), Coins));
		Do("key escape");
		Assert.Equal("MainMenuScreen", Screen);
	}

	[Fact]
	public void Collection_pages_by_drag_snap_back_on_a_short_one_and_stop_at_both_ends()
	{
		// Paging left from the first page stays at 0.
		Do("tap Collection", "key left", "wait 1");
		Assert.Equal(0f, X("CollectionCam2(Clone)"), 1);
		// A 200-pixel drag to the left turns one page forward.
		Do("down 600 400", "move 500 400", "move 400 400", "up", "wait 2");
		Assert.Equal(5f, X("CollectionCam2(Clone)"), 1);
		Do("down 600 400", "up", "wait 2");	// a tap after the flick: no page turn
		Assert.Equal(5f, X("CollectionCam2(Clone)"), 1);
		Do("down 600 400", "move 601 400", "up", "wait 2");	// a pixel: no page turn
		Assert.Equal(5f, X("CollectionCam2(Clone)"), 1);
		// A drag to the right turns back to the first page.
		Do("down 400 400", "move 500 400", "move 600 400", "up", "wait 2");
		Assert.Equal(0f, X("CollectionCam2(Clone)"), 1);
		// Six presses from the first page stop on the last page at 25, and its dot is lit.
		Do("key right", "key right", "key right", "key right", "key right", "key right", "wait 2");
		Assert.Equal(25f, X("CollectionCam2(Clone)"), 1);
		Assert.Equal("Dot1", Shows("Dot6"));
	}
}
