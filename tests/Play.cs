using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh engine (no scene, prefs or time of an earlier test) and drives the
/// example's scenes with the example's commands.
/// </summary>
public abstract class Play {

	protected readonly StringWriter output = new StringWriter();

	protected Play () {
		Engine.Reset();
		Scenes.Install();
		Console.SetOut(output);
	}

	// Loads a scene; in a level the help screen was seen before, unless the test says otherwise.
	protected static void Load (string scene, bool helpSeen = true) {
		PlayerPrefs.SetInt("HelpScreen", helpSeen ? 1 : 0);
		Application.LoadLevel(scene);
		Engine.EndFrame();
	}

	protected static void Run (params string[] commands) {
		foreach (string command in commands) Commands.Run(command);
	}

	// The level reloads timerDelay (3 s) after a fail, and not before; the reload counts a restart.
	protected static void AssertRestartsAfterTimerDelay () {
		Run("wait 2.9");
		Assert.Equal(0, PlayerPrefs.GetInt("RestartLevelNumber"));
		Run("wait 0.2");
		Assert.Equal(1, PlayerPrefs.GetInt("RestartLevelNumber"));
	}

	protected static bool Shown (string name) => Commands.Find(name).activeInHierarchy;

	protected static T Get<T> (string name) => Commands.Find(name).GetComponent<T>();
}
