// Stand-in for the Unity engine: what the scripts, start and tests use. Frame does the engine's part.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Component
	{
		public GameObject gameObject;
		public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
	}

	public class Transform : Component
	{
		List<Transform> children = new();
		public Transform GetChild(int index) => children[index];
		/// <summary>
		/// Adds to the new parent without leaving any old one, unlike Unity, where a transform has
		/// a single parent.
		/// </summary>
		public void SetParent(Transform parent) => parent.children.Add(this);
	}

	public class GameObject
	{
		internal List<Component> components = new();
		public bool activeSelf = true;
		public Transform transform;
		public GameObject() => transform = AddComponent<Transform>();
		public void SetActive(bool value) => activeSelf = value;
		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			if (component is MonoBehaviour behaviour)
				MonoBehaviour.behaviours.Add(behaviour);
			return component;
		}
	}

	public class MonoBehaviour : Component
	{
		internal static List<MonoBehaviour> behaviours = new();
		bool started;
		List<(string method, float time)> invokes = new();
		public static void print(object message) => Console.WriteLine(message);
		public void Invoke(string methodName, float time) => invokes.Add((methodName, Time.time + time));
		void Call(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);

		public static void Frame(float deltaTime)
		{
			Time.time += deltaTime * Time.timeScale;
			foreach (var behaviour in behaviours.ToList())
			{
				if (!behaviour.started)
				{
					behaviour.started = true;
					behaviour.Call("Start");
				}
				foreach (var due in behaviour.invokes.Where(i => i.time <= Time.time).ToList())
				{
					behaviour.invokes.Remove(due);
					behaviour.Call(due.method);
				}
				// Update runs here even on inactive objects, unlike Unity, which skips them.
				behaviour.Call("Update");
			}
			Input.held = null;
		}
	}

	public static class Time
	{
		public static float time;
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout { public const int NeverSleep = -1; }

	public enum KeyCode { D }

	public static class Input
	{
		public static KeyCode? held;
		public static bool GetKeyDown(KeyCode key) => held == key;
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new();
		public static int GetInt(string key) => ints.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => ints[key] = value;
		public static void DeleteAll() => ints.Clear();
	}

	public static class Application
	{
		public static int loadedLevel;
		public static bool quitRequested;
		public static string bundleIdentifier;
		/// <summary>
		/// Only records the index in this stub; Unity also unloads the current scene's objects, but
		/// here they keep getting frames.
		/// </summary>
		public static void LoadLevel(int index) => loadedLevel = index;
		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
		public static void Quit() => quitRequested = true;
	}

	public class AudioClip { }

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip, float volumeScale) => Console.WriteLine("PlayOneShot");
	}
}

namespace UnityEngine.UI
{
	public class Button : Component
	{
		public bool interactable = true;
	}
}

namespace UnityEngine.Advertisements
{
	// Unity Ads: MainMenu.cs only imports the namespace.
	public static class Advertisement { }
}
