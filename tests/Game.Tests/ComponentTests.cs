/*
 * Drives each game component through the engine's frame loop. A test builds GameObjects with Go or
 * Add and sets the fields a scene would set. It then advances time with Engine.Frame or Engine.Run
 * and feeds input with InputDriver, and checks transforms, materials, texts, audio sources,
 * PlayerPrefs and callbacks. Much of what is checked lives in static state: the engine's objects,
 * screen size, PlayerPrefs, the random seed, listener volume and singleton instances. So the
 * constructor and Dispose reset it around every test, since xUnit makes a fresh instance for each
 * one. The helpers at the end build prefabs under an inactive root, a tagged camera, managers and
 * a rope, and compare values within tolerances.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Each component on GameObjects of its own, its inspector fields set as a scene would,
/// run by the engine's frame loop (or called as its callers call it); then the rules of
/// TinyXmlReader and ResizingViewport's rectangle.
/// </summary>
public class ComponentTests : IDisposable
{
	/// <summary>
	/// There is one prefs file per test process in the temp folder, so separate runs never write
	/// the same file. Setting PlayerPrefs.path to it also drops the cached keys.
	/// </summary>
	readonly string mPrefs = Path.Combine(Path.GetTempPath(), "component-tests-" + Environment.ProcessId + ".prefs");
	/// <summary>
	/// This is the middle of the 1024x768 screen the constructor sets. Taps here aim at objects
	/// placed at the origin, in front of the camera that MainCamera puts at z = -10.
	/// </summary>
	static readonly Vector3 Centre = new Vector3(512, 384, 0);

	public ComponentTests()
	{
		// Reset comes first so objects left by another test never run in the frames below.
		// DeleteAll then empties both the cache and the file. Seed 7 makes random placements, such
		// as FishAnimationSpeed's height, repeat from run to run.
		Engine.Reset();
		Screen.SetResolution(1024, 768, false);
		PlayerPrefs.path = mPrefs;
		PlayerPrefs.DeleteAll();
		UnityEngine.Random.InitState(7);
	}

	public void Dispose()
	{
		Engine.Reset();
		Screen.SetResolution(1024, 768, false);
		// Listener volume is static and the SoundControll test sets it to 0, so it is put back
		// here. File.Delete does nothing when the file is missing.
		AudioListener.volume = 1;
		File.Delete(mPrefs);
	}

	// ---------- Scene behaviours ----------

	[Fact]
	public void BobbingBoat_and_RandomMoment_bob_and_roll_with_the_time()
	{
		var boat = Add<BobbingBoat>(3, 1, 2);
		var moment = Add<RandomMoment>(-3, 1, 2);
		Engine.Run(1.3f);
		float t = Time.time;
		// Both components follow the same rule and differ only in the x tilt amplitude: 1 for the
		// boat, 2 for the moment. Time.time after the run is the t they both used.
		foreach (var (c, tilt) in new (Component, float)[] { (boat, 1), (moment, 2) })
		{
			// y is set outright, not added to the start height of 1, so cos(t)·0.001 − 0.15 stays
			// within 0.001 of −0.15.
			Near(Mathf.Cos(t) * 0.001f - 0.15f, c.transform.position.y, 1e-6f);
			Near(Mathf.Sin(t) * tilt, c.transform.eulerAngles.x);
			Near(Mathf.Sin(t * 0.1f) * 5, c.transform.eulerAngles.z);
		}
		Near(3, boat.transform.position.x);
	}

	[Fact]
	public void UIBobing_flips_between_its_two_heights_every_delay()
	{
		var ui = Add<UIBobing>(0, 0.3f, 0);
		// With a 0.5 s delay, the first frame puts y at 0.3 + 0.005, and after 0.6 s it has
		// flipped once to 0.3 − 0.005.
		ui.mdelay = 0.5f;
		Engine.Frame();
		Near(0.3f + 0.005f, ui.transform.position.y, 1e-6f);
		Engine.Run(0.6f);
		Near(0.3f - 0.005f, ui.transform.position.y, 1e-6f);
	}

	[Fact]
	public void rotateground_circles_and_MyBezier_runs_its_curve_in_1000_frames()
	{
		var ground = Add<rotateground>();
		ground.a = 2;
		ground.b = 3;
		var bezier = Add<MyBezier>();
		Engine.Frame();
		Near(new Vector3(-5, 0, 0), bezier.transform.position);
		// The first frame and 19.98 s make the 20 s the test counts as the curve's 1000 frames,
		// ending near (5,0,0). Another 0.1 s brings it back close to the start.
		Engine.Run(19.98f);
		Assert.True(Vector3.Distance(new Vector3(5, 0, 0), bezier.transform.position) < 0.05f);
		Engine.Run(0.1f);
		Assert.True(Vector3.Distance(new Vector3(-5, 0, 0), bezier.transform.position) < 0.5f);

		// alpha grows by 50 per second. The position lags one frame behind it, so 50·step is taken
		// off before scaling by 0.005 into the angle. That gives x = a + a·cos and z = b + b·sin
		// around (a, b) = (2, 3), with y fixed.
		Near(50 * Time.time, ground.alpha, 0.05f);
		float used = (ground.alpha - 50 * Engine.step) * 0.005f;
		Near(new Vector3(2 + 2 * Mathf.Cos(used), 3.23859f, 3 + 3 * Mathf.Sin(used)), ground.transform.position);
	}

	[Fact]
	public void ObjectSpin_turns_by_its_degrees_per_second_from_no_rotation()
	{
		var rates = new[] { new Vector3(20, 0, 0), new Vector3(0, 90, 0), new Vector3(0, 0, 45) };
		var spins = rates.Select(r =>
		{
			var s = Add<ObjectSpin>();
			// The start rotation (5,5,5) is discarded: after 1 s each spinner reads back exactly
			// its rate, so turning starts from no rotation.
			s.transform.eulerAngles = new Vector3(5, 5, 5);
			s.DegreesX = r.x; s.DegreesY = r.y; s.DegreesZ = r.z;
			return s;
		}).ToArray();
		Engine.Run(1);
		for (int i = 0; i < 3; i++) Near(rates[i], spins[i].transform.eulerAngles, 0.01f);
	}

	[Fact]
	public void ObjectAnimation_scales_x_and_y_to_the_end_point_and_back()
	{
		var anim = Add<ObjectAnimation>();
		anim._endingPoint = new Vector3(1.03f, 1.03f, 5);
		Engine.Run(0.6f);
		Vector3 there = anim.transform.localScale;
		// The scale moves along the x–y diagonal at 0.06 a second, which is 0.06/√2 ≈ 0.0424 per
		// axis. After 0.6 s x is about 1.0255, and reaching 1.03 takes 0.03·√2/0.06 ≈ 0.707 s.
		Near(1 + 0.6f * 0.06f / Mathf.Sqrt(2), there.x);
		Near(there.x, there.y);
		Engine.Run(0.4f);
		Vector3 back = anim.transform.localScale;
		// At 1.0 s it has been coming back for 1.0 − 0.707 = 0.293 s, so x ≈ 1.03 − 0.293·0.0424 ≈
		// 1.0176. z ignores the end point's 5.
		Near(1.03f - 0.293f * 0.06f / Mathf.Sqrt(2), back.x, 2e-3f);
		Near(1, back.z);
	}

	[Fact]
	public void FishStrength_shakes_the_rod_4_3_2_1_degrees_then_rests()
	{
		var rod = Go("Rod");
		rod.transform.eulerAngles = new Vector3(30, 0, 0);
		var strength = Add<FishStrength>();
		strength._fishingRod = rod.transform;
		Engine.Frame();
		// One frame first lets the component start up before the shake is begun by hand.
		strength.rodAnimation();
		float max = 0;
		int frames = 0;
		// The 300-frame cap ends the loop if the state never returns to StaticState. frames counts
		// every frame run.
		while (strength._currentState != FishStrength.eRodMovingState.StaticState && frames++ < 300)
		{
			Engine.Frame();
			max = Math.Max(max, rod.transform.eulerAngles.x);
		}
		Assert.InRange(max, 33.4f, 34);   // the frame that reaches 34 already starts back
		Near(30, rod.transform.eulerAngles.x, 0.1f);
		Assert.InRange(frames, 30, 40);   // 20 degrees of swing at 30 per second
		Assert.Equal(4, strength.i);
	}

	[Fact]
	public void SpriteSheet_TileAnimation_ChangeImage_LifeBar_drive_their_material()
	{
		var sheet = WithRenderer<SpriteSheet>("Sheet");
		sheet.uvAnimationTileX = 4;
		sheet.uvAnimationTileY = 2;
		var water = WithRenderer<TileAnimation>("Water");
		water._MoveRatio = 0.5f;
		water._MoveRatioY = 0.25f;
		var ground = WithRenderer<TileAnimation>("Ground");
		ground._Target = Go("Boat", 3.5f, 2, 0);
		ground._MoveRatio = 0.5f;
		ground._MoveRatioY = 0.25f;
		var image = WithRenderer<ChangeImage>("Banner");
		image._Object = image.transform;
		image._image = new Texture[] { new Texture2D(), new Texture2D() };
		image._delay = 0.1f;
		var bar = WithRenderer<LifeBar>("Bar");

		// ChangeImage with a 0.1 s delay is read at 0.15, 0.27 and 0.39 s and must show image 0,
		// 1, 0 in turn.
		Engine.Run(0.15f);
		Assert.Same(image._image[0], Mat(image).mainTexture);
		Engine.Run(0.12f);
		Assert.Same(image._image[1], Mat(image).mainTexture);
		Engine.Run(0.12f);
		Assert.Same(image._image[0], Mat(image).mainTexture);
		Engine.Run(0.16f);   // 0.55 s: tile 5 of 8, second row
		// The tile index is the whole tenths of a second, so 5 at 0.55 s. That is column 5 % 4 =
		// 1, giving offset x 0.25. The second row has offset y 0, because the first row sits at
		// 0.5. The scale is one tile, 1/4 by 1/2.
		Assert.Equal(5, sheet.mainIndex);
		Near(new Vector3(0.25f, 0, 0), Mat(sheet).GetTextureOffset("_MainTex"));
		Near(new Vector3(0.25f, 0.5f, 0), Mat(sheet).GetTextureScale("_MainTex"));
		Engine.Run(0.4f);   // 0.95 s: tile 9 wraps to 1, first row
		Near(new Vector3(0.25f, 0.5f, 0), Mat(sheet).GetTextureOffset("_MainTex"));
		Engine.Run(2.05f);
		float steps = (float)Math.Round(Time.time / Engine.step);
		// Water scrolls 0.01 in x and 0.005 in y each frame, wrapped into 0–1.
		Near(new Vector3(steps * 0.01f % 1, steps * 0.005f % 1, 0), Mat(water).GetTextureOffset("_MainTex"), 0.01f);
		// Ground's offset is its target's position times the ratios, wrapped: 3.5·0.5 = 1.75
		// becomes 0.75, and 2·0.25 = 0.5.
		Near(new Vector3(0.75f, 0.5f, 0), Mat(ground).GetTextureOffset("_MainTex"));

		InputDriver.MouseMove(new Vector3(256, 100, 0));
		Engine.Frame();
		// At x = 256 of the 1024-wide screen, the cutoff is 256/1024 = 0.25.
		Near(0.25f, Mat(bar).GetFloat("_Cutoff"));
	}

	[Fact]
	public void PrefabLooping_bursts_copies_that_live_killtime()
	{
		var loop = Add<PrefabLooping>(1, 2, 3);
		loop.intervalMin = loop.intervalMax = 0.5f;
		loop.positionFactor = 0.1f;
		loop.killtime = 0.3f;
		loop.FXLoop = Prefab("Sparks");
		Engine.Run(0.1f);
		var copy = Engine.Objects.Single(o => o.name == "Sparks(Clone)");
		// The first burst comes at once. Each copy lands inside the ±0.1 cube around (1,2,3),
		// whose far corner is 0.1·√3 away.
		Assert.True(Vector3.Distance(new Vector3(1, 2, 3), copy.transform.position) <= 0.1f * Mathf.Sqrt(3) + 1e-4f);
		// By 0.4 s the 0.3 s lifetime is over. The next burst, 0.5 s after the first, gives one
		// copy again by 0.6 s.
		Engine.Run(0.3f);
		Assert.Equal(0, Count("Sparks(Clone)"));
		Engine.Run(0.2f);
		Assert.Equal(1, Count("Sparks(Clone)"));
	}

	[Fact]
	public void DestroyParticleManager_and_CFX_AutoDestructShuriken_remove_spent_effects()
	{
		var quick = Add<DestroyParticleManager>().gameObject;
		var slow = Add<DestroyParticleManager>();
		slow._check = true;
		var shuriken = Add<CFX_AutoDestructShuriken>().gameObject;
		var kept = Add<CFX_AutoDestructShuriken>();
		kept.OnlyDeactivate = true;
		Engine.Run(1);
		// Assert.True and Assert.False on a GameObject use UnityEngine.Object's bool conversion,
		// which is false once the object is destroyed. The plain manager goes between 1 and 1.1 s,
		// the _check one between 11.9 and 15.1 s.
		Assert.True(quick);
		Engine.Run(0.1f);
		Assert.False(quick);
		Engine.Run(3.8f);
		Assert.True(shuriken);
		Assert.True(kept.gameObject.activeSelf);
		Engine.Run(0.7f);   // the particles' 5 s are over
		Assert.False(shuriken);
		// OnlyDeactivate keeps the object alive but switches it off once the particles end.
		Assert.True(kept.gameObject);
		Assert.False(kept.gameObject.activeSelf);
		Engine.Run(6.3f);   // 11.9 s
		Assert.True(slow.gameObject);
		Engine.Run(3.2f);
		Assert.False(slow.gameObject);
	}

	[Fact]
	public void BubbleMoment_rises_under_Eniv1_spawns_one_bubble_and_goes_with_its_children()
	{
		var env = Go("Eniv1");
		var bubble = Add<BubbleMoment>();
		var foam = Go("Foam", parent: bubble.gameObject);
		bubble._speed = 1;
		bubble._minY = -2;
		bubble._maxY = 5;
		bubble._bubble = Prefab("Bubbles");
		var childless = Add<BubbleMoment>();
		Engine.Run(1);
		// Eniv1 is found by name and becomes the parent. y rises from 0 toward _maxY 5, closing 2%
		// of the gap each frame. After the 50 frames of the first second, y = 5·(1 − 0.98^50) ≈
		// 5·0.636 ≈ 3.18.
		Assert.Same(env.transform, bubble.transform.parent);
		Near(5 * (1 - (float)Math.Pow(0.98, 50)), bubble.transform.position.y, 0.01f);
		// A BubbleMoment with no children removes itself within the first second.
		Assert.False(childless);
		Engine.Run(9.5f);
		var spawned = Engine.Objects.Single(o => o.name == "Bubbles(Clone)");
		// By 10.5 s exactly one bubble exists, at _minY −2, and a further second adds none.
		Near(-2, spawned.transform.position.y);
		Engine.Run(1);
		Assert.Equal(1, Count("Bubbles(Clone)"));
		// Destroying its only child takes the BubbleMoment with it within the next 0.1 s.
		UnityEngine.Object.Destroy(foam);
		Engine.Run(0.1f);
		Assert.False(bubble);
	}

	[Fact]
	public void DisableRigidBody_freezes_the_falling_body_after_a_second()
	{
		var body = Go("Body", 0, 10, 0).AddComponent<Rigidbody>();
		body.gameObject.AddComponent<DisableRigidBody>();
		// Falling from y 10 under gravity, the body drops about ½·9.81·0.9² ≈ 4 in 0.9 s. By 1.1 s
		// it is kinematic, and Physics.Step skips kinematic bodies, so y stays exactly the same.
		Engine.Run(0.9f);
		Assert.False(body.isKinematic);
		Assert.True(body.transform.position.y < 9);
		Engine.Run(0.2f);
		Assert.True(body.isKinematic);
		float y = body.transform.position.y;
		Engine.Run(0.5f);
		Assert.Equal(y, body.transform.position.y);
	}

	[Fact]
	public void FishAnimationSpeed_swims_and_turns_back_at_the_bound()
	{
		var fish = Add<FishAnimationSpeed>(2.5f, 1, 0);
		fish._fishSpeed = 2;
		// Within 0.3 s the fish has turned to face 180° at its bound, with y somewhere in 0.7–1.8.
		// After that it swims along −x at 2 a second, 1 unit in 0.5 s, and y no longer changes.
		Engine.Run(0.3f);
		Near(180, fish.transform.eulerAngles.y);
		float y = fish.transform.position.y, x = fish.transform.position.x;
		Assert.InRange(y, 0.7f, 1.8f);
		Engine.Run(0.5f);
		Near(x - 1, fish.transform.position.x, 0.01f);
		Assert.Equal(y, fish.transform.position.y);
	}

	[Fact]
	public void FishMovementHandler_swims_right_and_shakes_for_a_moment_when_tapped()
	{
		MainCamera();
		var fish = Go("Fish");
		// The 3-unit box at the origin lies on the ray from the camera at z = −10 through Centre.
		fish.AddComponent<BoxCollider>().size = new Vector3(3, 3, 3);
		var handler = fish.AddComponent<FishMovementHandler>();
		handler._MinPos = -50;
		handler._MaxPos = 50;
		Engine.Run(0.2f);
		Assert.True(fish.transform.position.x > 0);
		Assert.Equal(0, fish.transform.position.z);
		// Press and release are both queued before the two frames. The tap sets _Speed to 5 and
		// pushes z off 0; 0.3 s later the shake is over and z holds.
		InputDriver.MouseDown(Centre);
		InputDriver.MouseUp();
		Engine.Frame();
		Engine.Frame();
		Assert.Equal(5, handler._Speed);
		Assert.NotEqual(0, fish.transform.position.z);
		Engine.Run(0.3f);
		float z = fish.transform.position.z;
		Engine.Run(0.3f);
		Assert.Equal(z, fish.transform.position.z);
	}

	[Fact]
	public void MoveCoins_flies_to_its_point_plays_the_coin_sound_and_goes()
	{
		var sound = Sound();
		var coin = Add<MoveCoins>();
		coin._targetPoint = new Vector3(0, 1, 0);
		coin._speed = 5;
		// Moving at 5 a second toward y 1, the coin is halfway after 0.1 s. During the next 0.1 s
		// it arrives, removes itself and plays clip 2 on the sfx source.
		Engine.Run(0.1f);
		Near(0.5f, coin.transform.position.y);
		Assert.False(sound._currentSoundAudioSource.isPlaying);
		Engine.Run(0.1f);
		Assert.False(coin);
		Assert.Same(sound._SoundClip[2], sound._currentSoundAudioSource.clip);
		Assert.True(sound._currentSoundAudioSource.isPlaying);
	}

	[Fact]
	public void MoveObject_passes_its_swing_points_then_follows_the_target_while_held()
	{
		var mover = Add<MoveObject>();
		mover._speed = 1;
		mover._swingpoint = new[] { Go("P0", 1, 0, 0).transform, Go("P1", 2, 0, 0).transform };
		mover._firstPos = mover._swingpoint[0];
		mover._target = Go("Target", 2, -5, 0).transform;
		Engine.Frame();
		// CahngePos is called after the first frame. Within 0.1 s the mover is at P1 (2,0,0) in
		// state movever.
		mover.CahngePos();
		Engine.Run(0.1f);
		Assert.Equal(MoveObject.eset.movever, mover._currentPos);
		Near(new Vector3(2, 0, 0), mover.transform.position);
		// While the mouse is held, the mover heads for the target below, 0.4 in 0.2 s. Once
		// released, it stays where it is.
		InputDriver.MouseDown(Centre);
		Engine.Run(0.2f);
		Near(new Vector3(2, -0.4f, 0), mover.transform.position);
		InputDriver.MouseUp();
		Engine.Run(0.2f);
		Near(new Vector3(2, -0.4f, 0), mover.transform.position);
	}

	[Fact]
	public void ObjectMoving_runs_to_its_point_when_the_round_moves_and_ChangeLayer_follows_its_up_state()
	{
		var manager = Manager();
		var moving = Add<ObjectMoving>();
		moving._targetPos = new Vector3(0, 0, -1);
		moving._speed = 5;
		// Nothing moves until the manager's movestart flag is set. At 5 a second, the 1 unit to z
		// −1 takes 0.2 s, so by 0.3 s the mover is there and static.
		moving._currentState = ObjectMoving.eMovingState.runningState;
		var line = Go("Line");
		line.layer = 14;
		line.AddComponent<ChangeLayer>();
		Engine.Run(0.1f);
		Assert.Equal(0, moving.transform.position.z);
		manager.movestart = true;
		Engine.Run(0.3f);
		Near(new Vector3(0, 0, -1), moving.transform.position);
		Assert.Equal(ObjectMoving.eMovingState.staticState, moving._currentState);
		Assert.Equal(14, line.layer);
		// ChangeLayer puts the line back from layer 14 to 0 once the mover is in Upstate.
		moving._currentUpstate = ObjectMoving.eMoveUpState.Upstate;
		Engine.Frame();
		Assert.Equal(0, line.layer);
		manager.movestart = false;
		// Change() with movestart off waits 10 s: the mover is still static at 9.9 s and running
		// again by 10.1 s.
		moving.Change();
		Engine.Run(9.9f);
		Assert.Equal(ObjectMoving.eMovingState.staticState, moving._currentState);
		Engine.Run(0.2f);
		Assert.Equal(ObjectMoving.eMovingState.runningState, moving._currentState);
	}

	/// <summary>
	/// Keeps the last value handed to OnCurveEvaluation so the test can read it.
	/// </summary>
	class CurveProbe : CAnimateWithCurve
	{
		public float value;
		public override void OnCurveEvaluation(float pEvaluatedValue) { value = pEvaluatedValue; }
	}

	[Fact]
	public void CAnimateWithCurve_hands_the_curve_at_the_time_and_ActiveEnv_switches_its_env()
	{
		var curve = Add<CurveProbe>();
		curve._Curve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(2, 10));
		var env = Go("MenuBackground");
		var active = Add<ActiveEnv>();
		active._env = env.transform;
		Engine.Run(1);
		// With keys (0,0) and (2,10), the value expected at Time.time is 5 × time.
		Near(5 * Time.time, curve.value);
		// _instances is static and holds the ActiveEnv just added, which switches _env off and on.
		ActiveEnv._instances.DeactiveObject();
		Assert.False(env.activeSelf);
		ActiveEnv._instances.ActiveObject();
		Assert.True(env.activeSelf);
	}

	// ---------- GUI widgets ----------

	[Fact]
	public void GUIRepetedButton_steers_the_player_while_hovered_and_selects_on_press_and_release()
	{
		MainCamera();
		var player = Go("PLAYER_DEERHUNTER").AddComponent<Rigidbody>();
		player.isKinematic = true;
		var go = Go("Right", 0.1f, 0.1f, 0);
		go.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 100, 50);
		var button = go.AddComponent<GUIRepetedButton>();
		button._texNormalState = new Texture2D();
		button._texSelectedState = new Texture2D();
		button._playerMovement = GUIRepetedButton.PlayerMovement.RIGHT;
		button._speed = 3;
		int picks = 0;
		button._CallBack = () => picks++;
		// The texture sits at viewport (0.1,0.1), which is pixel (102.4, 76.8). Its 100x50 inset
		// covers x 102.4–202.4 and y 76.8–126.8, so (150,100) is on it.
		var on = new Vector3(150, 100, 0);
		InputDriver.MouseMove(on);
		Engine.Frame();
		Engine.Frame();
		// Two frames of hover give the player _speed 3 to the right. Moved to x 31, it is no
		// longer pushed.
		Near(new Vector3(3, 0, 0), player.velocity);
		player.transform.position = new Vector3(31, 0, 0);
		Engine.Frame();
		Near(Vector3.zero, player.velocity);
		player.transform.position = Vector3.zero;
		// A press shows the selected texture without calling back. The release calls once and
		// restores the normal texture.
		InputDriver.MouseDown(on);
		Engine.Frame();
		Assert.Same(button._texSelectedState, go.GetComponent<GUITexture>().texture);
		Assert.Equal(0, picks);
		InputDriver.MouseUp();
		Engine.Frame();
		Assert.Equal(1, picks);
		Assert.Same(button._texNormalState, go.GetComponent<GUITexture>().texture);
		// Pressing on the button and releasing off it picks nothing, and with the mouse off the
		// button the player is not steered.
		InputDriver.MouseDown(on);
		InputDriver.MouseMove(new Vector3(600, 600, 0));
		InputDriver.MouseUp();
		Engine.Run(0.1f);
		Assert.Equal(1, picks);
		Near(Vector3.zero, player.velocity);
	}

	[Fact]
	public void SpriteItemButton_highlights_on_press_and_calls_back_on_release()
	{
		MainCamera();
		var go = Go("LeftButton3D");
		var sprite = go.AddComponent<SpriteRenderer>();
		var button = go.AddComponent<SpriteItemButton>();
		button._texNormalState = new Sprite();
		button._texSelectedState = new Sprite();
		button._texHoverState = new Sprite();
		button._texDisabledState = new Sprite();
		button._HighLightColor = true;
		button._HighLiteColor = Color.red;
		GameObject picked = null;
		button.SetCallBack(o => picked = o);
		// Pressing over the sprite at the origin shows the selected sprite tinted with
		// _HighLiteColor. The release hands the GameObject to the callback and brings back the
		// normal sprite and a green of 1.
		InputDriver.MouseDown(Centre);
		Engine.Frame();
		Assert.Same(button._texSelectedState, sprite.sprite);
		Assert.Equal(1, sprite.color.r);
		Assert.Equal(0, sprite.color.g);
		Assert.Null(picked);
		InputDriver.MouseUp();
		Engine.Frame();
		Assert.Same(go, picked);
		Assert.Same(button._texNormalState, sprite.sprite);
		Assert.Equal(1, sprite.color.g);
		picked = null;
		// Moving away first lets the button leave hover. Once it is disabled, a press and release
		// call nothing and the disabled sprite stays.
		InputDriver.MouseMove(Vector3.zero);
		Engine.Frame();
		button.setDisabled(true);
		InputDriver.MouseDown(Centre);
		Engine.Frame();
		InputDriver.MouseUp();
		Engine.Frame();
		Assert.Null(picked);
		Assert.Same(button._texDisabledState, sprite.sprite);
	}

	[Fact]
	public void ReelRotation_spins_with_the_drag_that_began_on_it()
	{
		MainCamera();
		Add<InputHandler>();
		var reel = Go("Reel");
		reel.AddComponent<BoxCollider>();
		reel.AddComponent<ReelRotation>();
		// The move onto the reel and the press each get a frame, so the drag begins on its box
		// collider at the origin.
		InputDriver.MouseMove(Centre);
		Engine.Frame();
		InputDriver.MouseDown(Centre);
		Engine.Frame();
		Near(0, reel.transform.eulerAngles.z);
		InputDriver.MouseMove(Centre + new Vector3(1, 0, 0));
		Engine.Frame();
		// One pixel of drag turns the reel 30°. After release, one more frame adds 30 × 0.1 × 0.96
		// = 2.88°, which makes 32.88°.
		Near(30, reel.transform.eulerAngles.z, 0.01f);
		InputDriver.MouseUp();
		Engine.Frame();
		Near(30 + 30 * 0.1f * 0.96f, reel.transform.eulerAngles.z, 0.01f);
	}

	[Fact]
	public void RotatingGunPanel_turns_with_a_drag_on_the_left_half()
	{
		// targetFrameRate starts at −1, so a 60 afterwards comes from the component.
		Application.targetFrameRate = -1;
		var gun = Add<RotatingGunPanel>();
		Engine.Frame();
		Assert.Equal(60, Application.targetFrameRate);
		// The press is on the left half (x 100 < 512), and a drag 10 pixels left turns y by 10°.
		InputDriver.MouseDown(new Vector3(100, 100, 0));
		InputDriver.MouseMove(new Vector3(90, 100, 0));
		Engine.Run(0.06f);
		Near(10, gun.transform.eulerAngles.y);
	}

	[Fact]
	public void RotateTexture_follows_the_drag_round_its_pivot()
	{
		var rotate = Add<RotateTexture>(200, 300, 0);
		Engine.Frame();
		// Mouse y counts from the bottom, so 768 − 300 is the pivot's GUI row 300. The drag goes
		// from 30 right of the pivot (200,300) to 30 below it in GUI rows, a quarter turn.
		InputDriver.MouseDown(new Vector3(230, 768 - 300, 0));
		InputDriver.MouseMove(new Vector3(200, 768 - 330, 0));
		Engine.Run(0.04f);
		// angle is private, so it is read by reflection. After the release, moving the mouse
		// leaves it at 90.
		Near(90, Get<float>(rotate, "angle"));
		InputDriver.MouseUp();
		InputDriver.MouseMove(new Vector3(170, 768 - 300, 0));
		Engine.Run(0.04f);
		Near(90, Get<float>(rotate, "angle"));
	}

	[Fact]
	public void movehit_drags_its_texture_along_x()
	{
		var tex = Go("Slider", 0.5f, 0.5f, 0).AddComponent<GUITexture>();
		tex.pixelInset = new Rect(-50, -25, 100, 50);
		Add<movehit>().t1 = tex;
		// The texture at viewport (0.5,0.5) covers pixels 462–562 by 359–409. Grabbed 25 right of
		// its centre and dragged to x 793, it keeps that offset, so its centre lands at 768, which
		// is 768/1024 = 0.75. After the release a move changes nothing.
		InputDriver.MouseDown(Centre + new Vector3(25, 0, 0));
		InputDriver.MouseMove(new Vector3(768 + 25, 384, 0));
		Engine.Run(0.04f);
		Near(new Vector3(0.75f, 0.5f, 0), tex.transform.position);
		InputDriver.MouseUp();
		InputDriver.MouseMove(new Vector3(100, 384, 0));
		Engine.Run(0.04f);
		Near(0.75f, tex.transform.position.x);
	}

	[Fact]
	public void PostEntry_animations_play_their_curves_after_BeginAnimation()
	{
		var linear = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
		var move = Add<PostEntryMove>(1, 2, 0);
		move._MoveDifference = new Vector3(2, 3, 0);
		move._Curve = linear;
		var scale = Add<PostEntryScale>();
		scale.transform.localScale = new Vector3(2, 3, 4);
		scale._Curve = new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 2));
		var tint = Go("Tint").AddComponent<GUITexture>();
		var color = tint.gameObject.AddComponent<PostEntryColorChange>();
		color._EndColor = new Color(1, 0, 0, 1);
		color._Curve = linear;
		var label = Go("Label").AddComponent<GUIText>();
		var fade = label.gameObject.AddComponent<PostEntryColorChange>();
		fade._EndColor = new Color(0, 0, 1, 0);
		fade._Curve = linear;
		var coins = Go("Coins").AddComponent<GUIText>();
		coins.text = "3";
		var count = coins.gameObject.AddComponent<PostEntryCountUp>();
		count._FinalValue = 7;
		int done = 0;
		count._CallBack = () => done++;
		var all = new PostEntryAnimation[] { move, scale, color, fade, count };

		// Before BeginAnimation nothing moves for 0.2 s, and the tint still has its starting red
		// of 0.5.
		Engine.Run(0.2f);
		Near(new Vector3(1, 2, 0), move.transform.localPosition);
		Near(new Vector3(2, 3, 4), scale.transform.localScale);
		Assert.Equal(0.5f, tint.color.r);
		Assert.Equal("3", coins.text);
		foreach (var a in all) a.BeginAnimation();
		Engine.Run(0.04f);
		// The count goes from 3 to 5 within 0.04 s and reaches 7 by half a second, calling back
		// once.
		Assert.Equal("5", coins.text);
		Engine.Run(0.46f);   // half the curve
		// Half the 1 s curve moves x by 0.5·2, to 2. y's 3 is scaled by the screen aspect over
		// 0.75, (1024/768)/0.75 ≈ 1.778, so y = 2 + 1.5·1.778 ≈ 4.667.
		Near(new Vector3(2, 2 + 0.5f * 3 * (1024f / 768) / 0.75f, 0), move.transform.localPosition);
		// The scale curve is at 1.5 halfway, applied to x and y only: (2,3,4) becomes (3, 4.5, 4).
		Near(new Vector3(3, 4.5f, 4), scale.transform.localScale);
		// Colours are halfway from their start to _EndColor. The tint goes from (0.5,0.5,0.5,0.5)
		// toward (1,0,0,1), giving (0.75,0.25,0.25,0.75). The label goes from white toward
		// (0,0,1,0), giving (0.5,0.5,1,0.5).
		Near(new Vector3(0.75f, 0.25f, 0.25f), new Vector3(tint.color.r, tint.color.g, tint.color.b));
		Near(0.75f, tint.color.a);
		Near(new Vector3(0.5f, 0.5f, 1), new Vector3(label.material.color.r, label.material.color.g, label.material.color.b));
		Near(0.5f, label.material.color.a);
		Assert.Equal("7", coins.text);
		Assert.Equal(1, done);
	}

	// ---------- Screen fitting ----------

	[Fact]
	public void AdjustCameraViewPort_takes_itself_off_at_start_leaving_the_camera_as_it_is()
	{
		var camera = MainCamera();
		camera.gameObject.AddComponent<AdjustCameraViewPort>();
		// The component removes itself in its first frame, and later screen changes leave the rect
		// at its full (0,0,1,1).
		Engine.Frame();
		Assert.Null(camera.GetComponent<AdjustCameraViewPort>());
		Screen.SetResolution(600, 1000, false);
		Engine.Run(0.1f);
		RectIs(0, 0, 1, 1, camera.rect);
	}

	[Fact]
	public void ResizingViewport_fits_the_ResizingDefaultSizes_design_into_the_screen()
	{
		var camera = Go("UICamera").AddComponent<Camera>();
		var sizes = camera.gameObject.AddComponent<ResizingDefaultSizes>();
		sizes.DefaultResolutionWidth = 800;
		sizes.DefaultResolutionHeight = 600;
		camera.gameObject.AddComponent<ResizingViewport>();
		Screen.SetResolution(1600, 600, false);
		Engine.Frame();
		// A design of 800x600 (4:3) on a 1600x600 screen (8:3) gives width (4/3)/(8/3) = 0.5,
		// centred at x 0.25, at full height.
		RectIs(0.25f, 0, 0.5f, 1, camera.rect);
	}

	[Fact]
	public void Fonts_scale_with_the_screen_and_FpsScr_asks_for_60_frames()
	{
		Screen.SetResolution(960, 640, false);
		var coins = Text("Coins", 20);
		coins.gameObject.AddComponent<ResizeGUIText>();
		// Title starts at size 0, so 32 can only come from _currentfontSize 24 × 640/480.
		var title = Text("Title", 0);
		title.gameObject.AddComponent<changefontSize>()._currentfontSize = 24;
		var label = Text("Label", 12);
		label.gameObject.AddComponent<GUIItemText>();
		var fixedLabel = Text("Fixed", 12);
		fixedLabel.gameObject.AddComponent<GUIItemText>()._ResizeFontSize = false;
		Application.targetFrameRate = -1;
		Add<FpsScr>();
		Engine.Frame();
		Assert.Equal(40, coins.fontSize);   // x 960/480
		Assert.Equal(32, title.fontSize);   // 24 x 640/480
		Assert.Equal(24, label.fontSize);   // x 640/320
		Assert.Equal(12, fixedLabel.fontSize);
		Assert.Equal(60, Application.targetFrameRate);
	}

	// Rule: the rect keeps the design aspect (735x550 by default), as large as fits and centred:
	// pillarbox on a wider screen, letterbox on a narrower one, whatever the screen was before.
	[Fact]
	public void ResizingViewport_rect_letterboxes_or_pillarboxes_per_aspect_as_the_screen_changes()
	{
		var camera = Go("UICamera").AddComponent<Camera>();
		camera.gameObject.AddComponent<ResizingViewport>();
		float design = 735f / 550;
		foreach (var (w, h) in new[] { (1024, 768), (1470, 550), (600, 1000), (2048, 768), (735, 550), (1470, 550), (1470, 1100) })
		{
			Screen.SetResolution(w, h, false);
			Engine.Frame();
			// For example, 2048x768 has aspect 2.667 against 1.3364, so width is 0.5011 at x
			// 0.2494. 600x1000 has aspect 0.6, so height is 0.449 at y 0.2755.
			float aspect = (float)w / h, width = Math.Min(1, design / aspect), height = Math.Min(1, aspect / design);
			RectIs((1 - width) / 2, (1 - height) / 2, width, height, camera.rect, w + "x" + h);
		}
	}

	// ---------- Calls for other code ----------

	[Fact]
	public void TinyXmlReader_reads_a_section_with_Read_and_Read_of_its_end_tag()
	{
		var xml = new TinyXmlReader("<levels><level id=\"1\"> <fish>Carp</fish> <weight>2.5</weight> </level>"
			+ "<level id=\"2\"><fish>Pike</fish></level></levels>");
		// The first Read lands on <levels>. Read("levels") then returns each tag until </levels>,
		// and fish contents are taken from opening tags only.
		Assert.True(xml.Read());
		Assert.Equal("levels", xml.tagName);
		var fish = new List<string>();
		while (xml.Read("levels"))
			if (xml.isOpeningTag && xml.tagName == "fish") fish.Add(xml.content);
		Assert.Equal(new[] { "Carp", "Pike" }, fish);
		// After that section the document has no tags left.
		Assert.False(xml.Read());
	}

	// Rule: each Read moves to the next tag: its name without attributes, opening or closing, and
	// for an opening tag the trimmed text up to the next tag; closing tags keep the content.
	[Fact]
	public void TinyXmlReader_walks_tags_attributes_nesting_and_the_end_of_the_document()
	{
		var r = new TinyXmlReader("<?xml version=\"1.0\"?>\n<a x=\"1\" y=\"2 3\">\n <b> hello world </b>\n <c><b>in</b><d/></c>\n <e>x</e></a>");
		var seen = new List<string>();
		while (r.Read()) seen.Add((r.isOpeningTag ? "" : "/") + r.tagName + "=" + r.content);
		// The declaration reads as the tag ?xml. Attributes are dropped from a. A self-closing tag
		// keeps its slash in the name and counts as opening. </a> still carries x, the last
		// content read.
		Assert.Equal(new[] { "?xml=", "a=", "b=hello world", "/b=hello world", "c=", "b=in", "/b=in", "d/=", "/c=",
			"e=x", "/e=x", "/a=x" }, seen);
		Assert.False(r.Read());

		r = new TinyXmlReader("<a><c><b>1</b><b>2</b></c><b>3</b></a>");
		r.Read();
		seen.Clear();
		while (r.Read("c")) seen.Add(r.tagName);   // only the closing tag ends the section
		Assert.Equal(new[] { "c", "b", "b", "b", "b" }, seen);
		// The section stops at </c> with the reader just past it, so the next call goes on to
		// <b>3</b>.
		Assert.True(r.Read("c"));
		Assert.Equal("b", r.tagName);
		Assert.Equal("3", r.content);

		// An opening tag whose text runs to the end with no later tag, an unclosed <a, and plain
		// text all make Read return false.
		Assert.False(new TinyXmlReader("<a>text").Read());
		Assert.False(new TinyXmlReader("<a").Read());
		Assert.False(new TinyXmlReader("no tags").Read());
	}

	// Rule: the object faces the target on the ground, tilts up by the angle, and the speed sends a
	// body along its forward under gravity through the target, above or below (the two branches).
	[Theory]
	[InlineData(3f)]
	[InlineData(-3f)]
	public void ProjectileVelocity_projectile_speed_lands_on_the_target(float height)
	{
		var thrower = Go("Thrower", 1, 0, 2).transform;
		// From (1,0,2) to (7,h,10) the ground offset is (6,8), which is 10 long; that gives the
		// forward below. At horizontal speed v·cos40° the flight takes 10/(v·cos40°) s and must
		// end at height h.
		float speed = ProjectileVelocity.projectile_speed(new Vector3(7, height, 10), thrower, 40);
		float rad = 40 * Mathf.Deg2Rad;
		Near(new Vector3(0.6f * Mathf.Cos(rad), Mathf.Sin(rad), 0.8f * Mathf.Cos(rad)), thrower.forward);
		float time = 10 / (speed * Mathf.Cos(rad));
		Near(height, speed * Mathf.Sin(rad) * time - 9.81f / 2 * time * time, 0.01f);
	}

	[Fact]
	public void ThrowSimulation_throws_its_projectile_to_the_target_after_a_wait()
	{
		var target = Go("Target", 0, 0, 10);
		var projectile = Go("Projectile", 5, 5, 5);
		var sim = Add<ThrowSimulation>();
		sim.Target = target.transform;
		sim.Projectile = projectile.transform;
		Engine.Run(1.5f);
		// For the first 1.5 s nothing moves. By 2 s the projectile has been thrown from the
		// ThrowSimulation object at the origin toward the target at z 10.
		Near(new Vector3(5, 5, 5), projectile.transform.position);
		Engine.Run(0.5f);
		Vector3 p = projectile.transform.position;
		Near(0, p.x);
		Assert.InRange(p.y, 0.5f, 1);                        // arched up at 45 degrees
		Assert.InRange(p.z, 10 - 1e-3f, 10 + 2 + 1e-3f);     // the distance in 0.1 s, to within a frame
	}

	[Fact]
	public void LineRope_builds_its_joints_and_line_changes_width_and_is_made_again_and_taken_down()
	{
		var rope = Rope();
		var end = rope.target;
		Assert.Equal("Hook(Clone)", end.name);
		Assert.Equal(5, rope.transform.childCount);   // Joint_1..4 and the end
		Assert.Same(rope.transform, end.transform.parent);
		Engine.Frame();
		// The line has one point for the anchor, one for each joint and one for the hook. The
		// middle joint hangs halfway down the 10.
		var points = Points(rope);
		Assert.Equal(5, points.Length);
		Near(rope.transform.position, points[0]);
		Near(GameObject.Find("Joint_2").transform.position, points[2]);
		Near(end.transform.position, points[4]);
		Near(-5, points[2].y, 0.01f);
		rope.ChangeWidth();
		Near(0.025f, rope.GetComponent<LineRenderer>().startWidth);

		// The first extra CreateRope still leaves one hook clone, and the second leaves two. The
		// newest hook sits at a fixed place, and the line drops to 3 points of width 0.
		rope.CreateRope();
		Assert.Equal(1, Count("Hook(Clone)"));
		rope.CreateRope();
		Assert.Equal(2, Count("Hook(Clone)"));
		Near(new Vector3(-1.84f, -4.301571f, 5.262505f), rope.target.transform.position);
		Assert.Equal(3, Points(rope).Length);
		Assert.Equal(0, rope.GetComponent<LineRenderer>().startWidth);

		var second = rope.target;
		var joint = Get<GameObject[]>(rope, "joints")[2];
		// DestroyRope1 removes the current hook and joint 2, and the line is down to 2 points by
		// the next frame.
		rope.DestroyRope1();
		Engine.Frame();
		Assert.False(second);
		Assert.False(joint);
		Assert.Equal(2, Points(rope).Length);
	}

	[Fact]
	public void RopeScript_d_takes_the_whole_rope_off_the_catch_r_builds_it_again_and_Destroy_removes_it_after_either()
	{
		Manager()._currentState = GameManager.eMoveState.moveVertical;   // the catch logic of the last joint waits
		var hook = Go("Catch", 0, -6, 0);
		(Inputcontroll.instances = Prefab("Object").AddComponent<Inputcontroll>())._target = hook;
		var rope = Go("Rope", parent: Go("RopeParent")).AddComponent<RopeScript>();
		rope.GetComponent<Rigidbody>().isKinematic = true;
		rope._firstObjectLengeth = 1;   // three segments: Joint_1 settles, Joint_2 carries the catch
		rope._disablerigid = new DisableRigidBody[3];
		rope._input = new DummyInput[3];
		rope._startmassValue = new[] { 1f };
		rope._lowmassValue = new[] { 0.1f };
		// This frame lets the rope build before D is pressed. After R, the catch hangs from
		// joints[2]. Destroy, after a second D, removes the catch by the next frame.
		Engine.Frame();
		InputDriver.PressKey(KeyCode.D);
		Engine.Frame();
		Assert.Equal(1, rope.transform.childCount);   // the catch alone
		Assert.False(hook.GetComponent<CharacterJoint>());
		InputDriver.PressKey(KeyCode.R);
		Engine.Frame();
		Assert.Same(Get<GameObject[]>(rope, "joints")[2].GetComponent<Rigidbody>(), hook.GetComponent<CharacterJoint>().connectedBody);
		Assert.Same(hook.transform, rope.transform.GetChild(2));   // last, after Joint_1 and Joint_2
		InputDriver.PressKey(KeyCode.D);
		Engine.Frame();
		rope.Destroy();
		Engine.Frame();
		Assert.False(hook);
	}

	[Fact]
	public void ThrowThread_widens_the_rope_and_runs_to_the_hook_until_changed()
	{
		var rope = Rope();
		var hook = Go("Object", 0, 0, 10);
		var thread = Add<ThrowThread>();
		Engine.Run(0.15f);
		// By 0.15 s it has found Object as its source and stands at a fixed start. The rope line
		// is 1 wide and narrows to 0.025 by 0.25 s.
		Assert.Same(hook, thread._sources);
		var start = new Vector3(-1.84f, 5.0f, -0.7861195f);
		Near(start, thread.transform.position);
		Assert.Equal(1, rope.GetComponent<LineRenderer>().startWidth);
		Engine.Run(0.1f);
		Near(0.025f, rope.GetComponent<LineRenderer>().startWidth);
		Vector3 p = thread.transform.position;
		float left = Vector3.Distance(p, hook.transform.position);
		Assert.True(left < Vector3.Distance(start, hook.transform.position));
		Engine.Run(0.1f);   // 50 a second, toward the hook
		Near(left - 5, Vector3.Distance(thread.transform.position, hook.transform.position));
		// After change() the thread stays where it is.
		thread.change();
		p = thread.transform.position;
		Engine.Run(0.1f);
		Near(p, thread.transform.position);
	}

	[Fact]
	public void Example_draws_from_Cube1_to_Object_and_Example1_through_its_points_until_Inputcheck_shortens_it()
	{
		var cube = Go("Cube1", 1, 2, 3);
		Go("Object", 4, 5, 6);
		var line = Go("Line");
		line.layer = 14;
		line.AddComponent<Example>().lengthOfLineRenderer = 3;
		// One frame parents the line to Cube1 and draws it from Cube1 to Object, repeating the
		// last point to fill all 3, at width 0. The layer stays 14 until about 0.12 s.
		Engine.Frame();
		Assert.Same(cube.transform, line.transform.parent);
		var points = Points(line.transform);
		Near(new Vector3(1, 2, 3), points[0]);
		Near(new Vector3(4, 5, 6), points[1]);
		Near(new Vector3(4, 5, 6), points[2]);
		Assert.Equal(0, line.GetComponent<LineRenderer>().startWidth);
		Assert.Equal(14, line.layer);
		Engine.Run(0.12f);
		Assert.Equal(0, line.layer);

		var manager = Manager();
		manager.movestart = true;
		var fishing = Add<Example1>(0, 1, 0);
		fishing.lengthOfLineRenderer = 3;
		fishing._point = new[] { Go("A").transform, Go("B", 1, 1, 1).transform, Go("C", 2, 2, 2).transform };
		fishing._move = true;
		var check = Add<Inputcheck>();
		check._speed = 1;
		check._target = Go("Cast", 0, 0, 5).transform;
		check._finalTarget = Go("Final", 0, 0, -5).transform;
		check._finalTarget1 = Go("Up", 0, 10, -5).transform;
		Engine.Run(1);
		// Inputcheck moves toward Cast at 1 a second and so is at (0,0,1) after 1 s. Example1's
		// line runs from its own position (0,1,0) to C.
		Near(new Vector3(0, 0, 1), check.transform.position, 0.01f);
		points = Points(fishing);
		Assert.Equal(3, points.Length);
		Near(new Vector3(0, 1, 0), points[0]);
		Near(new Vector3(2, 2, 2), points[2]);
		Near(0.025f, fishing.GetComponent<LineRenderer>().startWidth);
		check._firstTarget = true;
		check.transform.position = new Vector3(0, 0, -5);
		Engine.Frame();
		// Reaching _finalTarget with _firstTarget set raises the manager's _secondMoveStop and
		// cuts the line to 2 points.
		Assert.True(manager._secondMoveStop);
		Assert.Equal(2, Points(fishing).Length);
		manager._moveUp = true;
		Engine.Run(0.5f);
		// _moveUp then sends Inputcheck toward Up at 10 a second, reaching (0,5,−5) in 0.5 s.
		Near(new Vector3(0, 5, -5), check.transform.position, 0.01f);
	}

	[Fact]
	public void ScoreManager_keeps_the_coins_in_TotalCoins()
	{
		// TotalCoins is read and written on every call: 10 + 5 = 15, then 15 − 20 = −5 with no
		// floor at 0. A value set from outside (40) is what GetCoins returns and what AddCoins
		// builds on.
		PlayerPrefs.SetInt("TotalCoins", 10);
		var score = Add<ScoreManager>();
		Engine.Frame();
		Assert.Same(score, ScoreManager.Instance);
		score.AddCoins(5);
		Assert.Equal(15, PlayerPrefs.GetInt("TotalCoins"));
		score.DeductionOfCoins(20);
		Assert.Equal(-5, PlayerPrefs.GetInt("TotalCoins"));
		PlayerPrefs.SetInt("TotalCoins", 40);
		Assert.Equal(40, score.GetCoins());
		score.AddCoins(1);
		Assert.Equal(41, PlayerPrefs.GetInt("TotalCoins"));
	}

	[Fact]
	public void SoundControll_follows_VolumeValue_and_plays_its_clips()
	{
		// VolumeValue 1 makes the first frame set the listener volume to 0. AudioListnerPlay later
		// turns it back to 1 and stores 0.
		PlayerPrefs.SetInt("VolumeValue", 1);
		var sound = Sound();
		Engine.Frame();
		Assert.Same(sound, SoundControll._instances);
		Assert.Equal(0, AudioListener.volume);
		sound.currentSoundValue = 1;
		Assert.Same(sound._BgMusicClip[1], sound._bgAudioSource.clip);
		Assert.True(sound._bgAudioSource.isPlaying);
		sound.PlaySfx(SoundControll.eSfxClipType.generalButton);
		Assert.Same(sound._SoundClip[0], sound._currentSoundAudioSource.clip);
		Assert.True(sound._currentSoundAudioSource.isPlaying);
		sound.WheelAudioPlay();
		Assert.True(sound._wheelAudioSource.isPlaying);
		// A tap mutes the wheel source (volume 0) until WheelAudioResume.
		InputDriver.MouseDown(Centre);
		InputDriver.MouseUp();
		Engine.Run(0.04f);
		Assert.Equal(0, sound._wheelAudioSource.volume);
		sound.WheelAudioResume();
		Assert.Equal(1, sound._wheelAudioSource.volume);
		sound.AudioListnerPlay();
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal(0, PlayerPrefs.GetInt("VolumeValue"));
	}

	[Fact]
	public void SoundManager_starts_sound_on_at_first_and_stays_quiet_when_off()
	{
		var on = Add<SoundManager>();
		// Adding the first SoundManager stores "soundon" for the missing key before any frame. The
		// last one made becomes SoundManager.instance, and the one made under "soundoff" plays
		// nothing on a click.
		Assert.Equal("soundon", PlayerPrefs.GetString("sound"));
		on.CurrentAudio = Go("Click").AddComponent<AudioSource>();
		on._BtnClick = new AudioClip();
		Engine.Frame();
		PlayerPrefs.SetString("sound", "soundoff");
		var off = Add<SoundManager>();
		off.CurrentAudio = Go("Click2").AddComponent<AudioSource>();
		off._BtnClick = new AudioClip();
		Engine.Frame();
		Assert.Same(off, SoundManager.instance);
		on._BtnClicked();
		Assert.Same(on._BtnClick, on.CurrentAudio.clip);
		Assert.True(on.CurrentAudio.isPlaying);
		off._BtnClicked();
		Assert.False(off.CurrentAudio.isPlaying);
	}

	[Fact]
	public void EventManager_triggers_reach_their_subscribers_and_Home_clears_the_tracked_objects()
	{
		// The events are static, so they are cleared before and, in finally, after; otherwise
		// subscribers would outlive the test.
		Session.ClearEvents();
		try
		{
			var events = Add<EventManager>();
			// EventManager switches itself off when added and registers as EventManager.instances.
			// A trigger with no subscriber does nothing.
			Assert.False(events.enabled);
			Assert.Same(events, EventManager.instances);
			EventManager.GameStartTrigger();   // no subscriber: nothing happens
			var calls = new List<string>();
			EventManager.GameStart += () => calls.Add("start");
			EventManager.Home += () => calls.Add("home " + EventManager.ActiveObjects.Count);
			EventManager.GameOver += () => calls.Add("over");
			EventManager.Resume += () => calls.Add("resume");
			EventManager.Pause += () => calls.Add("pause");
			EventManager.Des += () => calls.Add("des");
			var junk = Go("Junk");
			EventManager.ActiveObjects.Add(junk);
			// Home runs after ActiveObjects is emptied ("home 0"), and the junk object that was
			// listed there is gone by the next frame.
			EventManager.GameStartTrigger();
			EventManager.HomeTrigger();
			EventManager.GameOverTrigger();
			EventManager.PauseTrigger();
			EventManager.ResumeTrigger();
			EventManager.Dest();
			Assert.Equal(new[] { "start", "home 0", "over", "pause", "resume", "des" }, calls);
			Engine.Frame();
			Assert.False(junk);

			var screens = Add<ScreenManager>();
			events.AddScreenManager(screens);
			events.SetScreensDiabled();
			Assert.True(screens.mbInputDisabled);
			events.SetScreensEnabled();
			Assert.False(screens.mbInputDisabled);
		}
		finally { Session.ClearEvents(); }
	}

	// ---------- helpers ----------

	static GameObject Go(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
	{
		var go = new GameObject(name);
		// The parent is set first because its setter keeps the world position. localPosition set
		// afterwards then makes x, y and z relative to the parent.
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// The GameObject is named after the component type, for example "ThrowThread".
	/// </summary>
	static T Add<T>(float x = 0, float y = 0, float z = 0) where T : Component => Go(typeof(T).Name, x, y, z).AddComponent<T>();

	static T WithRenderer<T>(string name) where T : Component
	{
		var go = Go(name);
		// The Renderer goes on before the component, so it is already there when the component
		// first looks for it.
		go.AddComponent<Renderer>();
		return go.AddComponent<T>();
	}

	// A prefab: kept inactive under an inactive root, as the scene keeps them.
	static GameObject Prefab(string name)
	{
		var root = new GameObject("Prefabs");
		// Only the root is switched off. The prefab itself stays activeSelf but is inactive in the
		// hierarchy.
		root.SetActive(false);
		return Go(name, parent: root);
	}

	static Camera MainCamera()
	{
		var go = Go("Main Camera", 0, 0, -10);
		// Tagged MainCamera and set 10 back on z, facing the objects the tests place at the
		// origin.
		go.tag = "MainCamera";
		return go.AddComponent<Camera>();
	}

	static GUIText Text(string name, int size)
	{
		var text = Go(name).AddComponent<GUIText>();
		text.fontSize = size;
		return text;
	}

	// The round's manager as a holder of the flags the movers read; kept inactive, so it runs nothing.
	static GameManager Manager()
	{
		var go = new GameObject("GameManager");
		go.SetActive(false);
		// Assigned to GameManager.instance here, since the movers read the flags through it.
		return GameManager.instance = go.AddComponent<GameManager>();
	}

	static SoundControll Sound()
	{
		var sound = Add<SoundControll>();
		AudioSource Source(string name) => Go(name, parent: sound.gameObject).AddComponent<AudioSource>();
		// Four effect clips and two music clips, so the indices the tests use (up to 2 and 1)
		// exist. The wheel source starts with the _wheel clip.
		sound._SoundClip = new[] { new AudioClip(), new AudioClip(), new AudioClip(), new AudioClip() };
		sound._BgMusicClip = new[] { new AudioClip(), new AudioClip() };
		sound._bgAudioSource = Source("Music");
		sound._currentSoundAudioSource = Source("Sfx");
		sound._wheelAudioSource = Source("Wheel");
		sound._wheelAudioSource.clip = sound._wheel = new AudioClip();
		return sound;
	}

	// A rope hung from a kinematic anchor at the origin to a hook prefab 10 below; Awake builds it
	// once the object is active, after its fields are set.
	static LineRope Rope()
	{
		var hook = Prefab("Hook");
		hook.transform.position = new Vector3(0, -10, 0);
		var go = new GameObject("Rope");
		go.SetActive(false);
		var rope = go.AddComponent<LineRope>();
		go.GetComponent<Rigidbody>().isKinematic = true;
		rope._target = hook;
		go.SetActive(true);
		return rope;
	}

	/// <summary>
	/// Counts the engine's objects whose name matches exactly, for example "Sparks(Clone)".
	/// </summary>
	static int Count(string name) => Engine.Objects.Count(o => o.name == name);

	// A component's own state that it keeps to itself.
	static T Get<T>(object o, string field)
	{
		// Walks up the base types because GetField does not return private fields declared in a
		// base class. When no class has the field, MissingFieldException is thrown.
		for (var t = o.GetType(); t != null; t = t.BaseType)
		{
			var f = t.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (f != null) return (T)f.GetValue(o);
		}
		throw new MissingFieldException(o.GetType().Name, field);
	}

	static Vector3[] Points(Component c)
	{
		var line = c.GetComponent<LineRenderer>();
		// One entry per LineRenderer position, in order.
		return Enumerable.Range(0, line.positionCount).Select(line.GetPosition).ToArray();
	}
	static Material Mat(Component c) => c.GetComponent<Renderer>().material;

	static void Near(float expected, float actual, float tolerance = 1e-3f) =>
		Assert.True(Math.Abs(expected - actual) <= tolerance, "expected " + expected + ", got " + actual);

	static void Near(Vector3 expected, Vector3 actual, float tolerance = 1e-3f) =>
		Assert.True(Vector3.Distance(expected, actual) <= tolerance, "expected " + expected.x + "," + expected.y + "," + expected.z
			+ ", got " + actual.x + "," + actual.y + "," + actual.z);

	static void RectIs(float x, float y, float width, float height, Rect r, string at = "") =>
		Assert.True(Math.Abs(r.x - x) < 1e-4f && Math.Abs(r.y - y) < 1e-4f && Math.Abs(r.width - width) < 1e-4f && Math.Abs(r.height - height) < 1e-4f,
			at + " expected " + x + "," + y + "," + width + "," + height + ", got " + r.x + "," + r.y + "," + r.width + "," + r.height);
}
