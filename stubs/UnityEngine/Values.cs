// Stand-in for the Unity engine (not the engine): the value types, random numbers, time, screen,
// input and settings that the game's scripts call, written from those calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		static Quaternion Axis(float degrees, int axis)
		{
			float half = degrees * MathF.PI / 360f, s = MathF.Sin(half);
			return new Quaternion(axis == 0 ? s : 0, axis == 1 ? s : 0, axis == 2 ? s : 0, MathF.Cos(half));
		}

		/// <summary>Rotates z degrees about z, then x about x, then y about y.</summary>
		public static Quaternion Euler(float x, float y, float z) => Axis(y, 1) * Axis(x, 0) * Axis(z, 2);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Color32
	{
		public byte r, g, b, a;
		static byte Byte(float f) => (byte)MathF.Round(Math.Clamp(f, 0, 1) * 255);
		public static implicit operator Color32(Color c) => new Color32 { r = Byte(c.r), g = Byte(c.g), b = Byte(c.b), a = Byte(c.a) };
		public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
	}

	public struct Ray
	{
		public Vector3 origin, direction;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public enum KeyCode { None, Escape }

	public enum ForceMode { Impulse }

	public static class Mathf
	{
		public static float PingPong(float t, float length) => length - Math.Abs(t % (2 * length) - length);
	}

	public static class Random
	{
		static readonly System.Random s_random = new System.Random();
		/// <summary>The top is left out.</summary>
		public static int Range(int min, int max) => s_random.Next(min, max);
		/// <summary>
		/// The top can be returned by Unity's float Range, but never here, because NextDouble stays
		/// below 1.
		/// </summary>
		public static float Range(float min, float max) => min + (float)s_random.NextDouble() * (max - min);
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Screen
	{
		public static int width = 480, height = 800;
	}

	public static class Input
	{
		internal static Vector3? s_tap;
		internal static KeyCode s_key;
		/// <summary>
		/// With no tap this frame this gives (0, 0, 0), whereas Unity keeps reporting the pointer's
		/// last position.
		/// </summary>
		public static Vector3 mousePosition => s_tap ?? default;
		public static bool GetMouseButtonDown(int button) => button == 0 && s_tap.HasValue;
		public static bool GetKeyDown(KeyCode key) => key == s_key;
	}

	/// <summary>Integer settings kept as key=value lines in PlayerPrefs.txt in the working directory.</summary>
	public static class PlayerPrefs
	{
		const string Path = "PlayerPrefs.txt";
		static Dictionary<string, int> Prefs()
		{
			var prefs = new Dictionary<string, int>();
			if (File.Exists(Path))
				foreach (string line in File.ReadAllLines(Path))
				{
					string[] pair = line.Split('=');
					prefs[pair[0]] = int.Parse(pair[1]);
				}
			return prefs;
		}
		public static bool HasKey(string key) => Prefs().ContainsKey(key);
		public static int GetInt(string key) => Prefs().TryGetValue(key, out int value) ? value : 0;
		/// <summary>
		/// The file is rewritten on every call, whereas Unity keeps values in memory until Save or
		/// quit.
		/// </summary>
		public static void SetInt(string key, int value)
		{
			var prefs = Prefs();
			prefs[key] = value;
			File.WriteAllLines(Path, prefs.Select(p => p.Key + "=" + p.Value));
		}
		public static void DeleteAll() => File.Delete(Path);
	}
}
