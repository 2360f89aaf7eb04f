// Stands in for the Unity engine: the frame loop, coroutines, scene loading, time, stored
// preferences, input and resources. Engine is the part that a host program drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>What the host drives: the scene's objects, the scenes it can build, and the frames.</summary>
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		/// <summary>The code that builds each scene, by the name that Application.LoadLevel takes.</summary>
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static bool quit;
		internal static string nextScene;
		internal static AsyncOperation loading;
		static readonly List<Coroutine> coroutines = new List<Coroutine>();

		class Coroutine
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator routine;
			public float wait;
			public bool ended;
		}

		/// <summary>Ends every object and coroutine, and starts time, input and stored preferences afresh.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
				Object.Destroy(go);
			coroutines.Clear();
			nextScene = null;
			loading = null;
			quit = false;
			Time.timeScale = 1;
			Input.keys.Clear();
			Input.acceleration = Vector3.zero;
			PlayerPrefs.values = null;
		}

		/// <summary>One frame of 0.02 s: a pending scene switch, Start, FixedUpdate, Update, coroutines, LateUpdate.</summary>
		public static void Frame()
		{
			if (loading != null && loading.allowSceneActivation)
			{
				nextScene = loading.scene;
				loading = null;
			}
			if (nextScene != null)
			{
				string scene = nextScene;
				nextScene = null;
				foreach (GameObject go in objects.ToArray())
					if (go.transform.parent == null && !go.keep)
						Object.Destroy(go);
				scenes[scene]();
			}
			// Coroutines started during this frame wait for the next one, as no time has passed for them.
			Coroutine[] waiting = coroutines.ToArray();
			foreach (MonoBehaviour b in Scripts())
				if (Runs(b) && !b.started)
				{
					b.started = true;
					b.Send("Start");
				}
			if (Time.timeScale > 0)
				Send("FixedUpdate");
			Send("Update");
			foreach (Coroutine c in waiting)
			{
				c.wait -= Time.deltaTime;
				if (!c.ended && c.wait <= 0.0001f)
					Step(c);
			}
			coroutines.RemoveAll(c => c.ended);
			Send("LateUpdate");
		}

		static MonoBehaviour[] Scripts()
		{
			return objects.SelectMany(go => go.GetComponents<MonoBehaviour>()).ToArray();
		}

		static bool Runs(MonoBehaviour b)
		{
			return b != null && b.enabled && b.gameObject.activeInHierarchy;
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour b in Scripts())
				if (Runs(b) && b.started)
					b.Send(message);
		}

		internal static void StartCoroutine(MonoBehaviour owner, string name)
		{
			Coroutine c = new Coroutine { owner = owner, name = name, routine = (IEnumerator)owner.Method(name).Invoke(owner, null) };
			coroutines.Add(c);
			Step(c);
		}

		/// <summary>Runs the coroutine up to its next yield; one that was stopped meanwhile ends there.</summary>
		static void Step(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext())
					c.ended = true;
			}
			catch (Exception e)
			{
				Console.WriteLine(e);
				c.ended = true;
			}
			c.wait = c.routine.Current is WaitForSeconds w ? w.seconds : 0;
		}

		internal static void StopCoroutine(MonoBehaviour owner, string name)
		{
			foreach (Coroutine c in coroutines)
				if (c.owner == owner && c.name == name)
					c.ended = true;
		}

		/// <summary>Ends the coroutines of scripts whose object was destroyed or deactivated.</summary>
		internal static void EndCoroutines()
		{
			foreach (Coroutine c in coroutines)
				c.ended |= c.owner == null || !c.owner.gameObject.activeInHierarchy;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float fixedDeltaTime { get { return 0.02f; } }
		public static float deltaTime { get { return fixedDeltaTime * timeScale; } }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation
	{
		public bool allowSceneActivation = true;
		internal string scene;
	}

	public static class Application
	{
		/// <summary>Switches to the scene before the next frame; an unknown scene is reported and the scene stays.</summary>
		public static void LoadLevel(string name)
		{
			if (Engine.scenes.ContainsKey(name))
				Engine.nextScene = name;
			else
				Console.WriteLine("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
		}

		/// <summary>Switches once allowSceneActivation is true at the start of a frame.</summary>
		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation operation = new AsyncOperation { scene = name };
			if (Engine.scenes.ContainsKey(name))
				Engine.loading = operation;
			else
				LoadLevel(name);
			return operation;
		}

		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
		public static void Quit() { Engine.quit = true; }
	}

	/// <summary>Stored integers, kept as "key=value" lines in the file that PLAYERPREFS_PATH names (PlayerPrefs.txt by default).</summary>
	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> values;

		public static string path
		{
			get { return Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "PlayerPrefs.txt"; }
		}

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
					values = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
				return values;
			}
		}

		public static int GetInt(string key) { return Values.TryGetValue(key, out int value) ? value : 0; }

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			File.WriteAllLines(path, Values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Input
	{
		/// <summary>The keys held down, as the host sets them.</summary>
		public static readonly HashSet<string> keys = new HashSet<string>();
		public static Vector3 acceleration;
		public static bool GetKey(string name) { return keys.Contains(name); }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		/// <summary>Registers an asset under its path; an object given here is taken out of the scene.</summary>
		public static void Add(string path, GameObject asset)
		{
			Engine.objects.Remove(asset);
			assets[path] = asset;
		}

		public static Object Load(string path) { return assets.TryGetValue(path, out Object asset) ? asset : null; }
	}
}
