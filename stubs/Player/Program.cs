// The player: it plays Unity's part (the engine's player) for GameScene. It builds the scene, runs
// the frame loop at a fixed step and takes the user's hands from typed commands on standard input,
// one a line (see README.md). Debug.Log lines go to standard output as they happen; after each
// command the player prints the screens then loaded.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Player
{
	static int Main(string[] args)
	{
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--seed") UnityEngine.Random.InitState(int.Parse(args[i + 1]));
			else if (args[i] == "--prefs") PlayerPrefs.path = args[i + 1];
			else { Console.Error.WriteLine("usage: Player [--seed N] [--prefs FILE]"); return 2; }
		}
		Start();
		PrintScreens();
		string line;
		while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) continue;
			if (Console.IsInputRedirected) Console.WriteLine("> " + line);
			try { Do(line); }
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) { Console.WriteLine("bad argument: " + line); }
			if (!Engine.HasQuit) PrintScreens();
		}
		if (!Engine.HasQuit) Application.Quit();
		Console.WriteLine("player: quit");
		return 0;
	}

	// Builds the scene and lets it run its first second (the tests start here too).
	public static void Start()
	{
		Engine.step = 0.02f;
		GameScene.Build();
		Run(1f);
	}

	static List<string> sPassed = new List<string>(), sBefore = new List<string>();

	// One frame, noting the screens that show, so those that come and go within a command are told.
	static void Frame()
	{
		Engine.Frame();
		foreach (string n in ScreenNames()) if (!sPassed.Contains(n)) sPassed.Add(n);
	}

	static void Run(float seconds)
	{
		for (float end = Time.time + seconds - Engine.step / 2; Time.time < end && !Engine.HasQuit; ) Frame();
	}

	public static void Do(string line)
	{
		sPassed.Clear();
		sBefore = ScreenNames().ToList();
		string[] w = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		string arg = w.Length > 1 ? w[1].Trim() : "";
		switch (w[0])
		{
			case "tap": Tap(arg); break;
			case "down": InputDriver.MouseDown(Point(arg)); Frame(); break;
			case "move": InputDriver.MouseMove(Point(arg)); Frame(); break;
			case "up": InputDriver.MouseUp(); Frame(); break;
			case "reel": Reel(F(arg)); break;
			case "key": Key(arg); break;
			case "wait": Run(F(arg)); break;
			case "look": Look(); break;
			case "prefs": Prefs(); break;
			case "quit": Application.Quit(); break;
			default: Console.WriteLine("unknown command; commands: tap NAME, down X Y, move X Y, up, reel SECONDS, key escape|left|right|space, wait SECONDS, look, prefs, quit"); break;
		}
	}

	static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	static Vector3 Point(string arg)
	{
		string[] xy = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		return new Vector3(F(xy[0]), F(xy[1]), 0);
	}

	// ---- Tapping: a press held two frames, a release, then a second for the screens to move.

	static void Tap(string name)
	{
		Vector3? at = GuiPoint(name) ?? ColliderPoint(name);
		if (at == null) { Console.WriteLine("tap: no visible button or collider named " + name); return; }
		Console.WriteLine("tap " + name + " at (" + at.Value.x.ToString("0") + ", " + at.Value.y.ToString("0") + ")");
		InputDriver.MouseDown(at.Value);
		Frame();
		Frame();
		InputDriver.MouseUp();
		Frame();
		Run(1f);
	}

	static bool Visible(GUIElement e) => e != null && e.enabled && e.gameObject.activeInHierarchy;

	// Where a GUIElement sits on the screen: its position in viewport units plus its pixel inset.
	static Rect ScreenRect(GUIElement e)
	{
		Vector3 p = e.transform.position;
		Rect r = e.pixelInset;
		return new Rect(p.x * Screen.width + r.x, p.y * Screen.height + r.y, r.width, r.height);
	}

	// The centre of the visible GUITexture or GUIText of that name (the newest, when several are).
	static Vector3? GuiPoint(string name)
	{
		GUIElement found = null;
		foreach (GameObject go in Engine.Objects)
			if (go.name == name && go.activeInHierarchy)
				foreach (GUIElement e in go.GetComponents<GUIElement>())
					if (Visible(e) && e.pixelInset.width > 0 && e.pixelInset.height > 0) found = e;
		if (found == null) return null;
		Rect r = ScreenRect(found);
		return new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0);
	}

	static List<Camera> Cameras()
	{
		List<Camera> cams = new List<Camera>();
		foreach (GameObject go in Engine.Objects)
			if (go.activeInHierarchy)
				foreach (Camera c in go.GetComponents<Camera>())
					if (c.enabled) cams.Add(c);
		Camera main = Camera.main;
		return cams.OrderBy(c => c == main ? 0 : 1).ThenByDescending(c => c.depth).ToList();
	}

	static bool InView(Camera cam, Vector3 s)
	{
		Rect v = cam.rect;
		return s.z > 0 && s.x >= v.x * Screen.width && s.x <= (v.x + v.width) * Screen.width
			&& s.y >= v.y * Screen.height && s.y <= (v.y + v.height) * Screen.height;
	}

	// The screen point of the collider of that name, seen by a camera whose ray from there hits it.
	static Vector3? ColliderPoint(string name)
	{
		foreach (GameObject go in Engine.Objects)
		{
			if (go.name != name || !go.activeInHierarchy) continue;
			foreach (Collider col in go.GetComponents<Collider>())
			{
				Vector3 centre = go.transform.position + (col is BoxCollider b ? b.center : Vector3.zero);
				foreach (Camera cam in Cameras())
				{
					Vector3 s = cam.WorldToScreenPoint(centre);
					if (!InView(cam, s)) continue;
					s.z = 0;
					if (Physics.Raycast(cam.ScreenPointToRay(s), out RaycastHit hit, 1000f) && hit.collider == col) return s;
				}
			}
		}
		return null;
	}

	static void Key(string name)
	{
		KeyCode k;
		switch (name)
		{
			case "escape": k = KeyCode.Escape; break;
			case "left": k = KeyCode.LeftArrow; break;
			case "right": k = KeyCode.RightArrow; break;
			case "space": k = KeyCode.Space; break;
			default: Console.WriteLine("key: escape, left, right or space"); return;
		}
		InputDriver.PressKey(k);
		Frame();
		Run(1f);
	}

	// ---- Reeling: a drag round the reel's screen centre, on the plane ReelControler's ray must hit
	// (a collider whose name holds "Plane", seen from Camera.main), turning the way that reels in:
	// ReelControler reels in while the reel's angle (the finger's angle round the reel, in world
	// units at the reel's depth through its camera) does not grow (mAngleChange <= 0 clears _moveThread).

	static void Reel(float seconds)
	{
		ReelControler rc = null;
		foreach (GameObject go in Engine.Objects)
			if (go.activeInHierarchy && go.GetComponent<ReelControler>() is ReelControler r && r.enabled) rc = r;
		if (rc == null || rc.camera == null || rc._ReelObject == null) { Console.WriteLine("reel: no reel in play"); return; }
		Camera cam = rc.camera;
		Vector3 c = cam.WorldToScreenPoint(rc._ReelObject.position);
		float radius = 0;
		for (float f = 0.2f; f > 0.01f; f -= 0.01f)
			if (OnPlane(c, f * Screen.height)) { radius = f * Screen.height; break; }
		if (radius == 0) { Console.WriteLine("reel: no plane round the reel at (" + c.x.ToString("0") + ", " + c.y.ToString("0") + ")"); return; }
		float d = WorldAngle(rc, c, radius, 0.1f) - WorldAngle(rc, c, radius, 0f);
		float dir = (d > 0 && d < Mathf.PI) || d < -Mathf.PI ? -1f : 1f;   // against the growing angle
		Console.WriteLine("reel round (" + c.x.ToString("0") + ", " + c.y.ToString("0") + "), radius " + radius.ToString("0") + ", " + (dir < 0 ? "clockwise" : "anticlockwise") + " on the screen");
		float omega = Mathf.PI;   // half a turn a second
		float a = 0f, end = Time.time + seconds;
		InputDriver.MouseDown(OnCircle(c, radius, a));
		Frame();
		while (Time.time < end - Engine.step / 2 && !Engine.HasQuit)
		{
			a += dir * omega * Engine.step;
			InputDriver.MouseMove(OnCircle(c, radius, a));
			Frame();
		}
		InputDriver.MouseUp();
		Frame();
	}

	static Vector3 OnCircle(Vector3 c, float r, float a) => new Vector3(c.x + r * Mathf.Cos(a), c.y + r * Mathf.Sin(a), 0);

	static bool OnPlane(Vector3 c, float r)
	{
		for (int i = 0; i < 16; i++)
		{
			Ray ray = Camera.main.ScreenPointToRay(OnCircle(c, r, i * Mathf.PI / 8));
			if (!Physics.Raycast(ray, out RaycastHit hit, 100) || !hit.collider.name.Contains("Plane")) return false;
		}
		return true;
	}

	// The angle ReelControler reads for a finger at angle a round the reel's screen centre.
	static float WorldAngle(ReelControler rc, Vector3 c, float r, float a)
	{
		Vector3 s = OnCircle(c, r, a);
		Vector3 w = rc.camera.ScreenToWorldPoint(new Vector3(s.x, s.y, c.z));
		Vector3 p = rc._ReelObject.position;
		return Mathf.Atan2(w.y - p.y, w.x - p.x);
	}

	// ---- What is on the screen.

	// The screen managers of the scene, in creation order.
	static IEnumerable<ScreenManager> Managers() =>
		Engine.Objects.Where(go => go.activeInHierarchy).SelectMany(go => go.GetComponents<ScreenManager>());

	static string Screens()
	{
		List<string> parts = new List<string>();
		foreach (ScreenManager m in Managers())
		{
			GUIItemsManager cur = m.mcurGUIItemsManager;
			string state = cur == null ? "" : cur.State != eGUI_ITEMS_MANAGER_STATE.Settled ? " (" + cur.State + ")" : m.mbInputDisabled ? " (input off)" : "";
			parts.Add(m.name + ": " + (cur != null ? cur.gameObject.name + state : "-"));
		}
		return string.Join(", ", parts);
	}

	static IEnumerable<string> ScreenNames() =>
		Managers().Where(m => m.mcurGUIItemsManager != null).Select(m => m.mcurGUIItemsManager.gameObject.name);

	static void PrintScreens()
	{
		List<string> gone = sPassed.Except(ScreenNames()).Except(sBefore).ToList();
		if (gone.Count > 0) Console.WriteLine("came and went: " + string.Join(", ", gone));
		Console.WriteLine("screens: " + Screens());
	}

	static void Look()
	{
		HashSet<GUIElement> shown = new HashSet<GUIElement>();
		foreach (ScreenManager m in Managers())
		{
			GUIItemsManager cur = m.mcurGUIItemsManager;
			if (cur == null) continue;
			Console.WriteLine("[" + m.name + "] " + cur.gameObject.name);
			Elements(cur.gameObject.GetComponentsInChildren<GUIElement>(), shown);
		}
		List<GUIElement> rest = new List<GUIElement>();
		foreach (GameObject go in Engine.Objects)
			if (go.activeInHierarchy)
				rest.AddRange(go.GetComponents<GUIElement>().Where(e => !shown.Contains(e)));
		if (rest.Count > 0) { Console.WriteLine("[elsewhere]"); Elements(rest, shown); }
		List<string> texts = new List<string>();
		List<Camera> cams = Cameras();
		foreach (GameObject go in Engine.Objects)
			if (go.activeInHierarchy)
				foreach (TextMesh t in go.GetComponents<TextMesh>())
					if (cams.Any(cam => (cam.cullingMask & (1 << go.layer)) != 0 && InView(cam, cam.WorldToScreenPoint(go.transform.position))))
						texts.Add(go.name + "=\"" + t.text + "\"");
		if (texts.Count > 0) Console.WriteLine("3D texts: " + string.Join(", ", texts));
		StrengthBar bar = GameManager.instance != null ? GameManager.instance._strengthbar : null;
		if (bar != null && bar._lineBar.gameObject.activeInHierarchy)
			Console.WriteLine("bars: line " + bar._lineTarget.localScale.x.ToString("0.00") + ", fish " + bar._fishTarget.localScale.x.ToString("0.00"));
	}

	static void Elements(IEnumerable<GUIElement> all, HashSet<GUIElement> shown)
	{
		List<string> buttons = new List<string>(), images = new List<string>(), texts = new List<string>();
		foreach (GUIElement e in all)
		{
			if (!shown.Add(e) || !Visible(e)) continue;
			if (e is GUIText t) texts.Add(e.gameObject.name + "=\"" + t.text + "\"");
			else (e.GetComponent<GUIItemButton>() != null ? buttons : images).Add(e.gameObject.name + Shows((GUITexture)e));
		}
		if (buttons.Count > 0) Console.WriteLine("  buttons: " + string.Join(", ", buttons));
		if (images.Count > 0) Console.WriteLine("  images: " + string.Join(", ", images));
		if (texts.Count > 0) Console.WriteLine("  texts: " + string.Join(", ", texts));
	}

	// The texture a GUITexture shows, when it is not the one named after its object.
	static string Shows(GUITexture t) => t.texture == null ? " (no texture)" : t.texture.name == t.gameObject.name || string.IsNullOrEmpty(t.texture.name) ? "" : " (" + t.texture.name + ")";

	static void Prefs()
	{
		if (!File.Exists(PlayerPrefs.path)) { Console.WriteLine("prefs: none yet (" + PlayerPrefs.path + ")"); return; }
		Console.WriteLine("prefs (" + PlayerPrefs.path + "):");
		foreach (string l in File.ReadAllLines(PlayerPrefs.path))
		{
			string[] f = l.Split('\t');   // type, key, value
			Console.WriteLine("  " + (f.Length == 3 ? f[1] + " = " + f[2] : l));
		}
	}
}
