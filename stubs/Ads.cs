// Stand-in for the ad services (the AdsManager plug-in over AdMob, AppLovin, Heyzap, StartApp and Unity
// Ads; GoogleMobileAds.Api; UnityEngine.Advertisements). No ad network is reached here: each ad action
// the game asks for is printed, and no Unity ad is ever ready unless a test's own call says so.
using System;
using System.Runtime.CompilerServices;
using GoogleMobileAds.Api;

public class AdsManager
{
	public static readonly AdsManager Instance = new AdsManager ();
	public bool BannerAtTop;

	static void Ask (string detail = "", [CallerMemberName] string action = "")
	{
		Console.WriteLine (("ad " + action + " " + detail).TrimEnd ());
	}

	public void initAdmobBanner (string id) { Ask (); }
	public void initAdmobInterstitial (string id) { Ask (); }
	public void initSmallNativeAd (string id, int width, int height, AdPosition position) { Ask (); }
	public void initMediumNativeAd (string id, int width, int height, AdPosition position) { Ask (); }
	public void initLargeNativeAd (string id, int width, int height, AdPosition position) { Ask (); }
	public void RequestRewardBasedVideo (string id) { Ask (); }
	public void InitHeyzap (string id) { Ask (); }
	public void InitAppLovin (string sdkKey) { Ask (); }
	public void LoadAppLovin () { Ask (); }
	public void LoadApLovinRewardedVideo () { Ask (); }
	public void InitStartApp () { Ask (); }
	public void InitUnityadd (string id) { Ask (); }
	public void ShowInterstitail () { Ask (); }
	public void ShowRewardBasedVideo () { Ask (); }
	public void showNativeAds (string size) { Ask (size); }
	public void showBanner () { Ask (); }
	public void hideBanner () { Ask (); }
	public void ShowRewardedUnityADS () { Ask (); }
	public void showStartApp () { Ask (); }
	public void ShowAppLovin () { Ask (); }
	public void ShowApLovinRewardedVideo () { Ask (); }
	public void heyzapShow () { Ask (); }
	public void showTestSuite () { Ask (); }
	public void hideSmall () { Ask (); }
	public void hideLarge () { Ask (); }
}

namespace GoogleMobileAds.Api
{
	public enum AdPosition { }
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		/// <summary>Set only by a test's own call: no ad network answers here.</summary>
		public static bool ready;

		public static bool IsReady () => ready;
	}
}
