using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one scene at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a fresh run of the game would: no saved prefs, the shared state at its start
/// values, then drives the example's scene with the player's commands.
/// </summary>
public abstract class SceneTest {
	protected SceneTest() {
		PlayerPrefs.DeleteAll();
		AudioListener.volume = 1f;
		gameConfigs.NoAdsDone = "false";
		GlobalVariables.g_bIsAnimationAvaliable = false;
		GlobalVariables.g_bIsMoveBack = false;
		GlobalVariables.mGameTheme = eGAME_THEME.Village;
		GlobalVariables.mGamePlayMode = eGAMEPLAY_MODE.FREE_ROAM;
		GlobalVariables.g_iCurrentGoatSelected = 0;
	}

	/// <summary>
	/// Loads a scene or runs commands; returns what was printed, which holds no script exception.
	/// </summary>
	protected static string Run(params string[] commands) {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try {
			foreach (string command in commands) {
				if (command.StartsWith("load ")) {
					Game.Load(command.Substring(5));
				} else {
					Game.Run(command);
				}
			}
		} finally {
			Console.SetOut(console);
		}
		Assert.DoesNotContain("Exception", output.ToString());
		return output.ToString();
	}

	protected static GameObject Named(string name) {
		return Game.Named(name);
	}

	protected static void Near(Vector3 expected, Vector3 actual) {
		Assert.True(Vector3.Distance(expected, actual) < 0.01f, "expected " + expected + ", got " + actual);
	}
}
