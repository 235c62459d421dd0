using UnityEngine;

/// <summary>
/// Shows the "Beach" scene's game-over and level-clear panels from the flags that playerControl sets.
/// </summary>
public class GUIBeach : MonoBehaviour {
	public static bool GameOver, isLevelclear;
	public GameObject gameOverPanel, levelClearPanel;

	void Start () {
		GameOver = false;
		isLevelclear = false;
	}

	void Update () {
		SimpleGUI.showPanels (GameOver, isLevelclear, gameOverPanel, levelClearPanel);
	}
}
