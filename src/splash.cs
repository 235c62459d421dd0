/*
 * Runs the splash screen: it shows an interstitial at once, activates the background at 2 s, and
 * starts loading mainMenu asynchronously at 5 s. Update mirrors the load progress on the bar and
 * slides the cart to the right.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class splash : MonoBehaviour {

    public Image loadingBar;
    AsyncOperation async;
    public GameObject Bg;
    public RectTransform cart;
    float startingPoint;
    // Use this for initialization
    void Start()
    {
        Time.timeScale = 1;
        startingPoint = cart.localPosition.x;
        Invoke("BgOn", 2f);
        Invoke("LoadLevel", 5f);
                 
        AdsManager.Instance.ShowInterstitail();
    }

    void BgOn()
    {
        Bg.SetActive(true);
    }
    void Update()
    {
        if (async != null)
        {
            loadingBar.fillAmount = async.progress;
            // The cart moves 700 units across the full progress range, so a progress of 0.5 puts
            // it 350 units right of startingPoint.
            cart.localPosition = new Vector3(startingPoint + async.progress * 700, cart.localPosition.y, cart.localPosition.z);
        }
    }
    void LoadLevel()
    {
        StartCoroutine(LoadALevel("mainMenu"));
        // These static flags are set right after the load starts, before the menu scene activates.
        MainMenuScript.showAd = true;
        MainMenuScript.isLevelSelect = true;
    }
    IEnumerator LoadALevel(string levelName)
    {
        async = SceneManager.LoadSceneAsync(levelName);
        yield return async;   
    }
}
