using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Starts the game as a fresh run does (empty prefs, the scripts' static flags as a new start has them,
/// scene 0 of the example's scenes) and keeps what it prints.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter printed = new StringWriter ();

	protected GameTest ()
	{
		PlayerPrefs.DeleteAll ();
		MainMenuScript.isLevelSelect = MainMenuScript.ModeScreen = MainMenuScript.isQuit = MainMenuScript.isPlay = false;
		MainMenuScript.isMainMenu = MainMenuScript.showAd = adInitialize.initializeOnce = true;
		playerControl.isGameStart = playerControl.isMagnet = playerControl.isTunnelStart = playerControl.isJump = false;
		SimpleGUI.isGameOver = SimpleGUI.isLevelclear = GUIBeach.GameOver = GUIBeach.isLevelclear = TiltControl.playIdle = false;
		Advertisement.ready = false;
		Console.SetOut (printed);
		Host.Start ();
	}

	public void Dispose () { Console.SetOut (console); }

	protected static void Do (params string[] commands)
	{
		foreach (string command in commands) Host.Run (command);
	}

	/// <summary>Taps the stage on the menu, its unlock key saved first where one is named, and waits for its scene.</summary>
	protected static void Play (string stage, string unlockKey = null)
	{
		if (unlockKey != null) PlayerPrefs.SetString (unlockKey, "True");
		Do ("click " + stage, "wait 1.3");
	}

	protected static GameObject Obj (string name) => Engine.Find (name);
	protected static bool Shown (string name) => Engine.Find (name).activeSelf;
	protected static float Speed => Obj ("track").GetComponent<hoMove> ().speed;
	protected int Count (string line) => printed.ToString ().Split ('\n').Count (l => l.TrimEnd () == line);
	protected bool Printed (string line) => Count (line) > 0;
}
