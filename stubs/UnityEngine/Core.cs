// Stand-in for the Unity engine: objects, components and the frame loop that runs the scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static implicit operator bool(Object o) => !ReferenceEquals(o, null);

		// Nothing is unloaded here, so every object already outlives its scene.
		public static void DontDestroyOnLoad(Object target) { }
	}

	public class GameObject : Object
	{
		List<Component> components = new List<Component>();
		bool active = true;
		public Transform transform;

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = (Transform)AddComponent(typeof(Transform));
			foreach (var t in components) AddComponent(t);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public void SetActive(bool value) => active = value;

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Any(r.m_Type0.IsInstanceOfType)) AddComponent(r.m_Type0);
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b) Engine.behaviours.Add(b);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();

		public T GetComponentInChildren<T>() where T : class =>
			GetComponent<T>() ?? transform.children.Select(c => c.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform p;
		public Vector3 eulerAngles;

		public Transform parent
		{
			get => p;
			set { p?.children.Remove(this); p = value; value?.children.Add(this); }
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type type) { m_Type0 = type; }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) => Engine.Start(this, routine, false);

		// Unity stops by name only what was started by name; these scripts start theirs with an
		// IEnumerator, so there is nothing for it to stop.
		public void StopCoroutine(string methodName) { }

		public void Invoke(string methodName, float time) => Engine.Start(this, After(methodName, time), true);
		public void CancelInvoke() => Engine.routines.RemoveAll(r => r.owner == this && r.invoke);

		IEnumerator After(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Engine.Call(this, methodName);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float deltaTime => 0.02f;
	}

	/// <summary>
	/// Not Unity's: the host (example/ or a test) runs frames with it. Each frame is one fixed step
	/// of Time.deltaTime: Start for new behaviours, then FixedUpdate, Update and the coroutines that
	/// are due.
	/// </summary>
	public static class Engine
	{
		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public Func<bool> ready; public bool invoke; }

		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<Routine> routines = new List<Routine>();
		static int frame;
		internal static float time => frame * Time.deltaTime;

		public static void Run(int frames)
		{
			for (int i = 0; i < frames; i++)
			{
				frame++;
				foreach (var b in behaviours.ToArray())
					if (!b.started) { b.started = true; Call(b, "Start"); }
				foreach (var b in behaviours.ToArray()) Call(b, "FixedUpdate");
				foreach (var b in behaviours.ToArray()) Call(b, "Update");
				foreach (var r in routines.ToArray())
					if (routines.Contains(r) && r.ready()) Step(r);
			}
		}

		/// <summary>Drops every object, routine, saved pref, axis, ad setting and scene asked for, as a new start of the game.</summary>
		public static void Reset()
		{
			behaviours.Clear();
			routines.Clear();
			PlayerPrefs.prefs.Clear();
			Input.axes.Clear();
			Advertisements.Advertisement.Reset();
			SceneManagement.SceneManager.requested = -1;
		}

		internal static void Start(MonoBehaviour owner, IEnumerator body, bool invoke) =>
			Step(new Routine { owner = owner, body = body, invoke = invoke });

		// Runs the routine to its next yield; it resumes on a later frame, once the time it waits
		// for has passed and a WWW it waits for is done.
		static void Step(Routine r)
		{
			routines.Remove(r);
			if (!r.body.MoveNext()) return;
			var y = r.body.Current;
			int due = frame + Math.Max(1, (int)Math.Ceiling(((y as WaitForSeconds)?.seconds ?? 0) / Time.deltaTime - 0.001));
			r.ready = () => frame >= due && (y as WWW)?.isDone != false;
			routines.Add(r);
		}

		internal static void Call(object target, string methodName) =>
			target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
	}
}
