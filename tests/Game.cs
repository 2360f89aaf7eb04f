using System;
using System.IO;
using UnityEngine;
using Xunit;

// The tests share the engine's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game through the host, with a fresh PlayerPrefs file, and reads what it prints.</summary>
public abstract class Game
{
	protected readonly StringWriter output = new StringWriter();

	protected Game()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", Path.GetTempFileName());
		Console.SetOut(output);
		Player.Start();
	}

	protected static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Player.Do(command);
	}

	protected static T Get<T>(string path) where T : Component
	{
		return Player.Find(path).GetComponent<T>();
	}

	protected static void Restart(params (string key, int value)[] prefs)
	{
		foreach (var (key, value) in prefs)
			PlayerPrefs.SetInt(key, value);
		Player.Start();
	}

	/// <summary>From the splash through the level select and the loading bar into the level.</summary>
	protected static void ToLevel(int level)
	{
		Do("wait 0.2", "click splash play");
		if (level > 1)
			PlayerPrefs.SetInt("unlockLevel", level);
		Do("click select_level Level" + level, "wait 10.2");
	}

	protected static void TakeCheckPoints(string truck, int level)
	{
		Do("enter " + truck + " Level" + level + "/CheckPoint", "enter " + truck + " Level" + level + "/CheckPoint");
	}

	protected static void Park(string truck, int level)
	{
		Do("speed " + truck + " 0", "ground " + truck + " ParkingPlace/Level" + level, "wait 2.1");
	}

	protected static playarea Play { get { return Get<playarea>("MainCamera"); } }
	protected static string Scene { get { return Engine.objects.Find(go => go.name == "splash" || go.name == "select_level" || go.name == "LoadingCanvas" || go.name == "MainCamera").name; } }
}
