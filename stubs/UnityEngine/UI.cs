// Stand-in for the Unity engine: UI, sprites, resources and scene loading.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Sprite : Object { }

	public static class Resources
	{
		/// <summary>One asset per file in Resources/path beside the program, in name order.</summary>
		public static T[] LoadAll<T>(string path) where T : Object, new() =>
			Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources", path)).OrderBy(f => f, StringComparer.Ordinal)
				.Select(f => new T { name = Path.GetFileNameWithoutExtension(f) }).ToArray();
	}
}

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		List<Action> listeners = new List<Action>();

		public void AddListener(Action call) => listeners.Add(call);
		public void RemoveAllListeners() => listeners.Clear();
		public void Invoke() { foreach (var call in listeners.ToArray()) call(); }
	}
}

namespace UnityEngine.UI
{
	public class Button : Component
	{
		public Events.UnityEvent onClick = new Events.UnityEvent();
	}

	public class Image : Component
	{
		public Color32 color;
		public Sprite overrideSprite;
	}

	public class Text : Component
	{
		public string text;
		public Color32 color;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Not Unity's: the build index last asked for; there are no scenes to load here.</summary>
		public static int requested = -1;

		public static void LoadSceneAsync(int sceneBuildIndex)
		{
			requested = sceneBuildIndex;
			Console.WriteLine("SceneManager.LoadSceneAsync " + sceneBuildIndex);
		}
	}
}
