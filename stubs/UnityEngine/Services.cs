// A plain stand-in for Unity's engine (nothing drawn or heard): Time, PlayerPrefs, Random, Screen, Application, Debug, GUI.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using N = System.Numerics;

namespace UnityEngine
{
	public class Time
	{
		public static float deltaTime => Engine.sDelta;
		public static float time => (float)Engine.sTime;
	}

	// Kept in a plain text file, one "type<TAB>key<TAB>value" line per key, written on each Set.
	public class PlayerPrefs
	{
		static string sPath = "PlayerPrefs.prefs";
		static Dictionary<string, object> sData;
		static readonly CultureInfo CI = CultureInfo.InvariantCulture;

		public static string path { get => sPath; set { sPath = value; sData = null; } }
		public static int GetInt(string key) => Data.TryGetValue(key, out var v) && v is int i ? i : 0;
		public static void SetInt(string key, int value) => Set(key, value);
		public static float GetFloat(string key) => Data.TryGetValue(key, out var v) && v is float f ? f : 0;
		public static void SetFloat(string key, float value) => Set(key, value);
		public static string GetString(string key) => GetString(key, "");
		public static string GetString(string key, string defaultValue) => Data.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		public static void SetString(string key, string value) => Set(key, value ?? "");
		public static bool HasKey(string key) => Data.ContainsKey(key);
		public static void DeleteAll() { Data.Clear(); Save(); }
		public static void Save()
		{
			var dir = Path.GetDirectoryName(Path.GetFullPath(sPath));
			Directory.CreateDirectory(dir);
			File.WriteAllLines(sPath, Data.Select(kv => (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + Esc(kv.Key) + "\t" + Esc(Convert.ToString(kv.Value, CI))));
		}

		static void Set(string key, object value) { Data[key] = value; Save(); }
		static Dictionary<string, object> Data
		{
			get
			{
				if (sData != null) return sData;
				sData = new Dictionary<string, object>();
				if (File.Exists(sPath))
					foreach (var p in File.ReadAllLines(sPath).Select(l => l.Split('\t')).Where(p => p.Length == 3))
						sData[Unesc(p[1])] = p[0] == "i" ? int.Parse(p[2], CI) : p[0] == "f" ? float.Parse(p[2], CI) : (object)Unesc(p[2]);
				return sData;
			}
		}
		static string Esc(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		static string Unesc(string s) => Regex.Replace(s, @"\\(.)", m => m.Groups[1].Value == "t" ? "\t" : m.Groups[1].Value == "n" ? "\n" : m.Groups[1].Value == "r" ? "\r" : m.Groups[1].Value);
	}

	public sealed class Random
	{
		static System.Random sRandom = new System.Random();
		public static void InitState(int seed) => sRandom = new System.Random(seed);
		static float Value => (float)(sRandom.Next(0, int.MaxValue) / (double)(int.MaxValue - 1));   // 0 to 1, both ends
		public static float Range(float min, float max) => min + (max - min) * Value;
		public static int Range(int min, int max) => min < max ? sRandom.Next(min, max) : min > max ? min - sRandom.Next(0, min - max) : min;
		public static Vector3 insideUnitSphere
		{
			get
			{
				Vector3 v;
				do v = new Vector3(Value * 2 - 1, Value * 2 - 1, Value * 2 - 1); while (Vector3.Dot(v, v) > 1);
				return v;
			}
		}
	}

	public sealed class Screen
	{
		/// <summary>
		/// The screen starts at a fixed 1024x768, and SetResolution changes the numbers at once. In
		/// Unity the switch takes effect only after the current frame, and currentResolution in a
		/// window gives the display's size, not the window's.
		/// </summary>
		static int sWidth = 1024, sHeight = 768;
		public static int width => sWidth;
		public static int height => sHeight;
		public static bool fullScreen { get; set; }
		public static Resolution currentResolution => new Resolution { width = sWidth, height = sHeight };
		public static void SetResolution(int width, int height, bool fullscreen) { sWidth = width; sHeight = height; fullScreen = fullscreen; }
	}

	public class Application
	{
		public static int targetFrameRate { get; set; } = -1;
		public static bool isEditor => false;
		public static bool isPlaying => true;
		public static void Quit()
		{
			if (Engine.HasQuit) return;
			foreach (var c in Engine.sComps.ToArray()) if (!c.mDestroyed && c.mGo.activeInHierarchy) Engine.Call(c, "OnApplicationQuit");
			Engine.HasQuit = true;
		}
	}

	public class Debug { public static void Log(object message) => Console.Out.WriteLine(message?.ToString() ?? "Null"); }

	public class GUI
	{
		public static Matrix4x4 matrix { get; set; } = new Matrix4x4 { m = N.Matrix4x4.Identity };
		public static void DrawTexture(Rect position, Texture image) { }
	}
	public class GUIUtility
	{
		// GUI.matrix = T(pivot) * R(angle) * T(-pivot) * GUI.matrix (System.Numerics composes the other way round).
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			var p = new N.Vector3(pivotPoint.x, pivotPoint.y, 0);
			GUI.matrix = new Matrix4x4 { m = GUI.matrix.m * N.Matrix4x4.CreateTranslation(-p) * N.Matrix4x4.CreateRotationZ(angle * Mathf.Deg2Rad) * N.Matrix4x4.CreateTranslation(p) };
		}
	}
}
