// A plain stand-in for Unity's engine (nothing drawn or heard): cameras, GUI elements, renderers, audio, animation, particles, assets.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	// Perspective projection from the camera's transform (looking along +z) into its rect of the screen.
	public sealed class Camera : Behaviour
	{
		public static Camera main => (Camera)Engine.sComps.FirstOrDefault(c => c is Camera && c.mOn && !c.mDestroyed && c.mGo.tag == "MainCamera");
		public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
		public float depth { get; set; }
		public int cullingMask { get; set; } = -1;
		public float fieldOfView { get; set; } = 60;
		internal Rect Pixels => new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height);
		float Tan => (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
		Vector3 View(Vector3 s, float z)
		{
			var p = Pixels;
			float h = z * Tan, w = h * p.width / p.height;
			return new Vector3(((s.x - p.x) / p.width * 2 - 1) * w, ((s.y - p.y) / p.height * 2 - 1) * h, z);
		}
		public Ray ScreenPointToRay(Vector3 position)
		{
			var d = Quaternion.Rotate(transform.rotation, View(position, 1));
			return new Ray(transform.position + d * 0.3f, d);   // from the near plane (0.3)
		}
		public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + Quaternion.Rotate(transform.rotation, View(position, position.z));
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			var l = Quaternion.Rotate(Quaternion.Inverse(transform.rotation), position - transform.position);
			var p = Pixels;
			float h = l.z * Tan, w = h * p.width / p.height;
			return new Vector3(p.x + (l.x / w + 1) / 2 * p.width, p.y + (l.y / h + 1) / 2 * p.height, l.z);
		}
	}

	// At transform.position in viewport units (0 to 1) plus pixelInset in pixels.
	public class GUIElement : Behaviour
	{
		public Rect pixelInset { get; set; }
		public bool HitTest(Vector3 screenPosition)
		{
			if (!enabled || !gameObject.activeInHierarchy) return false;
			Vector3 p = transform.position;
			Rect i = pixelInset;
			return new Rect(p.x * Screen.width + i.x, p.y * Screen.height + i.y, i.width, i.height).Contains(screenPosition);
		}
		public bool HitTest(Vector3 screenPosition, Camera camera) => HitTest(screenPosition);
	}
	public sealed class GUIText : GUIElement
	{
		Material mMaterial;
		[NonSerialized] bool mOwn;
		public string text { get; set; }
		public Material material { get => Material.Own(ref mMaterial, ref mOwn); set { mMaterial = value; mOwn = true; } }
		public int fontSize { get; set; }
	}
	public sealed class GUITexture : GUIElement
	{
		public Texture texture { get; set; }
		public Color color { get; set; } = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}
	public sealed class TextMesh : Component { public string text { get; set; } }

	public class Renderer : Component
	{
		Material mMaterial;
		[NonSerialized] bool mOwn;
		public bool enabled { get; set; } = true;
		public Material material { get => Material.Own(ref mMaterial, ref mOwn); set { mMaterial = value; mOwn = true; } }
		public Material sharedMaterial => mMaterial;
	}
	public sealed class LineRenderer : Renderer
	{
		Vector3[] mPositions = new Vector3[0];
		float mStartWidth = 1, mEndWidth = 1;
		Color mStartColor = Color.white, mEndColor = Color.white;
		public void SetVertexCount(int count) => Array.Resize(ref mPositions, Math.Max(count, 0));
		/// <summary>
		/// An index out of range is dropped silently here, whereas Unity logs an error.
		/// </summary>
		public void SetPosition(int index, Vector3 position) { if (index >= 0 && index < mPositions.Length) mPositions[index] = position; }
		public void SetWidth(float start, float end) { mStartWidth = start; mEndWidth = end; }
		public void SetColors(Color start, Color end) { mStartColor = start; mEndColor = end; }
		public int positionCount => mPositions.Length;
		public Vector3 GetPosition(int index) => mPositions[index];
		public float startWidth => mStartWidth;
	}
	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1;
		public bool loop { get; set; }
		[field: NonSerialized] public bool isPlaying { get; private set; }
		/// <summary>
		/// In this stub isPlaying stays true after Play until Stop, Pause or deactivation, even for
		/// a clip that does not loop, whereas in Unity it turns false when such a clip ends.
		/// </summary>
		public void Play() => isPlaying = clip != null && enabled && gameObject.activeInHierarchy;
		public void Stop() => isPlaying = false;
		public void Pause() => isPlaying = false;
		internal override void Switched(bool on) { if (!on) isPlaying = false; }
	}
	public sealed class AudioListener : Behaviour { public static float volume { get; set; } = 1; }

	public sealed class Animation : Behaviour
	{
		[NonSerialized] readonly Dictionary<string, AnimationState> mStates = new Dictionary<string, AnimationState>();
		public AnimationClip clip { get; set; }
		/// <summary>
		/// An unknown name gives a new state here, whereas Unity returns null for a clip the
		/// Animation does not hold.
		/// </summary>
		public AnimationState this[string name] => mStates.TryGetValue(name, out var s) ? s : mStates[name] = new AnimationState();
	}
	public sealed class AnimationState { public float speed { get; set; } = 1; }
	public sealed class AnimationClip : Object { }

	// Alive for its duration (Unity's default, 5 s) after it starts, which it does when its object becomes active.
	public sealed class ParticleSystem : Component
	{
		internal float mDuration = 5;
		[NonSerialized] double mStart;
		public bool IsAlive(bool withChildren) => withChildren ? GetComponentsInChildren<ParticleSystem>().Any(p => p.Alive) : Alive;
		/// <summary>
		/// Here a system is alive only for mDuration after activation, even if it loops, whereas in
		/// Unity a looping system stays alive while it plays.
		/// </summary>
		bool Alive => mOn && Engine.sTime < mStart + mDuration;
		internal override void Switched(bool on) { if (on) mStart = Engine.sTime; }
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public sealed class Sprite : Object { }
	public sealed class AudioClip : Object { }
	public sealed class Shader : Object
	{
		static readonly Dictionary<string, Shader> sShaders = new Dictionary<string, Shader>();
		/// <summary>
		/// An unknown name gives a new shader in this stub, whereas Unity's Shader.Find returns
		/// null.
		/// </summary>
		public static Shader Find(string name) => sShaders.TryGetValue(name, out var s) ? s : sShaders[name] = new Shader { name = name };
	}
	public class Material : Object
	{
		readonly Shader mShader;
		Dictionary<string, float> mFloats = new Dictionary<string, float>();
		Dictionary<string, Vector2> mOffsets = new Dictionary<string, Vector2>(), mScales = new Dictionary<string, Vector2>();
		public Material(Shader shader) { mShader = shader; name = ""; }
		public Color color { get; set; } = Color.white;
		public Texture mainTexture { get; set; }
		public void SetFloat(string name, float value) => mFloats[name] = value;
		public void SetTextureOffset(string name, Vector2 value) => mOffsets[name] = value;
		public void SetTextureScale(string name, Vector2 value) => mScales[name] = value;
		public float GetFloat(string name) => mFloats.TryGetValue(name, out var v) ? v : 0;
		public Vector2 GetTextureOffset(string name) => mOffsets.TryGetValue(name, out var v) ? v : new Vector2(0, 0);
		public Vector2 GetTextureScale(string name) => mScales.TryGetValue(name, out var v) ? v : new Vector2(1, 1);
		internal override Object Copy()
		{
			var m = (Material)base.Copy();
			m.mFloats = new Dictionary<string, float>(mFloats);
			m.mOffsets = new Dictionary<string, Vector2>(mOffsets);
			m.mScales = new Dictionary<string, Vector2>(mScales);
			return m;
		}
		// renderer.material: the first read makes the renderer its own copy, as Unity does.
		internal static Material Own(ref Material m, ref bool own)
		{
			if (!own)
			{
				var shared = m;
				m = shared is null ? new Material(null) { name = "Default-Material (Instance)" } : (Material)shared.Copy();
				if (!(shared is null)) m.name = shared.name + " (Instance)";
				own = true;
			}
			return m;
		}
	}
}
