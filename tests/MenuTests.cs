using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void MenuStartSavesSettingsPlaysMusicAndShowsTheLocks ()
	{
		// After 0.1 s the menu has saved its sound and music defaults.
		Do ("wait 0.1");
		Assert.Equal ("True", PlayerPrefs.GetString ("SoundOn"));
		Assert.Equal ("True", PlayerPrefs.GetString ("MusicOn"));
		Assert.True (Printed ("audio game_audio plays") && Printed ("ad hideSmall") && Printed ("ad hideLarge"));
		Assert.True (Shown ("MenuPanel") && Shown ("level2_Lock") && !Shown ("Level2"));
		// Rebuilding the menu after the clear flag is set should unlock stage 2 only.
		PlayerPrefs.SetString ("LevelaClear", "True");
		Host.Start ();
		Assert.True (Shown ("Level2") && !Shown ("level2_Lock") && Shown ("Level3_Lock"));
	}

	[Fact]
	public void SoundOffSwapsTheIconsAndSilencesClicksPickupsAndSceneAudio ()
	{
		Do ("click ToggleSound");
		Assert.Equal ("False", PlayerPrefs.GetString ("SoundOn"));
		Assert.True (Shown ("soundOffObj") && !Shown ("soundOnObj"));
		Play ("level_1");
		Do ("enter coin");
		// The coin pickup makes no sound while sound is off.
		Assert.Equal (1, Count ("sound btnclickSound"));
		Assert.False (Printed ("sound coinSound"));
		Assert.False (Obj ("music").GetComponent<AudioSource> ().enabled);
	}

	[Fact]
	public void MusicButtonsStopAndStartTheMusic ()
	{
		// The musicOnFunc button turns music off, and musicOffFunc turns it back on.
		Do ("wait 0.1", "click musicOnFunc", "wait 0.1");
		Assert.Equal ("False", PlayerPrefs.GetString ("MusicOn"));
		Assert.False (Obj ("game_audio").GetComponent<AudioSource> ().isPlaying);
		Assert.True (!Shown ("MusicOnObj") && Shown ("MusicOffObj"));
		Do ("click musicOffFunc", "wait 0.1");
		Assert.Equal ("True", PlayerPrefs.GetString ("MusicOn"));
		Assert.True (Obj ("game_audio").GetComponent<AudioSource> ().isPlaying);
		Assert.True (Shown ("MusicOnObj") && !Shown ("MusicOffObj"));
	}

	[Fact]
	public void SettingsOpenWithNativeAdsAndCloseByBackOrEscape ()
	{
		Do ("click settingFunc");
		Assert.True (Shown ("settingPanel") && !Shown ("MenuPanel"));
		Assert.True (Printed ("ad showNativeAds small") && Printed ("ad showNativeAds large"));
		Do ("click BackFunc");
		Assert.True (!Shown ("settingPanel") && Shown ("MenuPanel"));
		Do ("click settingFunc", "key Escape");
		Assert.True (!Shown ("settingPanel") && Shown ("MenuPanel"));
		// One hide comes at start, and one more for each closing, by Back and by Escape.
		Assert.Equal (3, Count ("ad hideLarge"));
	}

	[Fact]
	public void EscapeTogglesTheQuitPromptWithItsAdsOncePerOpening ()
	{
		Do ("key Escape", "wait 0.1");
		Assert.True (Shown ("quitPanel") && !Shown ("MenuPanel"));
		// The quit ad shows once per opening. Closing with Escape shows none, and reopening shows
		// it again.
		Assert.Equal (1, Count ("ad ShowAppLovin"));
		Do ("key Escape");
		Assert.True (!Shown ("quitPanel") && Shown ("MenuPanel"));
		Do ("key Escape", "click NoFunc");
		Assert.Equal (2, Count ("ad ShowAppLovin"));
		Assert.True (!Shown ("quitPanel") && Shown ("MenuPanel"));
		Do ("click yesFunc");
		Assert.True (Printed ("quit"));
	}

	[Fact]
	public void QuitPromptShowsTheUnityAdWhenOneIsReady ()
	{
		// When a Unity ad is ready it replaces the AppLovin ad.
		Advertisement.ready = true;
		Do ("key Escape");
		Assert.True (Printed ("ad ShowRewardedUnityADS") && !Printed ("ad ShowAppLovin"));
	}

	[Fact]
	public void PlayShowsTheLoadingScreenThenTheStageSelect ()
	{
		Do ("click playfunc");
		Assert.Equal ("splash", Engine.sceneName);
		Assert.True (Printed ("ad ShowInterstitail"));
		// The background appears between 1.9 s and 2.1 s.
		Do ("wait 1.9");
		Assert.False (Shown ("Bg"));
		Do ("wait 0.2");
		Assert.True (Shown ("Bg"));
		Do ("wait 3.1");
		float fill = Obj ("loadingBar").GetComponent<Image> ().fillAmount;
		Assert.InRange (fill, 0.05f, 0.85f);
		// The cart follows the bar at 700 units per full fill, so a fill of 0.5 puts it at 350.
		Assert.Equal (fill * 700, Obj ("cart").transform.localPosition.x, 3);
		Do ("wait 0.5");
		Assert.Equal ("mainMenu", Engine.sceneName);
		Assert.True (Shown ("levelScreenpanel") && !Shown ("MenuPanel"));
	}

	[Fact]
	public void UnlockedStageSavesItsNumberAndLoadsItsScene ()
	{
		Do ("click level_1");
		Assert.Equal (1, PlayerPrefs.GetInt ("EnvNumber"));
		Assert.True (Shown ("loading_Panel") && Printed ("animation loading on loading_Panel"));
		Do ("wait 0.8");
		// The bike stays at 0 for the first 0.8 s, then tracks the fill at the same 700 scale.
		Assert.Equal (0, Obj ("bike").transform.localPosition.x);
		Do ("wait 0.2");
		Assert.Equal (Obj ("loadingBar").GetComponent<Image> ().fillAmount * 700, Obj ("bike").transform.localPosition.x, 3);
		Assert.True (Obj ("bike").transform.localPosition.x > 0 && !Shown ("backBtn"));
		Do ("wait 0.3");
		Assert.Equal ("GamePlay", Engine.sceneName);
	}

	[Fact]
	public void BackOrEscapeLeavesTheStageSelect ()
	{
		Do ("click playfunc", "wait 6", "key Escape");
		Assert.True (!Shown ("levelScreenpanel") && Shown ("MenuPanel"));
		Do ("click playfunc", "wait 6", "click BackFunc");
		Assert.True (!Shown ("levelScreenpanel") && Shown ("MenuPanel"));
	}

	[Fact]
	public void LockedStageDoesNothingAndStopsTheOtherStagesUntilTheMenuLoads ()
	{
		// After a locked stage is clicked, later stage clicks do nothing until the menu is built
		// again.
		Do ("click level_2", "click level_1", "wait 1.5");
		Assert.Equal ("mainMenu", Engine.sceneName);
		Assert.Equal (0, PlayerPrefs.GetInt ("EnvNumber"));
		Host.Start ();
		Play ("level_1");
		Assert.Equal ("GamePlay", Engine.sceneName);
	}

	[Fact]
	public void ShopItemsTurnAtSeventyDegreesASecond ()
	{
		Do ("click store_Func", "wait 1");
		Assert.Equal ("Shop", Engine.sceneName);
		// A precision of 0 compares whole degrees.
		Assert.Equal (70, Obj ("item_1").transform.localEulerAngles.y, 0);
	}

	[Fact]
	public void LinksOpenTheirPagesAndShareSendsTheGamesLink ()
	{
		Do ("click Moregames", "click rate_us", "click privacy_Func", "click shareFunc");
		Assert.True (Printed ("url https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID"));
		Assert.True (Printed ("url https://play.google.com/store/apps/details?id=YOUR_APP_ID"));
		Assert.True (Printed ("url http://www.quarero.com/privacy.htm"));
		Assert.True (Printed ("share Water Slide Adventure 3D https://play.google.com/store/apps/details?id=YOUR_APP_ID"));
	}

	[Fact]
	public void AdNetworksAreSetUpOncePerRunAndAdButtonsCallTheirAds ()
	{
		Host.Start ();
		// Starting again must not set up the ad networks a second time.
		Assert.Equal (1, Count ("ad InitUnityadd"));
		Do ("click showUnityAD", "click showHeyzap", "click showVSAds");
		Assert.True (Printed ("ad ShowRewardedUnityADS") && Printed ("ad heyzapShow"));
		Assert.Equal ("AdScene", Engine.sceneName);
	}
}
