using UnityEngine;

/// <summary>
/// Turns this object's AudioSource on only when the saved sound setting is exactly "True"; an unset
/// key means off.
/// </summary>
public class chkSound : MonoBehaviour {


	// Use this for initialization
	void Start () {

        if (PlayerPrefs.GetString("SoundOn") == "True")
        {
            GetComponent<AudioSource>().enabled = true;
        }
        else
        {
            GetComponent<AudioSource>().enabled = false;
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
