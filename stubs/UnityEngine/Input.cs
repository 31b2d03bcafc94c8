// A plain stand-in for Unity's engine (nothing drawn or heard): mouse and keyboard input, fed by InputDriver.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Input
	{
		internal static Vector3 sMouse;
		internal static bool sHeld, sDown, sUp;
		static readonly HashSet<KeyCode> sKeys = new HashSet<KeyCode>();
		// Queued driver input: 0 move, 1 button down, 2 button up, 3 key press.
		internal static readonly List<(int kind, Vector3 pos, KeyCode key)> sQueue = new List<(int, Vector3, KeyCode)>();

		public static Vector3 mousePosition => sMouse;
		public static int touchCount => 0;   // mouse only
		public static bool multiTouchEnabled { get; set; } = true;
		public static bool GetMouseButton(int button) => button == 0 && sHeld;
		public static bool GetMouseButtonDown(int button) => button == 0 && sDown;
		public static bool GetMouseButtonUp(int button) => button == 0 && sUp;
		public static bool GetKeyDown(KeyCode key) => sKeys.Contains(key);
		public static bool GetKeyDown(string name) => sKeys.Any(k => Name(k) == name);
		public static Touch GetTouch(int index) => throw new ArgumentException("Index out of bounds.");   // as Unity: there are no touches

		static string Name(KeyCode k) => k switch
		{
			KeyCode.Escape => "escape", KeyCode.Space => "space", KeyCode.LeftArrow => "left", KeyCode.RightArrow => "right", _ => k.ToString().ToLowerInvariant()
		};

		// A frame takes the queued input up to and including the first button change, so a press and a
		// release queued together fall on two frames.
		internal static void Take()
		{
			int n = 0;
			while (n < sQueue.Count)
			{
				var e = sQueue[n++];
				if (e.kind == 0 || e.kind == 1) sMouse = e.pos;
				if (e.kind == 1) { sHeld = true; sDown = true; }
				if (e.kind == 2) { sHeld = false; sUp = true; }
				if (e.kind == 3) sKeys.Add(e.key);
				if (e.kind == 1 || e.kind == 2) break;
			}
			sQueue.RemoveRange(0, n);
		}
		internal static void EndFrame() { sDown = sUp = false; sKeys.Clear(); }
		internal static void Clear() { EndFrame(); sHeld = false; sMouse = default; sQueue.Clear(); }
	}

	public class InputDriver   // the player's and the tests' hands: each takes effect at the next Engine.Frame
	{
		public static void MouseDown(Vector3 screenPosition) => Input.sQueue.Add((1, screenPosition, default));
		public static void MouseMove(Vector3 screenPosition) => Input.sQueue.Add((0, screenPosition, default));
		public static void MouseUp() => Input.sQueue.Add((2, default, default));
		public static void PressKey(KeyCode key) => Input.sQueue.Add((3, default, key));
	}

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}
	public enum TouchPhase { Began = 0, Ended = 3 }
	public enum KeyCode { Escape = 27, Space = 32, D = 100, R = 114, RightArrow = 275, LeftArrow = 276 }
}
