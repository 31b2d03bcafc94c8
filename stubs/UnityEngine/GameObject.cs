// A plain stand-in for Unity's engine (nothing drawn or heard): GameObject and Instantiate's cloning.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> mComps = new List<Component>();
		internal bool mActive = true;
		internal readonly int mSeq;
		readonly Transform mTransform;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			mSeq = Engine.NextSeq();
			Engine.sObjects.Add(this);
			mTransform = new Transform();
			Attach(mTransform);
		}
		internal void Attach(Component c)
		{
			c.mGo = this;
			c.mSeq = Engine.NextSeq();
			mComps.Add(c);
			Engine.sComps.Add(c);
		}
		public Transform transform => mTransform;
		public GameObject gameObject => this;
		/// <summary>
		/// Any int is accepted as a layer here. Unity accepts only layers 0 to 31 and logs an error
		/// for anything else.
		/// </summary>
		public int layer { get; set; }
		/// <summary>
		/// Any string is accepted as a tag here. Unity rejects a tag that isn't defined in the
		/// project's tag list.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public bool active { get => activeInHierarchy; set => SetActive(value); }
		public bool activeSelf => mActive;
		public bool activeInHierarchy => mActive && !mDestroyed && (mTransform.mParent == null || mTransform.mParent.mGo.activeInHierarchy);
		public void SetActive(bool value)
		{
			if (mActive == value) return;
			mActive = value;
			Engine.RefreshTree(this);
		}
		public T GetComponent<T>()
		{
			foreach (var c in mComps) if (c is T t) return t;
			return default;
		}
		public T[] GetComponents<T>() => mComps.OfType<T>().ToArray();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var list = new List<T>();
			Gather(this, list, includeInactive);
			return list.ToArray();
		}
		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
		static void Gather<T>(GameObject go, List<T> list, bool includeInactive)
		{
			if (!includeInactive && !go.activeInHierarchy) return;
			list.AddRange(go.mComps.OfType<T>());
			foreach (var child in go.mTransform.mChildren) Gather(child.mGo, list, includeInactive);
		}
		public T AddComponent<T>() where T : Component => (T)Add(typeof(T));
		Component Add(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (r.mType != null && !mComps.Any(r.mType.IsInstanceOfType)) Add(r.mType);
			var c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			Engine.Refresh(c);
			return c;
		}
		public static GameObject Find(string name)
		{
			// Only an exact name match on a live, active object is found here. Unity's
			// GameObject.Find also reads a name that contains '/' as a path through the hierarchy.
			foreach (var go in Engine.sObjects)
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}
	}

	// Instantiate: the whole hierarchy is cloned; components are made fresh (initialisers run), then their
	// serialized fields are copied, references into the cloned hierarchy pointing to the clones.
	static class Cloner
	{
		static readonly Dictionary<Type, FieldInfo[]> sFields = new Dictionary<Type, FieldInfo[]>();
		static readonly Assembly sUnity = typeof(Object).Assembly;

		internal static Object Of(Object original, bool placed, Vector3 position, Quaternion rotation)
		{
			if (original is null) throw new ArgumentException("The Object you want to instantiate is null.");
			var src = original as GameObject ?? (original as Component)?.gameObject;
			if (src is null)
			{
				var copy = original.Copy();
				copy.mDestroyed = false;
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<Object, Object>();
			var pairs = new List<(Component, Component)>();
			var root = Build(src, null, map, pairs);
			root.name = src.name + "(Clone)";
			var t = root.transform;
			t.mPos = placed ? position : src.transform.position;
			t.mRot = placed ? rotation : src.transform.rotation;
			t.mScale = src.transform.lossyScale;
			foreach (var (a, b) in pairs)
			{
				if (a is Behaviour ba) ((Behaviour)b).mEnabled = ba.mEnabled;
				foreach (var f in Fields(a.GetType())) f.SetValue(b, Value(f.GetValue(a), map, 0));
			}
			Engine.RefreshTree(root);
			return original is GameObject ? root : map[original];
		}

		static GameObject Build(GameObject src, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
		{
			var go = new GameObject(src.name) { mActive = src.mActive, tag = src.tag, layer = src.layer };
			Transform s = src.transform, t = go.transform;
			map[src] = go;
			map[s] = t;
			t.CopyFrom(s);
			if (parent != null) { t.mParent = parent; parent.mChildren.Add(t); }
			foreach (var c in src.mComps)
			{
				if (c is Transform) continue;
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				go.Attach(n);
				map[c] = n;
				pairs.Add((c, n));
			}
			foreach (var child in s.mChildren.ToArray()) Build(child.mGo, t, map, pairs);
			return go;
		}

		// Serialized fields: a script's public or [SerializeField] ones of serializable types (not static,
		// readonly or [NonSerialized]); every non-[NonSerialized] field of the engine's own types.
		static FieldInfo[] Fields(Type type)
		{
			if (sFields.TryGetValue(type, out var found)) return found;
			var list = new List<FieldInfo>();
			for (var k = type; k != null && k != typeof(MonoBehaviour) && k != typeof(Behaviour) && k != typeof(Component); k = k.BaseType)
				foreach (var f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsDefined(typeof(NonSerializedAttribute)) && (k.Assembly == sUnity || (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && !f.IsInitOnly && Serializable(f.FieldType, true)))
						list.Add(f);
			return sFields[type] = list.ToArray();
		}

		static bool Serializable(Type t, bool allowList)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || t.Assembly == sUnity) return true;
			if (t.IsArray) return allowList && t.GetArrayRank() == 1 && Serializable(t.GetElementType(), false);
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return allowList && Serializable(t.GetGenericArguments()[0], false);
			return t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly && !typeof(Delegate).IsAssignableFrom(t) && !t.IsAbstract;
		}

		static object Value(object v, Dictionary<Object, Object> map, int depth)
		{
			if (v == null) return null;
			if (v is Object o) return map.TryGetValue(o, out var c) ? c : o;
			var t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || v is string || depth > 10 || t.IsValueType && t.Assembly == sUnity) return v;
			if (v is Array a)
			{
				var r = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) r.SetValue(Value(a.GetValue(i), map, depth + 1), i);
				return r;
			}
			if (v is IList l && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var r = (IList)Activator.CreateInstance(t);
				foreach (var x in l) r.Add(Value(x, map, depth + 1));
				return r;
			}
			var n = t.IsValueType ? Activator.CreateInstance(t)
				: t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)?.Invoke(null) ?? RuntimeHelpers.GetUninitializedObject(t);
			foreach (var f in Fields(t)) f.SetValue(n, Value(f.GetValue(v), map, depth + 1));
			return n;
		}
	}
}
