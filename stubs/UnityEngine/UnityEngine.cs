// The UnityEngine API surface that the game's scripts use: every type and member below is called
// somewhere in 001_part/src or 002_part/src. Signatures only: the stand-in in stubs/UnityEngine must
// give each one the working behaviour described in engine.md, not these throwing bodies.
// Add only what the start, the player or the tests also call (e.g. BoxCollider, PlayerPrefs.DeleteAll).
using System;
using System.Collections;

namespace UnityEngine
{
    // ---------- Object model ----------
    public class Object
    {
        public string name { get; set; }
        public static Object Instantiate(Object original) => throw null;
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => throw null;
        public static T Instantiate<T>(T original) where T : Object => throw null;   // used by Inputcontroll.cs:86,333
        public static void Destroy(Object obj) { }
        public static void Destroy(Object obj, float t) { }
        public static void DontDestroyOnLoad(Object target) { }
        public static bool operator ==(Object x, Object y) => throw null;
        public static bool operator !=(Object x, Object y) => throw null;
    }
    public class Component : Object
    {
        public Transform transform => throw null;
        public GameObject gameObject => throw null;
        public string tag { get; set; }
        public T GetComponent<T>() => throw null;
    }
    public class Behaviour : Component
    {
        public bool enabled { get; set; }
    }
    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => throw null;
        public Coroutine StartCoroutine(string methodName) => throw null;
        public void StopCoroutine(string methodName) { }
        public void Invoke(string methodName, float time) { }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { }
        public static void print(object message) { }
    }
    public sealed class GameObject : Object
    {
        public GameObject() { }
        public GameObject(string name) { }
        public Transform transform => throw null;
        public GameObject gameObject => throw null;
        public int layer { get; set; }
        public bool active { get; set; }   // obsolete since Unity 4.0 (use SetActive/activeSelf)
        public void SetActive(bool value) { }
        public T GetComponent<T>() => throw null;
        public T AddComponent<T>() where T : Component => throw null;
        public static GameObject Find(string name) => throw null;
    }
    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Vector3 localPosition { get; set; }
        public Vector3 eulerAngles { get; set; }
        public Quaternion rotation { get; set; }
        public Quaternion localRotation { get; set; }
        public Vector3 localScale { get; set; }
        public Transform parent { get; set; }
        public Vector3 forward { get; set; }
        public Vector3 right { get; set; }
        public int childCount => throw null;
        public Transform GetChild(int index) => throw null;
        public void Translate(Vector3 translation) { }
        public void Translate(float x, float y, float z) { }
        public void Rotate(Vector3 eulers, Space relativeTo) { }
        public void Rotate(float xAngle, float yAngle, float zAngle) { }
        public void LookAt(Vector3 worldPosition) { }
    }
    public sealed class Coroutine { }
    public sealed class WaitForSeconds { public WaitForSeconds(float seconds) { } }
    public sealed class WaitForEndOfFrame { }

    // ---------- Math / value types ----------
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) => throw null;
        public static Vector2 operator -(Vector2 a, Vector2 b) => throw null;
        public static implicit operator Vector3(Vector2 v) => throw null;
        public static implicit operator Vector2(Vector3 v) => throw null;
    }
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) => throw null;
        public float magnitude => throw null;
        public Vector3 normalized => throw null;
        public void Set(float newX, float newY, float newZ) { }
        public static Vector3 zero => throw null;
        public static Vector3 right => throw null;
        public static float Distance(Vector3 a, Vector3 b) => throw null;
        public static float Angle(Vector3 from, Vector3 to) => throw null;
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => throw null;
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) => throw null;
        public static Vector3 operator +(Vector3 a, Vector3 b) => throw null;
        public static Vector3 operator -(Vector3 a, Vector3 b) => throw null;
        public static Vector3 operator *(Vector3 a, float d) => throw null;
        public static Vector3 operator *(float d, Vector3 a) => throw null;
        public static Vector3 operator /(Vector3 a, float d) => throw null;
    }
    public struct Vector4
    {
        public float x, y, z, w;
        public Vector4(float x, float y, float z, float w) => throw null;
        public void Set(float newX, float newY, float newZ, float newW) { }
    }
    public struct Quaternion
    {
        public Vector3 eulerAngles { get; set; }
        public static Quaternion identity => throw null;
        public static Quaternion LookRotation(Vector3 forward) => throw null;
    }
    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) => throw null;
        public static Color red => throw null;
        public static Color yellow => throw null;
    }
    public struct Rect
    {
        public Rect(float x, float y, float width, float height) => throw null;
        public float x { get; set; }
        public float y { get; set; }
        public float width { get; set; }
        public float height { get; set; }
        public float xMin { get; set; }
        public float yMin { get; set; }
        public bool Contains(Vector2 point) => throw null;
        public static bool operator ==(Rect lhs, Rect rhs) => throw null;   // only != is used; C# requires the pair
        public static bool operator !=(Rect lhs, Rect rhs) => throw null;
    }
    public struct Matrix4x4 { }
    public struct Resolution { public int width { get; set; } public int height { get; set; } }
    public struct Ray { }
    public struct RaycastHit
    {
        public Collider collider => throw null;
        public Transform transform => throw null;
    }
    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }
    public enum TouchPhase { Began = 0, Ended = 3 }
    public enum Space { World = 0 }
    public enum KeyCode { RightArrow = 275, LeftArrow = 276 }
    public class AnimationCurve { public float Evaluate(float time) => throw null; }
    public sealed class AnimationClip : Object { }
    public sealed class AnimationState { public float speed { get; set; } }

    // ---------- Static services ----------
    public struct Mathf
    {
        public const float Deg2Rad = 0.0174532924F;
        public const float Rad2Deg = 57.29578F;
        public static float Sin(float f) => throw null;
        public static float Cos(float f) => throw null;
        public static float Sqrt(float f) => throw null;
        public static float Atan2(float y, float x) => throw null;
        public static float Abs(float f) => throw null;
        public static int CeilToInt(float f) => throw null;
        public static float Clamp(float value, float min, float max) => throw null;
        public static float InverseLerp(float a, float b, float value) => throw null;
        public static float MoveTowards(float current, float target, float maxDelta) => throw null;
        public static float MoveTowardsAngle(float current, float target, float maxDelta) => throw null;
        public static float PingPong(float t, float length) => throw null;
    }
    public class Time
    {
        public static float deltaTime => throw null;
        public static float time => throw null;
    }
    public class PlayerPrefs
    {
        public static int GetInt(string key) => throw null;
        public static void SetInt(string key, int value) { }
        public static float GetFloat(string key) => throw null;
        public static void SetFloat(string key, float value) { }
        public static string GetString(string key) => throw null;
        public static string GetString(string key, string defaultValue) => throw null;
        public static void SetString(string key, string value) { }
    }
    public class Input
    {
        public static Vector3 mousePosition => throw null;
        public static int touchCount => throw null;
        public static bool multiTouchEnabled { get; set; }
        public static bool GetMouseButton(int button) => throw null;
        public static bool GetMouseButtonDown(int button) => throw null;
        public static bool GetMouseButtonUp(int button) => throw null;
        public static bool GetKeyDown(KeyCode key) => throw null;
        public static bool GetKeyDown(string name) => throw null;
        public static Touch GetTouch(int index) => throw null;
    }
    public sealed class Screen
    {
        public static int width => throw null;
        public static int height => throw null;
        public static bool fullScreen { get; set; }
        public static Resolution currentResolution => throw null;
        public static void SetResolution(int width, int height, bool fullscreen) { }
    }
    public sealed class Random
    {
        public static float Range(float min, float max) => throw null;
        public static int Range(int min, int max) => throw null;
        public static Vector3 insideUnitSphere => throw null;
    }
    public class Debug { public static void Log(object message) { } }
    public class Physics
    {
        public static Vector3 gravity { get; set; }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) => throw null;
    }
    public class Physics2D { public static Collider2D OverlapPoint(Vector2 point) => throw null; }
    public class Application
    {
        public static int targetFrameRate { get; set; }
        public static bool isEditor => throw null;
        public static void Quit() { }
    }
    public sealed class AudioListener : Behaviour { public static float volume { get; set; } }
    public sealed class Shader : Object { public static Shader Find(string name) => throw null; }
    public class GUI
    {
        public static Matrix4x4 matrix { get; set; }
        public static void DrawTexture(Rect position, Texture image) { }
    }
    public class GUIUtility { public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { } }

    // ---------- Assets ----------
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class Material : Object
    {
        public Material(Shader shader) { }
        public Color color { get; set; }
        public Texture mainTexture { get; set; }
        public void SetFloat(string name, float value) { }
        public void SetTextureOffset(string name, Vector2 value) { }
        public void SetTextureScale(string name, Vector2 value) { }
    }
    public sealed class Sprite : Object { }
    public sealed class AudioClip : Object { }
    public class PhysicMaterial : Object { }   // renamed PhysicsMaterial in Unity 6

    // ---------- Components ----------
    public class GUIElement : Behaviour   // GUIElement/GUIText/GUITexture removed in Unity 2019.3
    {
        public bool HitTest(Vector3 screenPosition) => throw null;
        public bool HitTest(Vector3 screenPosition, Camera camera) => throw null;
    }
    public sealed class GUIText : GUIElement
    {
        public string text { get; set; }
        public Material material { get; set; }
        public int fontSize { get; set; }
    }
    public sealed class GUITexture : GUIElement
    {
        public Texture texture { get; set; }
        public Color color { get; set; }
    }
    public sealed class TextMesh : Component { public string text { get; set; } }
    public sealed class Camera : Behaviour
    {
        public static Camera main => throw null;
        public Rect rect { get; set; }
        public float depth { get; set; }
        public int cullingMask { get; set; }
        public Ray ScreenPointToRay(Vector3 position) => throw null;
        public Vector3 ScreenToWorldPoint(Vector3 position) => throw null;
        public Vector3 WorldToScreenPoint(Vector3 position) => throw null;
    }
    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; }
        public bool loop { get; set; }
        public void Play() { }
        public void Stop() { }
        public void Pause() { }
    }
    public sealed class Animation : Behaviour
    {
        public AnimationClip clip { get; set; }
        public AnimationState this[string name] => throw null;
    }
    public class Renderer : Component
    {
        public bool enabled { get; set; }
        public Material material { get; set; }
    }
    public sealed class LineRenderer : Renderer   // SetVertexCount/SetWidth/SetColors obsolete since 5.5/5.6
    {
        public void SetVertexCount(int count) { }
        public void SetPosition(int index, Vector3 position) { }
        public void SetWidth(float start, float end) { }
        public void SetColors(Color start, Color end) { }
    }
    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; }
    }
    public sealed class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public bool isKinematic { get; set; }
        public float mass { get; set; }
        public float drag { get; set; }   // renamed linearDamping in Unity 6
    }
    public class Collider : Component { }
    public sealed class SphereCollider : Collider { public float radius { get; set; } }
    public class Collider2D : Behaviour { }
    public sealed class BoxCollider2D : Collider2D { }
    public class Collision { public Collider collider => throw null; }
    public class Joint : Component { public Rigidbody connectedBody { get; set; } }
    public class CharacterJoint : Joint
    {
        public Vector3 swingAxis { get; set; }
        public SoftJointLimit swing1Limit { get; set; }
        public SoftJointLimit lowTwistLimit { get; set; }
        public SoftJointLimit highTwistLimit { get; set; }
    }
    public struct SoftJointLimit { public float limit { get; set; } }
    public sealed class ParticleSystem : Component { public bool IsAlive(bool withChildren) => throw null; }

    // ---------- Attributes ----------
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute { public RequireComponent(Type requiredComponent) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ContextMenu : Attribute { public ContextMenu(string itemName) { } }

    // ---------- Beyond the surface: what the start (GameScene), the player and the tests call ----------
    // (temporary signatures; the engine stand-in gives them their working bodies)
    public static class Engine
    {
        public static float step = 0.02f;                 // fixed frame step, seconds
        public static void Frame() { }                   // runs one frame (see engine.md "The frame loop")
        public static void Run(float seconds) { }        // frames until that much game time has passed (stops early once quit)
        public static void Reset() { }                   // tests: destroys every object at once, time 0, input cleared, quit flag cleared
        public static bool HasQuit => throw null;        // set by Application.Quit()
        public static System.Collections.Generic.IEnumerable<GameObject> Objects => throw null; // live objects, creation order
    }
}
namespace UnityEngine
{
    public class InputDriver   // the player's and tests' hands: the state takes effect at the next Engine.Frame
    {
        public static void MouseDown(Vector3 screenPosition) { }   // button 0 held from the next frame (Down flag that frame)
        public static void MouseMove(Vector3 screenPosition) { }
        public static void MouseUp() { }                           // Up flag on the next frame
        public static void PressKey(KeyCode key) { }               // GetKeyDown(key) and GetKeyDown(name) true for the next frame
    }
    public class BoxCollider : Collider { public Vector3 center { get; set; } public Vector3 size { get; set; } }
    public struct Keyframe { public Keyframe(float time, float value) { } }
    // Also beyond the surface (added to the classes above by the engine stand-in):
    //   Application.Quit() (runs OnApplicationQuit everywhere, sets Engine.HasQuit), Application.isPlaying
    //   PlayerPrefs.path (file kept in; set before first use), PlayerPrefs.HasKey/DeleteAll/Save
    //   Random.InitState(int seed); Screen.SetResolution sets Screen.width/height (1024 x 768 by default)
    //   GUIElement: Rect pixelInset (GUITexture and GUIText both; position in viewport units + inset in pixels)
    //   KeyCode.Escape (27), KeyCode names for GetKeyDown(string): "escape", "left", "right"
    //   GameObject.tag, GameObject.activeSelf/activeInHierarchy, GetComponents<T>(), GetComponentsInChildren<T>(bool includeInactive)
    //   new AnimationCurve(params Keyframe[] keys) (linear between keys); Texture2D, AudioClip, Sprite, Shader: plain public constructors
}
