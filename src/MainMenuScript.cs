/*
 * Drives the main menu. On Start it reads the sound, music and level-clear flags from PlayerPrefs
 * and shows each level button or its lock. On every frame, Update redraws the sound and music
 * icons from those same prefs, handles the Escape key and picks which panel to show from a set of
 * static state flags. Button handlers change those flags and write prefs, then either load a scene
 * at once or, for level buttons, set levelname, play a loading animation and start an asynchronous
 * load after a delay. Update then turns the load's progress into the loading bar fill and a
 * sliding bike image.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class MainMenuScript : MonoBehaviour {
	public AudioClip btnclickSound;
	public GameObject game_audio;
	/// <summary>
	/// Set by LoadScene; while it is non-null, Update copies its progress (0 to 1) into the loading
	/// bar and the bike position each frame.
	/// </summary>
	private AsyncOperation async;
	/// <summary>
	/// Scene name chosen by the last unlocked level button and read by LoadScene when the delayed
	/// Invoke fires.
	/// </summary>
	private string levelname;
	/// <summary>
	/// Lets Update start the background music only once after Start, instead of restarting it on
	/// every frame while MusicOn is "True".
	/// </summary>
	private bool playmusiconce;

	/// <summary>
	/// Static screen flags whose values outlive this object. Update's panel selection checks them
	/// in order and the first matching combination wins, so setting one without clearing another
	/// (for example isSetting while isMainMenu is still true) leaves the main menu showing.
	/// </summary>
	public static bool isLevelSelect;
	public static bool ModeScreen;
	public static bool isMainMenu= true;
	public static bool isQuit;
	/// <summary>
	/// Static and never set back to true here, so the native ads on the level-select screen are
	/// requested at most once while the program runs.
	/// </summary>
	public static bool showAd = true;
	public static bool showBanner = true;
	/// <summary>
	/// Reset to true in Start. The first level button press sets it false, and every later level
	/// button press is ignored until Start runs again, even when the pressed level was locked.
	/// </summary>
	public static bool clickOnce;

	public GameObject MenuPanel;
	public GameObject levelScreenpanel;
	public GameObject settingPanel;
	public GameObject quitPanel;

	public GameObject soundOnObj;
	public GameObject soundOffObj;
	public GameObject MusicOnObj;
	public GameObject MusicOffObj;
	/// <summary>
	/// Mirror of the "SoundOn" pref, synced in Start and flipped by ToggleSound.
	/// </summary>
	private bool SoundOn;

	public GameObject title;
	public Image loadingBar;
	private bool isloading;

	public GameObject backBtn;
	private AudioSource audio;
	private AudioSource Bgaudio;

	public RectTransform bike;
	private bool isSetting;
	/// <summary>
	/// Bike's local x at Start. The loading slide is measured from here rather than from the
	/// current position, so it does not accumulate across frames.
	/// </summary>
	private float startingPoint;

	//stage: four
	public GameObject Level2 ;
	public GameObject Level3 ;
	public GameObject Level4 ;
	public GameObject Level5 ;
	public GameObject Level6 ;
	public GameObject Level7 ;
	public GameObject Level8 ;
	public GameObject Level9 ;
	public GameObject Level10;
	public GameObject level2_Lock ;
	public GameObject Level3_Lock;
	public GameObject level4_Lock;
	public GameObject Level5_Lock;
	public GameObject Level6_Lock;
	public GameObject Level7_Lock;
	public GameObject Level_8Lock;
	public GameObject Level_9Lock;
	public GameObject Level_10Lock;

	//stage: six
	public GameObject Level_11;
	public GameObject Level_12;
	public GameObject Level_13;
	public GameObject Level_14;
	public GameObject Level_15;
	public GameObject Level_11_Lock; 
	public GameObject Level_12_Lock;
	public GameObject Level_13_Lock;
	public GameObject Level_14_Lock;
	public GameObject Level_15_Lock;

	public GameObject loading_Panel;

	public static bool isPlay;

	private static bool ads ;
	public static int Adcounter = 0;

	/// <summary>
	/// Makes the quit-screen ads get requested once per opening of the quit panel; it is cleared
	/// when they are shown and set again when Escape closes the panel.
	/// </summary>
	private bool quitAD;

	void Awake ()
	{
		// Button clicks play through this object's own AudioSource and music plays through the one
		// on game_audio, so stopping the music does not cut off click sounds.
		audio = GetComponent<AudioSource> ();
		Bgaudio = game_audio.GetComponent<AudioSource> ();
	}

	void Start () 
	{
		quitAD = true;
		clickOnce = true;
		startingPoint = bike.localPosition.x;
		isSetting = false;
		// Writes "true" the first time the key has no value; later runs find it set and skip the
		// write.
		if(PlayerPrefs.GetString("Firsttime") == string.Empty){
			PlayerPrefs.SetString("Firsttime" , "true") ;
			PlayerPrefs.Save();
		}

		playmusiconce = true;
		MenuPanel.SetActive (true);
		// Keeps the screen awake while the menu is open.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Time.timeScale = 1f;
		AudioListener.volume = 1;
		isQuit = false;
		playmusiconce = true;
		// A missing "SoundOn" pref counts as on. The following check then rewrites the pref so
		// that only an exact "False" keeps sound off, and any other value, such as "yes", is
		// stored as "True".
		if(PlayerPrefs.GetString("SoundOn") == string.Empty){
			PlayerPrefs.SetString ("SoundOn", "True");
			SoundOn = true;
		}
		if(PlayerPrefs.GetString("SoundOn") == "False"){
			PlayerPrefs.SetString("SoundOn" , "False") ;
			PlayerPrefs.Save();
			SoundOn = false;
		}else{
			PlayerPrefs.SetString("SoundOn" , "True") ;
			PlayerPrefs.Save();
			SoundOn = true;
		}
		
		////////////////////music
		if(PlayerPrefs.GetString("MusicOn") == "False"){
			PlayerPrefs.SetString("MusicOn" , "False") ;
			PlayerPrefs.Save();
			MusicOnObj.SetActive(false);
		}else{
			PlayerPrefs.SetString ("MusicOn","True");
			PlayerPrefs.Save();
			MusicOnObj.SetActive(true);
		}

		//stage: four
		if (PlayerPrefs.GetString ("LevelaClear") == "True")
		{
			Level2.SetActive(true);
			level2_Lock.SetActive (false);
		} 
		else 
		{
			Level2.SetActive(false);
			level2_Lock.SetActive (true);
		}

		if (PlayerPrefs.GetString ("LevelbClear") == "True") 
		{
			Level3.SetActive(true);
			Level3_Lock.SetActive (false);
		} 
		else
		{
			Level3.SetActive (false);
			Level3_Lock.SetActive (true);
		}

		if (PlayerPrefs.GetString ("LevelcClear") == "True")
		{
			Level4.SetActive(true);
			level4_Lock.SetActive (false);
		}
		else 
		{
			Level4.SetActive(false);
			level4_Lock.SetActive (true);
		}

		if (PlayerPrefs.GetString ("LeveldClear") == "True") 
		{
			Level5.SetActive(true);
			Level5_Lock.SetActive(false);
		} 
		else 
		{
			Level5.SetActive (false);
			Level5_Lock.SetActive (true);
		}

		if (PlayerPrefs.GetString ("LeveleClear") == "True")
		{
			Level6.SetActive(true);
			Level6_Lock.SetActive(false);
		}
		else
		{
			Level6.SetActive (false);
			Level6_Lock.SetActive (true);
		}

		if (PlayerPrefs.GetString ("LevelFClear") == "True")
		{
			Level7.SetActive(true);
			Level7_Lock.SetActive(false);
		}
		else 
		{
			Level7.SetActive(false);
			Level7_Lock.SetActive(true);
		}

		if (PlayerPrefs.GetString ("LevelGClear") == "True")
		{
			Level8.SetActive(true);
			Level_8Lock.SetActive (false);
		}
		else 
		{
			Level8.SetActive (false);
			Level_8Lock.SetActive (true);
		}

		if (PlayerPrefs.GetString ("LevelHClear") == "True") 
		{
			Level9.SetActive(true);
			Level_9Lock.SetActive(false);
		} 
		else 
		{
			Level9.SetActive (false);
			Level_9Lock.SetActive(true);
		}
		
		if(PlayerPrefs.GetString("LevelJClear")== "True")
		{
			Level10.SetActive(true);		
			Level_10Lock.SetActive(false);		
		}
		else 
		{
			Level10.SetActive (false);
			Level_10Lock.SetActive (true);
		}

		//stage : 6

		if (PlayerPrefs.GetString ("LevelKClear") == "True") 
		{
			Level_11.SetActive(true);
			Level_11_Lock.SetActive(false);
		} 
		else 
		{
			Level_11.SetActive (false);
			Level_11_Lock.SetActive(true);
		}
		
		if (PlayerPrefs.GetString ("LevelLClear") == "True")
		{
			Level_12.SetActive(true);
			Level_12_Lock.SetActive(false);
		} 
		else 
		{
			Level_12.SetActive(false);
			Level_12_Lock.SetActive(true);
		}
		
		if (PlayerPrefs.GetString ("LevelMClear") == "True")
		{
			Level_13.SetActive(true);
			Level_13_Lock.SetActive(false);
		} 
		else 
		{
			Level_13.SetActive(false);
			Level_13_Lock.SetActive(true);
		}	
		
		if (PlayerPrefs.GetString ("LevelNClear") == "True") 
		{
			Level_14.SetActive(true);
			Level_14_Lock.SetActive(false);
		} 
		else 
		{
			Level_14.SetActive (false);
			Level_14_Lock.SetActive (true);
		}
		
		if(PlayerPrefs.GetString("LevelOClear")== "True")
		{
			Level_15.SetActive(true);		
			Level_15_Lock.SetActive(false);		
		}
		else 
		{
			Level_15.SetActive (false);
			Level_15_Lock.SetActive (true);
		}
		// Start ends with both ad slots hidden through AdsManager.Instance.
		AdsManager.Instance.hideSmall ();
		AdsManager.Instance.hideLarge ();
		
	}	

	void Update () 
	{
		// The bike moves 700 units across the whole load. For example, at progress 0.5 its x is
		// startingPoint plus 350.
		if(async != null){
			loadingBar.fillAmount = async.progress;
			bike.localPosition = new Vector3(startingPoint + async.progress * 700, 
			                                 bike.localPosition.y,bike.localPosition.z);
		}
		// Icons are refreshed from the prefs every frame rather than from SoundOn, so they follow
		// the stored setting.
		if(PlayerPrefs.GetString("SoundOn") == "True"){
			soundOnObj.SetActive (true);
			soundOffObj.SetActive (false);
		}
		else{
			soundOnObj.SetActive (false);
			soundOffObj.SetActive (true);
		}
		if(PlayerPrefs.GetString("MusicOn") == "True"){
			MusicOnObj.SetActive(true);
			MusicOffObj.SetActive(false);
			if(playmusiconce)
			{
				AudioListener.volume = 1;
				Bgaudio.Play();
				playmusiconce = false;
			}
		}
		// Checked every frame, so Bgaudio.Stop runs repeatedly while music is off. playmusiconce
		// is not reset here, so turning music back on relies on musicOffFunc calling Play.
		if(PlayerPrefs.GetString("MusicOn") == "False"){
			MusicOnObj.SetActive(false);
			MusicOffObj.SetActive(true);
			Bgaudio.Stop();
		}
		// Escape acts by context. On the main menu, outside settings, it toggles the quit panel;
		// from level select or settings it returns to the main menu and hides the ads.
		if( Input.GetKeyDown(KeyCode.Escape) ){
			if(isMainMenu && !isSetting){
				isQuit = !isQuit;
				if(isQuit){
					if(quitAD)
					{
						AdsManager.Instance.showNativeAds("small");
						AdsManager.Instance.showNativeAds("large");
						// Shows a Unity Ads rewarded ad when one is ready, and otherwise calls
						// ShowAppLovin on AdsManager instead.
						if(Advertisement.IsReady ())
						{
							AdsManager.Instance.ShowRewardedUnityADS ();
						}else{
							AdsManager.Instance.ShowAppLovin ();
						}
						quitAD = false;
					}
					quitPanel.SetActive(true);
					MenuPanel.SetActive(false);
				}else if(!isQuit){
					quitAD = true;
					quitPanel.SetActive(false);
					MenuPanel.SetActive(true);
					AdsManager.Instance.hideSmall ();
					AdsManager.Instance.hideLarge ();
				}
			} else if(isLevelSelect && !isMainMenu){
				isLevelSelect = false;
				isMainMenu = true;
				levelScreenpanel.SetActive(false);
				Time.timeScale = 1f;
				AdsManager.Instance.hideSmall ();
				AdsManager.Instance.hideLarge ();
			} else if(isSetting && !isMainMenu) {
				isSetting = false;
				settingPanel.SetActive(false);
				isMainMenu =true;
				AdsManager.Instance.hideSmall ();
				AdsManager.Instance.hideLarge ();
			}				
		}
		if(isloading){
			backBtn.SetActive(false);
		}
		// Runs after the Escape handling each frame and reasserts panel visibility from the flags,
		// so changing a flag is enough to switch screens on the next frame.
		if(isMainMenu && !isQuit){
			MenuPanel.SetActive(true);
			quitPanel.SetActive(false);
		}else if(isSetting && !isMainMenu && !isQuit){
			settingPanel.SetActive(true);
			MenuPanel.SetActive(false);
		}else if(isLevelSelect && !isMainMenu && !ModeScreen){
			levelScreenpanel.SetActive(true);
			MenuPanel.SetActive(false);
			if(showAd)
			{
				 AdsManager.Instance.showNativeAds("small");
				 AdsManager.Instance.showNativeAds("large");
				showAd = false;
			}
		}else if(isQuit ){
			quitPanel.SetActive(true);
			MenuPanel.SetActive(false);
		}
	}
	
	/// <summary>
	/// Loads scene build index 1 directly, with no loading animation. The ad-hide calls after it
	/// still run because LoadScene completes on the next frame.
	/// </summary>
	public void playfunc(){	
		isPlay = true;
		settingPanel.SetActive(false);
		isSetting = false;
		isMainMenu = false;
		playSound();
		SceneManager.LoadScene (1);
		AdsManager.Instance.hideSmall ();
		AdsManager.Instance.hideLarge ();
	}

	/// <summary>
	/// Loads "Shop" by name, without the click sound the other buttons play.
	/// </summary>
	public void store_Func()
	{
		SceneManager.LoadScene ("Shop");
		AdsManager.Instance.hideSmall ();
		AdsManager.Instance.hideLarge ();
	}

	public void Moregames(){
		playSound ();
		Application.OpenURL("https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID");
	}
	public void shareFunc(){
		playSound();
		SocialNetworks.ShareURL("Water Slide Adventure 3D", "https://play.google.com/store/apps/details?id=YOUR_APP_ID");

	}
	/// <summary>
	/// Marks settings as the active screen; Update then keeps settingPanel shown while isSetting is
	/// true and isMainMenu is false.
	/// </summary>
	public void settingFunc(){
		playSound();
		isSetting = true;
		isMainMenu = false;
		settingPanel.SetActive(true);
		MenuPanel.SetActive(false);
		AdsManager.Instance.showNativeAds("small");
		AdsManager.Instance.showNativeAds("large");
	}
	
	public void yesFunc(){
		playSound();
		Application.Quit();
	}
	
	/// <summary>
	/// Closes the quit screen through the flags only, and Update hides quitPanel and shows
	/// MenuPanel on the next frame. quitAD is not reset here, so the next Escape opens the panel
	/// without requesting ads again.
	/// </summary>
	public void NoFunc(){
		playSound();
		isQuit = false;
		isMainMenu = true;
		Time.timeScale = 1;
		AdsManager.Instance.hideSmall ();
		AdsManager.Instance.hideLarge ();
	}

	/// <summary>
	/// Closes the level-select screen, the settings screen or both, depending on which flags are
	/// set, and hides the ads in every case.
	/// </summary>
	public void BackFunc(){
		isPlay = false;
		playSound();
		if(isLevelSelect){
			isLevelSelect = false;
			isMainMenu = true;
			levelScreenpanel.SetActive(false);	
			Time.timeScale = 1;
		}
		if(isSetting){
			isSetting = false;
			isMainMenu = true;
			settingPanel.SetActive(false);
			MenuPanel.SetActive(true);
		}
		AdsManager.Instance.hideSmall ();
		AdsManager.Instance.hideLarge ();
	}

	/// <summary>
	/// Shows the loading panel and its "loading" animation now, and schedules LoadScene 0.85
	/// seconds later by method name, so renaming LoadScene would stop the load without any error.
	/// </summary>
	void playAnim(){
		Invoke ("LoadScene" , 0.85f);
		loading_Panel.SetActive (true);
		loading_Panel.GetComponent<Animation>().Play ("loading");
		
	}
	/// <summary>
	/// Starts the asynchronous load of levelname and stores it in async, which Update reads for the
	/// loading bar; isloading then makes Update hide the back button each frame.
	/// </summary>
	void LoadScene(){
		async = SceneManager.LoadSceneAsync(levelname);
		LoadALevel(levelname);
		isloading = true;
	
	}
	
	/// <summary>
	/// Level 1 has no unlock check; it saves EnvNumber 1 and loads "GamePlay".
	/// </summary>
	public void level_1()
	{
		if(clickOnce)
		{
			PlayerPrefs.SetInt ("EnvNumber", 1);
			PlayerPrefs.Save ();
			levelname = "GamePlay";
			playSound();
			playAnim();
			AdsManager.Instance.hideSmall ();
			AdsManager.Instance.hideLarge ();
			clickOnce = false;
		}
	}
	
	/// <summary>
	/// Each level handler saves its number as "EnvNumber" before the delayed load begins. It loads
	/// "Beach" for levels 2, 5, 9 and 12 and "GamePlay" for the rest.
	/// </summary>
	public void level_2() 
	{
		if(clickOnce)
		{ 
			if (PlayerPrefs.GetString("LevelaClear") == "True") 
			{
				PlayerPrefs.SetInt ("EnvNumber", 2);
				PlayerPrefs.Save ();
				levelname = "Beach";
				playSound();
				playAnim();
				AdsManager.Instance.hideSmall ();
				AdsManager.Instance.hideLarge ();
			}
			// Cleared whether or not the level was unlocked, so a press on a locked level also
			// blocks the other level buttons.
			clickOnce = false;
		}
	}
	public void level_3() 
	{
		if(clickOnce)
		{
			if (PlayerPrefs.GetString("LevelbClear") == "True") 
			{
				PlayerPrefs.SetInt ("EnvNumber", 3);
				PlayerPrefs.Save ();
				levelname = "GamePlay";
				playSound();
				playAnim();
				AdsManager.Instance.hideSmall ();
				AdsManager.Instance.hideLarge ();
			}
			clickOnce = false;
		}

	}
	public void level_4() 
	{
		if(clickOnce)
		{
			if (PlayerPrefs.GetString("LevelcClear") == "True") 
			{
				PlayerPrefs.SetInt ("EnvNumber", 4);
				PlayerPrefs.Save ();
				levelname = "GamePlay";
				playSound();
				playAnim();
				AdsManager.Instance.hideSmall ();
				AdsManager.Instance.hideLarge ();
			}
			clickOnce = false;
		}
	}
	public void level_5()
	{
		if(clickOnce)
		{
			if (PlayerPrefs.GetString("LeveldClear") == "True") 
			{	
				PlayerPrefs.SetInt ("EnvNumber", 5);
				PlayerPrefs.Save ();
				levelname = "Beach";
				playSound();
				playAnim();
				AdsManager.Instance.hideSmall ();
				AdsManager.Instance.hideLarge ();
			}
			clickOnce = false;
		}
	}
	
	public void level_6() 
	{
		if(clickOnce)
		{
			if (PlayerPrefs.GetString("LeveleClear") == "True") 
			{
				PlayerPrefs.SetInt ("EnvNumber", 6);
				PlayerPrefs.Save ();
				levelname = "GamePlay";
				playSound();
				playAnim();
				AdsManager.Instance.hideSmall ();
				AdsManager.Instance.hideLarge ();
			}
			clickOnce = false;
		}
	}
	public void level_7() 
	{
		if(clickOnce)
		{
			if (PlayerPrefs.GetString("LevelFClear") == "True") 
			{
				PlayerPrefs.SetInt ("EnvNumber", 7);
				PlayerPrefs.Save ();
				levelname = "GamePlay";
				playSound();
				playAnim();
				
				AdsManager.Instance.hideSmall ();
				AdsManager.Instance.hideLarge ();
			}
			clickOnce = false;
		}
	}
	public void level_8() 
	{
		if(clickOnce)
		{
			if (PlayerPrefs.GetString("LevelGClear") == "True") 
			{
				PlayerPrefs.SetInt ("EnvNumber", 8);
				PlayerPrefs.Save ();
				levelname = "GamePlay";
				playSound();
				playAnim();
				AdsManager.Instance.hideSmall ();
				AdsManager.Instance.hideLarge ();
			}
			clickOnce = false;
		}
	}
	public void level_9() 
	{
		if(clickOnce)
		{
			if (PlayerPrefs.GetString("LevelHClear") == "True") 
			{
				PlayerPrefs.SetInt ("EnvNumber", 9);
				PlayerPrefs.Save ();
				levelname = "Beach";
				playSound();
				playAnim();
				AdsManager.Instance.hideSmall ();
				AdsManager.Instance.hideLarge ();
			}
			clickOnce = false;
		}
	}
	public void level_10() 
	{
		if(clickOnce)
		{
			if (PlayerPrefs.GetString("LevelJClear") == "True") 
			{
				PlayerPrefs.SetInt ("EnvNumber", 10);
				PlayerPrefs.Save ();
				levelname = "GamePlay";
				playSound();
				playAnim();
				AdsManager.Instance.hideSmall ();
				AdsManager.Instance.hideLarge ();
			}
			clickOnce = false;
		}
	}
	
	//stage six
	public void level_11() 
	{
		if(clickOnce)
		{
			if (PlayerPrefs.GetString("LevelKClear") == "True") 
			{
				PlayerPrefs.SetInt ("EnvNumber", 11);
				PlayerPrefs.Save ();
				levelname = "GamePlay";
				playSound();
				playAnim();
				AdsManager.Instance.hideSmall ();
				AdsManager.Instance.hideLarge ();
			}
			clickOnce = false;
		}
	}
	public void level_12() 
	{
		if(clickOnce)
		{
			if (PlayerPrefs.GetString("LevelLClear") == "True") 
			{
				PlayerPrefs.SetInt ("EnvNumber", 12);
				PlayerPrefs.Save ();
				levelname = "Beach";
				playSound();
				playAnim();
				AdsManager.Instance.hideSmall ();
				AdsManager.Instance.hideLarge ();
			}
			clickOnce = false;
		}
		
	}
	public void level_13() 
	{
		if(clickOnce)
		{
			if (PlayerPrefs.GetString("LevelMClear") == "True") 
			{
				PlayerPrefs.SetInt ("EnvNumber", 13);
				PlayerPrefs.Save ();
				levelname = "GamePlay";
				playSound();
				playAnim();
				AdsManager.Instance.hideSmall ();
				AdsManager.Instance.hideLarge ();
			}
			clickOnce = false;
		}
	}
	public void level_14() 
	{
		if(clickOnce)
		{
			if (PlayerPrefs.GetString("LevelNClear") == "True") 
			{
				PlayerPrefs.SetInt ("EnvNumber", 14);
				PlayerPrefs.Save ();
				levelname = "GamePlay";
				playSound();
				playAnim();
				AdsManager.Instance.hideSmall ();
				AdsManager.Instance.hideLarge ();
			}
			clickOnce = false;
		}
	}
	public void level_15() 
	{
		if(clickOnce)
		{
			if (PlayerPrefs.GetString("LevelOClear") == "True") 
			{
				PlayerPrefs.SetInt ("EnvNumber", 15);
				PlayerPrefs.Save ();
				levelname = "GamePlay";
				playSound();
				playAnim();
				AdsManager.Instance.hideSmall ();
				AdsManager.Instance.hideLarge ();
			}
			clickOnce = false;
		}
	}
	
	/// <summary>
	/// Flips SoundOn, updates both icons and saves the pref. The click sound plays before the flip,
	/// so turning sound off still clicks once.
	/// </summary>
	public void ToggleSound(){
		playSound();
		SoundOn = !SoundOn;
		soundOnObj.SetActive(SoundOn);
		soundOffObj.SetActive(!SoundOn);
		if(!SoundOn){
			PlayerPrefs.SetString("SoundOn" , "False") ;
		}
		else if( SoundOn)
		{
			PlayerPrefs.SetString("SoundOn" , "True") ;
		}
		
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Handler on the music-on icon that turns music off. The pref changes only when it was "True",
	/// but the icons switch either way.
	/// </summary>
	public void musicOnFunc(){
		playSound();
		if(PlayerPrefs.GetString("MusicOn") == "True"){
			Bgaudio.Stop();
			PlayerPrefs.SetString("MusicOn" , "False") ;
			PlayerPrefs.Save();
		}
		MusicOnObj.SetActive(false);
		MusicOffObj.SetActive(true);
	}
	/// <summary>
	/// Handler on the music-off icon that turns music back on. It calls Bgaudio.Play itself rather
	/// than relying on Update's one-time start.
	/// </summary>
	public void musicOffFunc(){
		playSound();
		if(PlayerPrefs.GetString("MusicOn") == "False"){
			Bgaudio.Play();
			PlayerPrefs.SetString("MusicOn" , "True") ;
			PlayerPrefs.Save();
		}
		MusicOnObj.SetActive(true);
		MusicOffObj.SetActive(false);
	}

	/// <summary>
	/// The click sound plays only when the pref is exactly "True"; the SoundOn field is not
	/// consulted.
	/// </summary>
	private void playSound(){
		if(PlayerPrefs.GetString("SoundOn") == "True"){
			audio.PlayOneShot(btnclickSound);
		}
	}

	public void rate_us() {
		playSound();	Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_APP_ID");
	}

	public void privacy_Func()
	{
		Application.OpenURL ("http://www.quarero.com/privacy.htm");
	}



	/// <summary>
	/// Coroutine that starts a load through the older Application.LoadLevelAsync, overwrites async
	/// with it and waits until that load finishes.
	/// </summary>
	private IEnumerator LoadALevel(string levelname)
	{
		async = Application.LoadLevelAsync(levelname);
		yield return async;
	}
}
