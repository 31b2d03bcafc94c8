// A plain stand-in for Unity's engine (nothing drawn or heard): objects, components, behaviours, attributes.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string mName;
		internal bool mDestroyed;

		// A component's name is its GameObject's, as in Unity.
		public string name
		{
			get => this is Component c && c.mGo != null ? c.mGo.name : mName;
			set { if (this is Component c && c.mGo != null) c.mGo.name = value; else mName = value; }
		}
		public static Object Instantiate(Object original) => Cloner.Of(original, false, default, default);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Cloner.Of(original, true, position, rotation);
		public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Of(original, false, default, default);
		public static void Destroy(Object obj) => Engine.Destroy(obj, 0);
		public static void Destroy(Object obj, float t) => Engine.Destroy(obj, t);
		public static void DontDestroyOnLoad(Object target) { }   // one scene, never unloaded
		// Unity's fake null: a destroyed object equals null and tests false.
		public static bool operator ==(Object x, Object y)
		{
			bool xn = x is null || x.mDestroyed, yn = y is null || y.mDestroyed;
			return xn || yn ? xn && yn : ReferenceEquals(x, y);
		}
		public static bool operator !=(Object x, Object y) => !(x == y);
		public static implicit operator bool(Object o) => !(o is null) && !o.mDestroyed;
		public override string ToString() => name + " (" + GetType().FullName + ")";
		internal virtual Object Copy() => (Object)MemberwiseClone();
	}

	public class Component : Object
	{
		internal GameObject mGo;
		internal int mSeq;
		internal bool mAwoken, mOn, mStarted;   // Awake done; active and enabled (OnEnable sent); Start done

		public Transform transform => mGo?.transform;
		public GameObject gameObject => mGo;
		public string tag { get => mGo.tag; set => mGo.tag = value; }
		public T GetComponent<T>() => mGo.GetComponent<T>();
		public T[] GetComponents<T>() => mGo.GetComponents<T>();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => mGo.GetComponentsInChildren<T>(includeInactive);
		public T GetComponentInChildren<T>() => mGo.GetComponentInChildren<T>();
		internal virtual bool Enabled => true;
		internal virtual void Switched(bool on) { }   // built-in components follow their active-and-enabled state
		internal bool Live => !mDestroyed && mGo != null && Enabled && mGo.activeInHierarchy;
	}

	public class Behaviour : Component
	{
		internal bool mEnabled = true;
		public bool enabled { get => mEnabled; set { if (mEnabled == value) return; mEnabled = value; Engine.Refresh(this); } }
		internal override bool Enabled => mEnabled;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine, null);
		public Coroutine StartCoroutine(string methodName) => Engine.StartCoroutine(this, Engine.Call(this, methodName, true) as IEnumerator, methodName);
		// As in Unity, only coroutines started by name are stopped by name.
		public void StopCoroutine(string methodName) => Engine.StopCoroutines(this, methodName);
		public void Invoke(string methodName, float time) => Engine.AddInvoke(this, methodName, time, -1);
		public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.AddInvoke(this, methodName, time, repeatRate);
		public static void print(object message) => Debug.Log(message);
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour mOwner;
		internal string mName;
		internal readonly Stack<IEnumerator> mStack = new Stack<IEnumerator>();
		internal Coroutine mWait;
		internal double mUntil;
		internal int mFrame;
		internal bool mEnd, mDone;
	}
	public sealed class WaitForSeconds { internal readonly float mSeconds; public WaitForSeconds(float seconds) { mSeconds = seconds; } }
	public sealed class WaitForEndOfFrame { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute { internal readonly Type mType; public RequireComponent(Type requiredComponent) { mType = requiredComponent; } }
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }
	/// <summary>
	/// The item name passed to ContextMenu below is dropped in this stub, while Unity's attribute
	/// keeps it as the menu item's text.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
}
