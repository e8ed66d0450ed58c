// Plain stand-in for the Unity engine (not rebuilt): only the members that src/ and the example call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal static List<Component> live = new();

		/// <summary>
		/// This also finds components on inactive objects, unlike Unity, which skips inactive
		/// objects.
		/// </summary>
		public static T FindObjectOfType<T>() where T : Object
		{
			foreach(var component in live)
				if(component is T found)
					return found;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		// A coroutine runs to its end at once.
		internal void Send(string methodName)
		{
			var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(method != null && method.Invoke(this, null) is IEnumerator routine)
				while(routine.MoveNext()) { }
		}
	}

	public class MonoBehaviour : Component { }

	public class GameObject : Object
	{
		List<Component> components = new();
		public bool activeSelf { get; private set; } = true;

		/// <summary>
		/// The name is ignored here, while Unity gives it to the object.
		/// </summary>
		public GameObject(string name) { }

		public void SetActive(bool value)
		{
			if(activeSelf != value)
			{
				activeSelf = value;
				SendMessage(value ? "OnEnable" : "OnDisable");
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			live.Add(component);
			if(activeSelf)
				component.Send("OnEnable");
			return component;
		}

		public void SendMessage(string methodName)
		{
			foreach(var component in components)
				component.Send(methodName);
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}

	public class Texture : Object { }
	public class WaitForEndOfFrame { }
}

namespace UnityEngine.UI
{
	public class RawImage : MonoBehaviour { public Texture texture; }
	public class Text : MonoBehaviour { public string text; }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) => Debug.Log("Loading scene " + sceneName);
	}
}
