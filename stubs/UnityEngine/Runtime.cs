// Stand-in for the Unity engine: logging, saved prefs, math, screen, input, text and audio.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static void SetInt(string key, int value) => prefs[key] = value;
		public static int GetInt(string key) => prefs.TryGetValue(key, out var v) && v is int i ? i : 0;
		public static void SetString(string key, string value) => prefs[key] = value;
		public static string GetString(string key) => prefs.TryGetValue(key, out var v) && v is string s ? s : "";
	}

	public static class Mathf
	{
		public static float Floor(float f) => (float)Math.Floor(f);
		public static int Max(int a, int b) => Math.Max(a, b);
		public static float Abs(float f) => Math.Abs(f);
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		/// <summary>From min up to, not including, max.</summary>
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public enum ScreenOrientation { Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

	public static class Screen
	{
		public static bool autorotateToPortrait, autorotateToPortraitUpsideDown, autorotateToLandscapeLeft, autorotateToLandscapeRight;
		public static ScreenOrientation orientation;
	}

	public static class Application
	{
		/// <summary>
		/// Unity opens the URL and quits the player, but here each call only prints a line, and the
		/// program goes on after Quit.
		/// </summary>
		public static void OpenURL(string url) => Console.WriteLine("Application.OpenURL " + url);
		public static void Quit() => Console.WriteLine("Application.Quit");
	}

	public static class Input
	{
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();

		/// <summary>
		/// An axis that was never set gives 0 here, whereas Unity throws for an axis name missing
		/// from its input settings.
		/// </summary>
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0;

		/// <summary>Not Unity's: the host stands in for the device and sets an axis with it.</summary>
		public static void SetAxis(string axisName, float value) => axes[axisName] = value;
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class AudioClip : Object
	{
		int samples, frequency;

		public float length => (float)samples / frequency;

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
			new AudioClip { name = name, samples = lengthSamples, frequency = frequency };
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		float until;

		public bool isPlaying => Engine.time < until;

		public void Play()
		{
			until = loop ? float.MaxValue : Engine.time + clip.length;
			Console.WriteLine("AudioSource plays " + clip.name);
		}

		public void Stop() => until = 0;
	}
}
