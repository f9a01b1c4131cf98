/*
 * Runs the game through the start's scene and commands. Tests share the engine's static state, so
 * they run one at a time; each starts from a fresh scene and, unless it keeps the save, an empty
 * one. A script's exception fails the test.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Play : IDisposable {
	public readonly Session session;
	public string output = "";

	[ModuleInitializer]
	internal static void KeepTheSaveApart() {
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt"));
	}

	public Play(bool keepSave = false) {
		Engine.Reset();
		if (!keepSave) { PlayerPrefs.DeleteAll(); }
		session = new Session();
	}

	public SaveLoad sl { get { return session.scene.sl; } }

	/// <summary>Runs the commands; output is what they printed.</summary>
	public string Do(params string[] commands) {
		output = "";
		foreach (var command in commands) { output += session.Run(command); }
		return output;
	}

	public T Get<T>(string name) { return session.Find(name).GetComponent<T>(); }

	public GameObject Object(string name) { return session.Find(name); }

	public string Text(string name) { return Get<Text>(name).text; }

	public bool Open(string window) { return Object(window).activeSelf; }

	/// <summary>Past the splash, a new game started with the skip, in the castle.</summary>
	public Play InCastle() {
		Do("wait 7.1", "tap StartWindow NewGame", "tap NewGameWindow StartGame");
		Assert.True(Open("CastleWindow"));
		return this;
	}

	public void Dispose() {
		Assert.Empty(Engine.Errors);
	}
}
