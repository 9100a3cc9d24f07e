// Stand-in for the Unity engine: clock, level loading, saved prefs, resources, the console, and the host that runs frames.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Application
	{
		internal static string levelToLoad;

		public static string loadedLevelName { get; internal set; } = "";

		// What was asked of a browser, window or web page, none of which is here.
		public static readonly List<string> Requests = new List<string>();

		// Done at the end of the frame.
		public static void LoadLevel(string name)
		{
			levelToLoad = name;
		}

		public static void OpenURL(string url)
		{
			Ask("OpenURL " + url);
		}

		public static void Quit()
		{
			Ask("Quit");
		}

		public static void ExternalCall(string functionName, params object[] args)
		{
			Ask("ExternalCall " + functionName + "(" + string.Join(", ", args) + ")");
		}

		static void Ask(string request)
		{
			Console.WriteLine(request);
			Requests.Add(request);
		}

		// Clears the scene but the kept objects, which are then told; the host builds the new level's objects.
		internal static void Load()
		{
			loadedLevelName = levelToLoad;
			levelToLoad = null;
			foreach (GameObject go in Host.objects.ToArray())
			{
				if (go.transform.parent == null && !go.prefab && !go.kept)
				{
					Host.DestroyNow(go);
				}
			}
			foreach (MonoBehaviour behaviour in Host.Behaviours())
			{
				behaviour.Call("OnLevelWasLoaded", 0);
			}
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		// Kept in memory only.
		public static void Save() { }

		public static void DeleteAll()
		{
			values.Clear();
		}
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			GameObject prefab;
			return Host.prefabs.TryGetValue(path, out prefab) ? prefab : null;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	// The host's part of the engine: prefabs, frames and a fresh scene.
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		internal static readonly List<KeyValuePair<GameObject, float>> destroys = new List<KeyValuePair<GameObject, float>>();

		// An object kept out of the scene, copied by Instantiate and returned by Resources.Load(name).
		public static GameObject Prefab(string name)
		{
			GameObject prefab = new GameObject(name);
			prefab.prefab = true;
			prefabs[name] = prefab;
			return prefab;
		}

		// One frame: pending Starts, FixedUpdate, the bodies' moves, Update, then the destroys and a level load.
		public static void Frame(float deltaTime = 0.02f)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (!behaviour.started)
				{
					behaviour.started = true;
					behaviour.Call("Start");
				}
			}
			Send("FixedUpdate");
			foreach (GameObject go in objects.ToArray())
			{
				Rigidbody body = go.Running ? go.GetComponent<Rigidbody>() : null;
				if (body != null)
				{
					body.velocity = body.useGravity ? body.velocity + Physics.gravity * deltaTime : body.velocity;
					go.transform.position += body.velocity * deltaTime;
				}
			}
			Send("Update");
			foreach (KeyValuePair<GameObject, float> destroy in destroys.ToArray())
			{
				if (destroy.Value <= Time.time)
				{
					destroys.Remove(destroy);
					DestroyNow(destroy.Key);
				}
			}
			Input.EndFrame();
			if (Application.levelToLoad != null)
			{
				Application.Load();
			}
		}

		// Empties the scene, kept objects and prefabs too, so that a new game starts afresh.
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
			{
				DestroyNow(go);
			}
			objects.Clear();
			prefabs.Clear();
			destroys.Clear();
			Time.time = 0;
			Time.deltaTime = 0;
			Application.levelToLoad = null;
			Application.loadedLevelName = "";
			Application.Requests.Clear();
			PlayerPrefs.DeleteAll();
			Input.SetTouches();
			Input.SetMouse(Vector3.zero, false);
			Physics.gravity = new Vector3(0, -9.81f, 0);
			Random.generator = new System.Random(0);
		}

		internal static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject go in objects.FindAll(o => o.Running))
			{
				foreach (Component c in go.components)
				{
					MonoBehaviour behaviour = c as MonoBehaviour;
					if (behaviour != null && behaviour.enabled)
					{
						found.Add(behaviour);
					}
				}
			}
			return found;
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (behaviour.started && behaviour.enabled && behaviour.gameObject.Running)
				{
					behaviour.Call(message);
				}
			}
		}

		// Destroys the object and its children now, telling their scripts.
		internal static void DestroyNow(GameObject go)
		{
			if (go.destroyed)
			{
				return;
			}
			foreach (Transform child in go.transform.children.ToArray())
			{
				DestroyNow(child.gameObject);
			}
			if (go.Running)
			{
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour behaviour = c as MonoBehaviour;
					if (behaviour != null && behaviour.enabled)
					{
						behaviour.Call("OnDisable");
					}
				}
			}
			go.destroyed = true;
			go.transform.SetParent(null);
			objects.Remove(go);
		}
	}
}

