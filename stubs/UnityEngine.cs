// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): only the
// members the game scripts call, plus what the host's part needs to build a scene and set the platform.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour
	{
		public GameObject gameObject { get; internal set; }
	}

	public class GameObject
	{
		private readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		public string name;
		public bool activeSelf { get; private set; }

		public GameObject(string name, bool active = true)
		{
			this.name = name;
			activeSelf = active;
		}

		public T AddComponent<T>() where T : MonoBehaviour, new()
		{
			T script = new T { gameObject = this };
			scripts.Add(script);
			return script;
		}

		// Activating an inactive object calls OnEnable on its scripts.
		public void SetActive(bool value)
		{
			bool enabling = value && !activeSelf;
			activeSelf = value;
			if (enabling) Call("OnEnable");
		}

		public void SendMessage(string methodName)
		{
			if (!Call(methodName))
				Console.Error.WriteLine("SendMessage " + methodName + " has no receiver on " + name);
		}

		private bool Call(string methodName)
		{
			bool found = false;
			foreach (MonoBehaviour script in scripts)
			{
				MethodInfo method = script.GetType().GetMethod(methodName,
					BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
				if (method == null) continue;
				method.Invoke(script, null);
				found = true;
			}
			return found;
		}
	}

	public record struct Color(float r, float g, float b, float a)
	{
		public static Color white => new Color(1, 1, 1, 1);
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		// -2 is the system's own setting, until a script sets another.
		public static int sleepTimeout = -2;
	}

	public enum RuntimePlatform { LinuxPlayer, WindowsPlayer, IPhonePlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string persistentDataPath = string.Empty;
		public static string dataPath = string.Empty;
	}

	// Reads the whole file behind a file:// address; isDone once the bytes are in.
	public class WWW
	{
		public byte[] bytes;
		public bool isDone;

		public WWW(string url)
		{
			bytes = File.ReadAllBytes(new Uri(url).LocalPath);
			isDone = true;
		}
	}
}

namespace UnityEngine.UI
{
	public class Button : MonoBehaviour
	{
		public bool interactable = true;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		public static Scene activeScene;

		public static Scene GetActiveScene() => activeScene;
	}
}
