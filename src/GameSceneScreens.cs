/*
 * BuildScreens runs after BuildRound, because it writes the main and popup screen managers into
 * mGameManager, which BuildRound sets. Every main screen is made by NewScreen: it puts a prefab
 * under the inactive prefab root and adds it to a list, and that list becomes the main
 * ScreenManager's _screens, starting at "LoadingScreen". Buttons and TextManager place their items
 * from pairs of viewport coordinates, one pair per comma-separated name. The popup managers get
 * their own prefab screens from Popup and no first screen.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The start's screens: the scene singletons that are not the round's, the main screen manager
/// with the screen prefabs it loads, and the two popup screen managers. Places are in viewport
/// units. Screens that can show at once keep their buttons apart, and the corner down right
/// (x over 0.78, y under 0.32) is left to the reel sub screen.
/// The 3D pages sit far from the round: the collection at y 1000, the trophies at y 2000, the
/// caught fish's camera at y 3000 and the coins at y 4000.
/// </summary>
public static partial class GameScene
{
	static void BuildScreens()
	{
		// The scene's singletons.
		Make("EventManager").AddComponent<EventManager>();
		GameObject sound = Make("SoundControll");
		SoundControll soundControll = sound.AddComponent<SoundControll>();
		soundControll._SoundClip = Clips("Sfx", 4);		// button, splash, coin, game over
		soundControll._BgMusicClip = Clips("Music", 7);	// menu, then the spots' currentSoundValue
		soundControll._wheel = new AudioClip { name = "Wheel" };
		// The music and wheel sources loop. The effects source does not loop and starts with no
		// clip.
		soundControll._bgAudioSource = Source(sound, "Music", null, true);
		soundControll._currentSoundAudioSource = Source(sound, "Sfx", null, false);
		soundControll._wheelAudioSource = Source(sound, "Wheel", soundControll._wheel, true);

		GameObject coins = Make("CoinsManager");
		CoinsManager coinsManager = coins.AddComponent<CoinsManager>();
		coinsManager.mdelay = 0.05f;
		// The coins camera waits far up at y 4000 and starts hidden; its count label is its child,
		// so the label hides and shows with it.
		Camera coinsCamera = NewCamera(coins, "CoinsCamera", new Vector3(0, 4000, -10));
		coinsCamera.gameObject.SetActive(false);
		coinsManager._camrea = coinsCamera.transform;
		coinsManager._coinstext = Label(coinsCamera.gameObject, "CoinsCount", 0.88f, 0.8f);
		GameObject coin = Prefab("Coin");
		// The coin starts at (-3, -3) from the camera's column and flies to (4, 3), both at z 0,
		// ten units in front of the camera at z -10.
		coin.transform.position = new Vector3(-3, 3997, 0);
		MoveCoins moveCoins = coin.AddComponent<MoveCoins>();
		moveCoins._targetPoint = new Vector3(4, 4003, 0);
		moveCoins._speed = 20;
		coinsManager._coins = coin;

		Make("ScoreManager").AddComponent<ScoreManager>();
		// The background that ActiveEnv holds is a bare object with no components.
		Make("ActiveEnv").AddComponent<ActiveEnv>()._env = Make("MenuBackground").transform;
		Make("CommonClass").AddComponent<CommonClass>();
		Make("GUIManager").AddComponent<GUIManager>();
		Make("InputManager").AddComponent<InputManager>();
		Make("InputHandler").AddComponent<InputHandler>();
		Camera mainCamera = NewCamera(null, "Main Camera", new Vector3(0, 0, -10));
		// The "MainCamera" tag is what Unity's Camera.main looks up.
		mainCamera.gameObject.tag = "MainCamera";
		mainCamera.gameObject.AddComponent<AudioListener>();

		// The screens of the main screen manager.
		List<GameObject> screens = new List<GameObject>();
		// The loading screen holds only this label; it is the first screen of the main manager
		// built below.
		Label(NewScreen<LoadingScreenUIManager>("LoadingScreen", screens).gameObject, "Loading", 0.5f, 0.5f, "Loading...");

		MainMenuScreenGuiItemManager menu = NewScreen<MainMenuScreenGuiItemManager>("MainMenuScreen", screens);
		// Nine names take eighteen coordinates, in rows at y 0.75, 0.6 and 0.45; buttons[3] is
		// "Removeadds", kept below as _removeAddButton.
		GUIItemButton[] buttons = Buttons(menu, "Tutorial,GoFishing,Settings,Removeadds,Trophies,Collection,Aquarium,soundon,soundoff",
			0.15f, 0.75f, 0.35f, 0.75f, 0.55f, 0.75f, 0.75f, 0.75f, 0.15f, 0.6f, 0.35f, 0.6f, 0.55f, 0.6f, 0.15f, 0.45f, 0.35f, 0.45f);
		menu._removeAddButton = buttons[3].gameObject;

		TutorialManager tutorial = NewScreen<TutorialManager>("TutorialScreen", screens);
		Buttons(tutorial, "Back", 0.1f, 0.9f);
		tutorial._TapToThow = Image(tutorial.gameObject, "TapToThrow", 0.5f, 0.5f, 300, 200);
		Buttons(NewScreen<AquariumScreen>("AquariumUIScreen", screens), "Back", 0.1f, 0.9f);
		Buttons(NewScreen<SettingScreenGuiItemManager>("SettingScreen", screens), "Back,soundon,soundoff,PushOn,PushOff",
			0.1f, 0.9f, 0.3f, 0.65f, 0.5f, 0.65f, 0.3f, 0.5f, 0.5f, 0.5f);

		// The map, as the menu and the pause screen open it and as the coin store goes back to it.
		// Its spots in the order of their keys Envirement1-6 and costs; 3-6 have locks.
		string[] spots = { "Pond", "River", "DeepSea", "Lake", "Sea", "Beach" };
		// Two map screens are built with the same content; only their names differ.
		foreach (string name in new string[] { "EnviromentSelectionScreen", "EnviromentSelectionScreen_Mac" })
		{
			EnviromentSelectionGuiItemManager map = NewScreen<EnviromentSelectionGuiItemManager>(name, screens);
			GameObject mapScreen = map.gameObject;
			map._EnviromentGuitext = new GUIText[6];
			map._EnvironmentLockImgs = new GUITexture[4];
			for (int i = 0; i < 6; i++)
			{
				// There are three spots per row. For example, i = 4 (Sea) gives x = 0.35 and y =
				// 0.5, with its price label 0.06 below at 0.44.
				float x = 0.15f + 0.2f * (i % 3), y = i < 3 ? 0.7f : 0.5f;
				Button(mapScreen, spots[i] + "Enviroment", x, y);
				map._EnviromentGuitext[i] = Label(mapScreen, spots[i] + "Price", x, y - 0.06f);
				// Only spots 2 to 5 get a lock, stored at i - 2, so _EnvironmentLockImgs runs
				// DeepSea, Lake, Sea, Beach from index 0 to 3.
				if (i >= 2)
				{
					map._EnvironmentLockImgs[i - 2] = Image(mapScreen, spots[i] + "Lock", x + 0.05f, y + 0.03f, 24, 24);
				}
			}
			map._BackButton = Button(mapScreen, "Back", 0.1f, 0.9f);
			map._BackNormalTexture = Blank("BackNormal");
			map._BackPressedTexture = Blank("BackPressed");
			map._CoinsText = Label(mapScreen, "Coins", 0.85f, 0.9f);
			// Five buttons: the first three (CoinsButtonNo, CoinsButtonYes, GetCoinsButton) form
			// the coins popup, and Yes and Close join the unlock question.
			buttons = Buttons(map, "CoinsButtonNo,CoinsButtonYes,GetCoinsButton,Yes,Close",
				0.3f, 0.2f, 0.5f, 0.2f, 0.7f, 0.2f, 0.35f, 0.32f, 0.55f, 0.32f);
			map._coinsPurcahsePopUp = new GUITexture[3];
			for (int i = 0; i < 3; i++)
			{
				map._coinsPurcahsePopUp[i] = buttons[i].GetComponent<GUITexture>();
			}
			map._PurchaseScreen = new GameObject[] { Label(mapScreen, "UnlockSpot", 0.45f, 0.4f, "Unlock this spot?").gameObject,
				buttons[3].gameObject, buttons[4].gameObject };
			// These start inactive in the prefab, so every clone of the map begins with the unlock
			// question hidden.
			foreach (GameObject item in map._PurchaseScreen)
			{
				item.SetActive(false);
			}
		}

		// The round's screen; the reel sub screen shows beside it.
		GamePlayScreenGuiItemManager play = NewScreen<GamePlayScreenGuiItemManager>("GamePlayScreen", screens);
		// The pause button sits apart at x 0.92 and is left out of _Buttons.
		buttons = Buttons(play, "Home,HangerControler,ToolBox,Quest,Pause", 0.08f, 0.92f, 0.24f, 0.92f, 0.4f, 0.92f, 0.56f, 0.92f, 0.92f, 0.92f);
		// Hidden while a cast is out: the way out of a fight is the pause screen's.
		play._Buttons = new GameObject[] { buttons[0].gameObject, buttons[1].gameObject, buttons[2].gameObject, buttons[3].gameObject };
		play._pausebu = buttons[4].transform;
		play._disablebutton = Blank("PauseDisabled");
		// Only the pause button gets a disabled texture here, the same one kept as _disablebutton.
		buttons[4]._texDisabledState = play._disablebutton;
		TextManager(play, GuiTextManager._ScreenType.GamePlay, "LineDistance", 0.5f, 0.82f);

		Buttons(NewScreen<PauseScreenGuiItemManager>("PauseScreen", screens), "Resume,MainMenu,Map", 0.5f, 0.6f, 0.5f, 0.5f, 0.5f, 0.4f);
		// The quest screen reuses the pause screen's manager, with Resume as its only button.
		PauseScreenGuiItemManager quest = NewScreen<PauseScreenGuiItemManager>("QuestScreen", screens);
		Buttons(quest, "Resume", 0.5f, 0.4f);
		Label(quest.gameObject, "Title", 0.5f, 0.7f, "Quests");

		// The toolbox: three tabs over six items, each with image, lock, name and price.
		ToolBoxGuiItemManager tools = NewScreen<ToolBoxGuiItemManager>("ToolBoxScreen", screens);
		GameObject toolScreen = tools.gameObject;
		// Eight buttons; the first three are the bait, rod and reel tabs, kept by index below.
		buttons = Buttons(tools, "BaitButton,RodButton,ReelButton,BackButton,CoinShopButton,AddCoins,CoinsButtonYes,CoinsButtonNo",
			0.3f, 0.85f, 0.45f, 0.85f, 0.6f, 0.85f, 0.08f, 0.92f, 0.9f, 0.92f, 0.9f, 0.8f, 0.9f, 0.6f, 0.9f, 0.5f);
		tools._BaitButton = buttons[0];
		tools._RodButton = buttons[1];
		tools._ReelButton = buttons[2];
		// The six tab textures go in pairs by index: even is normal, odd is selected, for bait,
		// rod and reel in turn.
		Texture2D[] tabs = Blanks("Tab", 6);
		tools._BaitButtonNormalTexture = tabs[0];
		tools._BaitButtonSelectedTexture = tabs[1];
		tools._RodButtonNormalTexture = tabs[2];
		tools._RodButtonSelectedTexture = tabs[3];
		tools._ReelButtonNormalTexture = tabs[4];
		tools._ReelButtonSelectedTexture = tabs[5];
		tools._BaitTextures = Blanks("Bait", 6);
		tools._RodTextures = Blanks("Rod", 6);
		tools._ReelTextures = Blanks("Reel", 6);
		tools._LockNormalTexture = Blank("Locked");
		tools._LockUnlockTexture = Blank("Unlocked");
		tools._BaitNameArray = new string[] { "Worm", "Maggot", "Shrimp", "Minnow", "Squid", "Lure" };
		tools._RodNameArray = new string[] { "Bamboo Rod", "Glass Rod", "Fibre Rod", "Carbon Rod", "Steel Rod", "Pro Rod" };
		tools._ReelNameArray = new string[] { "Basic Reel", "Spin Reel", "Bait Reel", "Fly Reel", "Sea Reel", "Pro Reel" };
		tools._GuiImageToolBox = new GUITexture[6];
		tools._Locks = new GUITexture[6];
		tools._ObjectName = new GUIText[6];
		tools._PurchaseButton = new GameObject[6];
		tools._PurchaseButtonCoinText = new GUIText[6];
		for (int i = 0; i < 6; i++)
		{
			string item = "Obj" + (i + 1);
			// The item grid follows the map's layout with rows at y 0.68 and 0.38. For example, i
			// = 5 gives x = 0.55 and y = 0.38, so its name is at 0.31 and its button and price at
			// 0.24.
			float x = 0.15f + 0.2f * (i % 3), y = i < 3 ? 0.68f : 0.38f;
			tools._GuiImageToolBox[i] = Image(toolScreen, item + "Image", x, y, 80, 60);
			tools._Locks[i] = Image(toolScreen, item + "Lock", x + 0.06f, y + 0.04f, 24, 24);
			tools._ObjectName[i] = Label(toolScreen, item + "Name", x, y - 0.07f);
			tools._PurchaseButton[i] = Button(toolScreen, item + "ToolBoxButton", x, y - 0.14f).gameObject;
			// The price label sits at the same spot as its purchase button, so it reads on the
			// button.
			tools._PurchaseButtonCoinText[i] = Label(toolScreen, item + "Price", x, y - 0.14f);
		}
		TextManager(tools, GuiTextManager._ScreenType.ToolBox, "Coins", 0.75f, 0.92f);

		// The coin store, as the toolbox opens it and as the map and the coin popups open it.
		int[] packs = { 100, 300, 500, 1000, 5000 };
		// Two coin stores are built alike, differing only in name.
		foreach (string name in new string[] { "CoinStoreScreen", "CoinStoreScreen_Mac" })
		{
			ShopScreenGUIItemManager shop = NewScreen<ShopScreenGUIItemManager>(name, screens);
			Buttons(shop, "BackButton,BackButton1", 0.08f, 0.92f, 0.24f, 0.92f);
			shop._MoneyValuse = new GUIText[5];
			shop._ValueTexts = new GUIText[5];
			for (int i = 0; i < 5; i++)
			{
				// Five packs run from x 0.07 to 0.59 in steps of 0.13. Each pack's coin count is
				// 0.08 above its button and its price 0.08 below; the price starts empty.
				float x = 0.07f + 0.13f * i;
				Button(shop.gameObject, "Shop" + (i + 1), x, 0.6f);
				shop._ValueTexts[i] = Label(shop.gameObject, "Shop" + (i + 1) + "Coins", x, 0.68f, packs[i] + " Coins");
				shop._MoneyValuse[i] = Label(shop.gameObject, "Shop" + (i + 1) + "Price", x, 0.52f);
			}
			shop._coins = Label(shop.gameObject, "Coins", 0.85f, 0.92f);
			shop._text = Label(shop.gameObject, "RemoveAdsNote", 0.5f, 0.4f, "Any purchase removes the ads").transform;
		}

		// The catch: the fish's result, or the object's.
		GameObject showCamera = NewCamera(mPrefabs, "ShowFishCamera", new Vector3(0, 3000, -5)).gameObject;
		GameOverScreenGUiItemManager over = NewScreen<GameOverScreenGUiItemManager>("GameOverScreen", screens);
		buttons = Buttons(over, "Keep,Release", 0.35f, 0.2f, 0.55f, 0.2f);
		over._keepButton = buttons[0].transform;
		over._releaseButton = buttons[1].transform;
		over._ShowFishCamera = showCamera;
		over._coinsimage = Image(over.gameObject, "CoinsImage", 0.8f, 0.8f, 40, 40).transform;
		// Three labels are stacked 0.08 apart down from y 0.8.
		TextManager(over, GuiTextManager._ScreenType.GameOver, "FishName,FishWeight,BestWeight", 0.5f, 0.8f, 0.5f, 0.72f, 0.5f, 0.64f);
		GameOverCollectionScreenGuiItemManager found = NewScreen<GameOverCollectionScreenGuiItemManager>("GameOverCollectionScreen", screens);
		Buttons(found, "AddToCollection", 0.5f, 0.2f);
		found._ShowFishCamera = showCamera;
		found._ObjectName = Label(found.gameObject, "ObjectName", 0.5f, 0.8f);

		// Trophies: a camera paging 15 units a step over the 25 fish's counts, one fish a page.
		TrophyScreenGuiItemManager trophies = NewScreen<TrophyScreenGuiItemManager>("TrophyScreen", screens);
		Buttons(trophies, "BackToHome", 0.1f, 0.92f);
		trophies._arrayOfGameObject = new List<GameObject>();
		// The trophy camera and the fish texts are both prefabs; the camera stands at z -10 before
		// the texts at z 0.
		GameObject trophyCamera = NewCamera(mPrefabs, "TrophyCamera", new Vector3(0, 2000, -10)).gameObject;
		CollectionManagerHandler trophyPager = trophyCamera.AddComponent<CollectionManagerHandler>();
		trophyPager._leftButton = Image(trophyCamera, "LeftButton", 0.08f, 0.5f, 60, 60);
		trophyPager._rightButton = Image(trophyCamera, "RightButton", 0.9f, 0.5f, 60, 60);
		trophyPager._selectedTexture = Blanks("Arrow", 4);
		trophyPager._LeftButton3D = Make("LeftButton3D", trophyCamera);
		trophyPager._RightButton3D = Make("RightButton3D", trophyCamera);
		TrophyFishTextManager fishCounts = Prefab("TrophyFishes").AddComponent<TrophyFishTextManager>();
		fishCounts._CollectionFish = new TextMesh[25];
		for (int i = 0; i < 25; i++)
		{
			// Fish i stands at x = 15 * i, so the camera sees it at x = 15 * i; the last,
			// FishName24, is at x 360.
			fishCounts._CollectionFish[i] = Text3D(fishCounts.gameObject, "FishName" + i, new Vector3(15 * i, 2000, 0));
		}
		trophies._TrophyObject = new GameObject[] { trophyCamera, fishCounts.gameObject };

		// The collection: CollectionCam2 pages 5 units a step over the six spots' counts and
		// collect buttons; CollectionCam3 sees the page indicator.
		CollectionScreenGuiitemManager collection = NewScreen<CollectionScreenGuiitemManager>("CollectionScreen", screens);
		Buttons(collection, "BackToHome", 0.1f, 0.92f);
		collection._selectedTexture = Blanks("Dot", 2);
		collection._point1 = new GUITexture[6];
		for (int i = 0; i < 6; i++)
		{
			// One dot per collection page, from x 0.35 to 0.65 in steps of 0.06.
			collection._point1[i] = Image(collection.gameObject, "Dot" + (i + 1), 0.35f + 0.06f * i, 0.08f, 20, 20);
		}
		// The paging camera stands 4 units before the pages root at y 1000; MoveCamPos moves this
		// same camera.
		Camera pageCamera = NewCamera(mPrefabs, "CollectionCam2", new Vector3(0, 1000, -4));
		pageCamera.gameObject.AddComponent<MoveCamPos>().mcam = pageCamera.transform;
		collection._MovingCamObject = pageCamera.gameObject;
		collection._secondCamera = NewCamera(mPrefabs, "CollectionCam3", new Vector3(0, 1100, -4)).gameObject;
		GameObject pages = Prefab("CollectionObjects");
		pages.transform.position = new Vector3(0, 1000, 0);
		collection._CollectionObject = pages;
		CPageView pageView = pages.AddComponent<CPageView>();
		pageView._CameraTransform = pageCamera.transform;
		pageView._ScrollType = eScrollType.ScorllHorizontal;
		pageView._NumPages = 6;
		pageView._Bounds = new Rect(0, 1000, 0, 0);
		pageView._MaskData = new Maskdata[0];
		CPagingIndicator indicator = pages.AddComponent<CPagingIndicator>();
		indicator._PageIndicatorPrefab = Prefab("PageIndicator");
		indicator._PageIndicatorPrefab.AddComponent<Renderer>().material = new Material(new Shader());
		indicator._BasePosition = new Vector3(0, 98.5f, 0);
		indicator._PositionDiff = new Vector3(0.5f, 0, 0);
		pages.AddComponent<CheckButtonClickHandler>();
		CollectionGui3dTextManager found3d = pages.AddComponent<CollectionGui3dTextManager>();
		// There are 24 names, four per spot, with prefixes in the order of collected below: P, L,
		// R, B, S and DS.
		string[] things = ("PBoot,PFingerRing,PTreasureBox,PNecklace,LTreasureBox,LJug,LWineBottle,LPainting,"
			+ "RPistol,RSodaBottle,RTyre,RTreasureBox,BLog,BPistol,BSword,BTreasureBox,"
			+ "SLifebelt,SHelmet,SShipwheel,STreasureBox,DSCannon,DSCannonball,DSDiver,DSPirateHat").Split(',');
		string[] collected = { "Pond", "Lake", "River", "Beach", "Sea", "DeepSea" };
		found3d._CollectionObject = new TextMesh[24];
		found3d._CollectButton = new GameObject[6];
		for (int page = 0; page < 6; page++)
		{
			for (int k = 0; k < 4; k++)
			{
				// Page p's four texts are centred on x = 5p at offsets -1.5, -0.5, 0.5 and 1.5.
				// For example, DSPirateHat (p = 5, k = 3) is at x 26.5.
				found3d._CollectionObject[4 * page + k] = Text3D(pages, things[4 * page + k], new Vector3(5 * page - 1.5f + k, 1000.5f, 0));
			}
			// The Collect text sits 1.7 below its page's items. Its box collider gives the text
			// something to hit.
			GameObject collect = Text3D(pages, collected[page] + "Collect", new Vector3(5 * page, 998.8f, 0), "Collect").gameObject;
			collect.AddComponent<BoxCollider>().size = new Vector3(1.5f, 0.5f, 0.5f);
			found3d._CollectButton[page] = collect;
		}

		// The empty screen has no items.
		NewScreen<EmptyScreenGuiItemManager>("EmptyScreen", screens);

		// The main manager starts on the loading screen, and both GameManager fields point to it.
		ScreenManager screenManager = Manager("ScreenManager", "LoadingScreen", screens.ToArray());
		mGameManager._screenmanagervar = screenManager;
		mGameManager._screenManager = screenManager;

		// The popups over the round, and over the toolbox.
		mGameManager._PopUpSubScreen = Manager("PopUpSubScreen", "",
			Popup<PowerUpSubscreenGuiItemanager>("LineSnappedPopUp", "The line snapped!"),
			Popup<PowerUpSubscreenGuiItemanager>("FishEscapedPopUp", "The fish escaped!"));
		// Popup returns the GameObject, so its buttons are added afterwards through the manager
		// component it was given.
		GameObject outOfCoins = Popup<OutOfCoinsUIManager>("OutofCoinsScreen", "Not enough coins");
		Buttons(outOfCoins.GetComponent<OutOfCoinsUIManager>(), "CloseButton,GetCoinsButton,FreeCashButton",
			0.72f, 0.7f, 0.72f, 0.55f, 0.72f, 0.4f);
		// Both popup managers get an empty first screen name.
		mGameManager._PopupScreenManager = Manager("PopupScreenManager", "",
			Popup<QuestCompletePopupUIManager>("QuestCompleteScreen", "Quest complete!"), outOfCoins);
	}

	// A screen prefab of the main screen manager, its root carrying its manager.
	static T NewScreen<T>(string name, List<GameObject> screens) where T : Component
	{
		// The list keeps call order, so _screens follows the order of the NewScreen calls above.
		GameObject screen = Prefab(name);
		screens.Add(screen);
		return screen.AddComponent<T>();
	}

	// A popup screen prefab with its manager and a message.
	static GameObject Popup<T>(string name, string message) where T : Component
	{
		GameObject popup = Prefab(name);
		// With the message's 1.5 s entry anim, Enter waits 1.5 s instead of its 0.1 s floor before
		// the popup settles and takes input.
		popup.AddComponent<T>();
		// The message's entry keeps the popup up for a moment before it settles.
		Label(popup, "Message", 0.5f, 0.6f, message).gameObject.AddComponent<MenuItemEntryAnim>()._Duration = 1.5f;
		return popup;
	}

	static ScreenManager Manager(string name, string firstScreen, params GameObject[] screens)
	{
		// The manager is made in the scene, not as a prefab, so it wakes when the scene root is
		// activated.
		ScreenManager manager = Make(name).AddComponent<ScreenManager>();
		manager._screens = screens;
		manager._firstScreen = firstScreen;
		return manager;
	}

	// Buttons of a screen, named in names (comma separated), the i-th at (xy[2i], xy[2i+1]).
	static GUIItemButton[] Buttons(Component screen, string names, params float[] xy)
	{
		// xy needs two values per name: fewer throws IndexOutOfRangeException, and extra values
		// are ignored.
		string[] name = names.Split(',');
		GUIItemButton[] buttons = new GUIItemButton[name.Length];
		for (int i = 0; i < name.Length; i++)
		{
			buttons[i] = Button(screen.gameObject, name[i], xy[2 * i], xy[2 * i + 1]);
		}
		return buttons;
	}

	// A screen's GuiTextManager with its labels, named and placed as the buttons above.
	static void TextManager(Component screen, GuiTextManager._ScreenType type, string names, params float[] xy)
	{
		// It is added to the screen's root, and its labels are placed the way Buttons places
		// buttons.
		GuiTextManager texts = screen.gameObject.AddComponent<GuiTextManager>();
		texts._CurrentScreen = type;
		string[] name = names.Split(',');
		texts._DisplayText = new GUIText[name.Length];
		for (int i = 0; i < name.Length; i++)
		{
			texts._DisplayText[i] = Label(screen.gameObject, name[i], xy[2 * i], xy[2 * i + 1]);
		}
	}

	static Camera NewCamera(GameObject parent, string name, Vector3 position)
	{
		// With no parent, Make puts the camera under the scene root.
		GameObject go = Make(name, parent);
		go.transform.position = position;
		return go.AddComponent<Camera>();
	}

	static AudioSource Source(GameObject parent, string name, AudioClip clip, bool loop)
	{
		AudioSource source = Make(name, parent).AddComponent<AudioSource>();
		// The clip may be null; the music and effects sources are made this way.
		source.clip = clip;
		source.loop = loop;
		return source;
	}

	static Texture2D[] Blanks(string name, int count)
	{
		Texture2D[] textures = new Texture2D[count];
		for (int i = 0; i < count; i++)
		{
			// Names get their index appended, so Blanks("Tab", 6) gives Tab0 to Tab5.
			textures[i] = Blank(name + i);
		}
		return textures;
	}

	static AudioClip[] Clips(string name, int count)
	{
		AudioClip[] clips = new AudioClip[count];
		for (int i = 0; i < count; i++)
		{
			// Each clip is a named, empty AudioClip, numbered like the textures of Blanks.
			clips[i] = new AudioClip { name = name + i };
		}
		return clips;
	}
}
