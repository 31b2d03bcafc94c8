// A plain stand-in for Unity's engine (nothing drawn or heard): the frame loop, messages, coroutines, Invoke, Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static float step = 0.02f;
		public static bool HasQuit { get; internal set; }
		public static IEnumerable<GameObject> Objects => sObjects.Where(o => !o.mDestroyed).ToArray();

		internal static readonly List<GameObject> sObjects = new List<GameObject>();   // creation order
		internal static readonly List<Component> sComps = new List<Component>();
		static readonly List<Coroutine> sCoroutines = new List<Coroutine>();
		static readonly List<Invocation> sInvokes = new List<Invocation>();
		static readonly List<(Object obj, double due)> sDestroys = new List<(Object, double)>();
		static readonly Dictionary<(Type, string), MethodInfo> sMethods = new Dictionary<(Type, string), MethodInfo>();
		internal static double sTime;
		internal static float sDelta;
		static int sFrame, sSeq;
		static GameObject sMouseTarget;
		const double Eps = 1e-5;

		class Invocation { public MonoBehaviour owner; public string name; public double due; public float rate; public bool done; }

		internal static int NextSeq() => ++sSeq;

		// One frame: time, input, Start (again for what Start made), physics, mouse messages, Update, coroutines
		// and Invokes, LateUpdate, OnGUI, end-of-frame coroutines, deferred destroys, one-frame input flags cleared.
		public static void Frame()
		{
			sFrame++;
			// Time always advances by exactly step each frame. Unity measures the real length of
			// each frame, so its deltaTime varies from frame to frame.
			sTime += step;
			sDelta = step;
			Input.Take();
			for (int pass = 0; pass < 10 && Starts(); pass++) { }
			// Physics runs one step of the frame's length per frame, and no FixedUpdate message is
			// sent. Unity may run zero or several fixed steps in a frame and calls FixedUpdate
			// before each one.
			Physics.Step(step);
			MouseEvents();
			Each("Update");
			Coroutines(false);
			Invokes();
			Each("LateUpdate");
			Each("OnGUI");
			Coroutines(true);
			Destroys();
			Input.EndFrame();
		}

		public static void Run(float seconds)
		{
			double end = sTime + seconds - Eps;
			while (sTime < end && !HasQuit) Frame();
		}

		public static void Reset()
		{
			foreach (var go in sObjects.ToArray()) if (go.transform.mParent is null) DestroyNow(go);
			foreach (var go in sObjects) go.mDestroyed = true;
			foreach (var c in sComps) c.mDestroyed = true;
			sObjects.Clear(); sComps.Clear(); sCoroutines.Clear(); sInvokes.Clear(); sDestroys.Clear();
			sTime = 0; sDelta = 0; sFrame = 0;
			sMouseTarget = null;
			HasQuit = false;
			Input.Clear();
		}

		// ---------- messages ----------
		// The most derived method of that name, of any access, without parameters.
		static MethodInfo Method(Type type, string name)
		{
			if (sMethods.TryGetValue((type, name), out var m)) return m;
			for (var k = type; m == null && k != null && k != typeof(MonoBehaviour); k = k.BaseType)
				m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && !x.IsGenericMethodDefinition && x.GetParameters().Length == 0);
			return sMethods[(type, name)] = m;
		}

		// Calls a message; like Unity, an exception in a script is reported and the frame goes on.
		internal static object Call(Component c, string name, bool needed = false)
		{
			var m = c is MonoBehaviour ? Method(c.GetType(), name) : null;
			if (m == null)
			{
				if (needed) Console.Error.WriteLine("Trying to call method " + c.GetType().Name + "." + name + " that couldn't be found.");
				return null;
			}
			try { return m.Invoke(c, null); }
			catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); return null; }
		}

		static void Each(string message)
		{
			foreach (var c in sComps.ToArray())
				if (c.mStarted && c.mOn && !c.mDestroyed) Call(c, message);
		}

		static bool Starts()
		{
			bool any = false;
			foreach (var c in sComps.ToArray())
			{
				if (!(c is MonoBehaviour m) || c.mStarted || !c.mOn || c.mDestroyed) continue;
				any = true;
				c.mStarted = true;
				if (Call(c, "Start") is IEnumerator e) StartCoroutine(m, e, null);
			}
			return any;
		}

		// Brings a component in line with its object's state: Awake on first activation, then OnEnable or
		// OnDisable on a change; coroutines end when the object goes inactive.
		internal static void Refresh(Component c)
		{
			if (c.mDestroyed || c.mGo is null) return;
			if (!c.mAwoken && c.mGo.activeInHierarchy)
			{
				c.mAwoken = true;
				Call(c, "Awake");
			}
			if (c.mDestroyed) return;
			bool active = c.mGo.activeInHierarchy, on = c.mAwoken && active && c.Enabled;
			if (on != c.mOn)
			{
				c.mOn = on;
				c.Switched(on);
				Call(c, on ? "OnEnable" : "OnDisable");
			}
			if (!active && c is MonoBehaviour) StopCoroutines(c, null);
		}

		internal static void RefreshTree(GameObject go)
		{
			foreach (var c in Subtree(go)) Refresh(c);
		}

		static List<Component> Subtree(GameObject go)
		{
			var list = new List<Component>();
			void Walk(Transform t) { list.AddRange(t.mGo.mComps); foreach (var ch in t.mChildren) Walk(ch); }
			Walk(go.transform);
			list.Sort((a, b) => a.mSeq.CompareTo(b.mSeq));
			return list;
		}

		// ---------- mouse messages to the collider under the mouse, seen from Camera.main ----------
		static void MouseEvents()
		{
			if (!Input.sDown && !Input.sUp) return;
			GameObject hit = null;
			var cam = Camera.main;
			if (cam != null && cam.Pixels.Contains(Input.mousePosition) && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out var h, 1000))
				hit = h.collider.gameObject;
			if (Input.sDown)
			{
				sMouseTarget = hit;
				if (hit != null) foreach (var c in hit.mComps.ToArray()) Call(c, "OnMouseDown");
			}
			// Only OnMouseDown and OnMouseUpAsButton are sent here. Unity also sends OnMouseUp on
			// release to the collider that got OnMouseDown, as well as OnMouseDrag, OnMouseEnter,
			// OnMouseOver and OnMouseExit, none of which this stub sends.
			if (Input.sUp)
			{
				if (hit != null && hit == sMouseTarget) foreach (var c in hit.mComps.ToArray()) Call(c, "OnMouseUpAsButton");
				sMouseTarget = null;
			}
		}

		// ---------- coroutines ----------
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (routine == null) return null;
			if (!owner.mGo.activeInHierarchy)
			{
				Console.Error.WriteLine("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { mOwner = owner, mName = name };
			co.mStack.Push(routine);
			sCoroutines.Add(co);
			Advance(co);
			return co;
		}

		// Runs a coroutine to its next yield and notes what it waits for.
		static void Advance(Coroutine co)
		{
			while (!co.mDone && co.mStack.Count > 0)
			{
				var top = co.mStack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Console.Error.WriteLine(e); break; }
				if (co.mDone) return;
				if (!more) { co.mStack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator nested) { co.mStack.Push(nested); continue; }
				co.mEnd = y is WaitForEndOfFrame;
				co.mFrame = co.mEnd ? sFrame : sFrame + 1;
				co.mUntil = y is WaitForSeconds w ? sTime + w.mSeconds : 0;
				co.mWait = y as Coroutine;
				return;
			}
			co.mDone = true;
		}

		static void Coroutines(bool endOfFrame)
		{
			foreach (var co in sCoroutines.ToArray())
			{
				if (co.mOwner.mDestroyed) co.mDone = true;
				if (co.mDone || co.mEnd != endOfFrame || co.mFrame > sFrame) continue;
				if (co.mUntil > sTime + Eps || co.mWait != null && !co.mWait.mDone) continue;
				Advance(co);
			}
			sCoroutines.RemoveAll(co => co.mDone);
		}

		internal static void StopCoroutines(Component owner, string name)
		{
			foreach (var co in sCoroutines)
				if (co.mOwner == owner && (name == null || co.mName == name)) co.mDone = true;
		}

		// ---------- Invoke ----------
		internal static void AddInvoke(MonoBehaviour owner, string name, float time, float rate) =>
			sInvokes.Add(new Invocation { owner = owner, name = name, due = sTime + time, rate = rate });

		static void Invokes()
		{
			foreach (var i in sInvokes.ToArray())
			{
				if (i.done || i.owner.mDestroyed || i.due > sTime + Eps) continue;
				if (i.rate < 0) i.done = true;
				else i.due += Math.Max(i.rate, Eps);
				Call(i.owner, i.name, true);
			}
			sInvokes.RemoveAll(i => i.done || i.owner.mDestroyed);
		}

		// ---------- Destroy ----------
		internal static void Destroy(Object obj, float t)
		{
			if (!(obj is null)) sDestroys.Add((obj, sTime + t));
		}

		static void Destroys()
		{
			for (int pass = 0; pass < 100; pass++)
			{
				var due = sDestroys.Where(d => d.due <= sTime + Eps).ToList();
				if (due.Count == 0) break;
				sDestroys.RemoveAll(d => d.due <= sTime + Eps);
				foreach (var d in due) DestroyNow(d.obj);
			}
			sObjects.RemoveAll(o => o.mDestroyed);
			sComps.RemoveAll(c => c.mDestroyed);
		}

		// OnDisable and OnDestroy run, children go with their parent, the object leaves its parent.
		static void DestroyNow(Object obj)
		{
			if (obj.mDestroyed) return;
			if (obj is GameObject go)
			{
				var comps = Subtree(go);
				foreach (var c in comps) if (c.mOn && !c.mDestroyed) { c.mOn = false; c.Switched(false); Call(c, "OnDisable"); }
				foreach (var c in comps) if (c.mAwoken && !c.mDestroyed) { c.mAwoken = false; Call(c, "OnDestroy"); }
				go.transform.mParent?.mChildren.Remove(go.transform);
				go.transform.mParent = null;
				foreach (var c in Subtree(go)) { c.mDestroyed = true; c.mGo.mDestroyed = true; }
			}
			else if (obj is Component c)
			{
				// Destroying a Transform is silently ignored here. Unity also refuses to destroy
				// it, but it logs an error that tells you to destroy the GameObject instead.
				if (c is Transform || c.mGo is null) return;
				if (c.mOn) { c.mOn = false; c.Switched(false); Call(c, "OnDisable"); }
				if (c.mAwoken) Call(c, "OnDestroy");
				c.mGo.mComps.Remove(c);
				c.mDestroyed = true;
			}
			else obj.mDestroyed = true;
		}
	}
}
