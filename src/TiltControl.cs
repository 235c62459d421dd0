using UnityEngine;

/// <summary>
/// Sends the runner's model back to its idle state when playerControl resumes the run after a hit.
/// </summary>
public class TiltControl : MonoBehaviour {
	public static bool playIdle;
	public Animator boy, male, female, defaultPlayer;

	void Update () {
		if (playIdle) {
			// The runner's model is the one playerControl takes from the saved "Player" choice.
			int player = PlayerPrefs.GetInt ("Player");
			(player == 1 ? boy : player == 2 ? male : player == 3 ? female : defaultPlayer).Play ("idle");
			playIdle = false;
		}
	}
}
