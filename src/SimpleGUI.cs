using UnityEngine;

/// <summary>
/// Shows the "GamePlay" scene's game-over and level-clear panels from the flags that playerControl sets.
/// </summary>
public class SimpleGUI : MonoBehaviour {
	public static bool isGameOver, isLevelclear;
	public GameObject gameOverPanel, levelClearPanel;

	/// <summary>
	/// The menu's unlock keys of stages 2 to 15, so clearing stage n saves clearKeys[n - 1].
	/// </summary>
	static readonly string[] clearKeys = { "LevelaClear", "LevelbClear", "LevelcClear", "LeveldClear", "LeveleClear",
		"LevelFClear", "LevelGClear", "LevelHClear", "LevelJClear", "LevelKClear", "LevelLClear", "LevelMClear",
		"LevelNClear", "LevelOClear" };

	void Start () {
		// The flags are static, so the last run's would outlive it.
		isGameOver = false;
		isLevelclear = false;
	}

	void Update () {
		showPanels (isGameOver, isLevelclear, gameOverPanel, levelClearPanel);
	}

	/// <summary>
	/// Shows the panel of each flag that is set; on the frame the level-clear panel first shows, the
	/// stage after the saved "EnvNumber" is unlocked (stage 15 unlocks nothing).
	/// </summary>
	public static void showPanels (bool gameOver, bool levelClear, GameObject gameOverPanel, GameObject levelClearPanel) {
		if (gameOver) {
			gameOverPanel.SetActive (true);
		}
		if (levelClear && !levelClearPanel.activeSelf) {
			levelClearPanel.SetActive (true);
			int stage = PlayerPrefs.GetInt ("EnvNumber");
			if (stage >= 1 && stage < 15) {
				PlayerPrefs.SetString (clearKeys [stage - 1], "True");
				PlayerPrefs.Save ();
			}
		}
	}
}
