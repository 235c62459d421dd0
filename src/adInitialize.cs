/*
 * Runs one-time ad setup and exposes simple wrapper methods, such as for UI buttons. On the first
 * Awake of any instance, the serialized IDs and native-ad sizes go to the AdsManager singleton in
 * a fixed sequence of init, request and load calls. Then the static initializeOnce flag is
 * cleared, so later scene loads skip setup. The remaining public methods only forward to
 * AdsManager.Instance, without any checks of their own.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class adInitialize : MonoBehaviour
{

    /// <summary>
    /// Static, so its value outlives scene loads and object destruction: only the first instance to
    /// wake performs setup during a run.
    /// </summary>
    public static bool initializeOnce = true;
    [SerializeField]
    string BannerId;
    [SerializeField]
    string InterstitialId;   
    [SerializeField]
    string unityid;
    [SerializeField]
    string starapptid;
    [SerializeField]
    string heyzappid;
    [SerializeField]
    string admobRewardedVideo;

    public string m_AppId;
    public string m_ApiKey;
    public string m_PlacementId;
    public string smallNativeID;
    /// <summary>
    /// Each pair is passed to AdsManager as width then height, which is the reverse of the order
    /// declared here.
    /// </summary>
    public int smallheight, smallwidth;
    public string mediumNativeID;
    public int mediumheight, mediumwidth;
    public string largeNativeID;
    public int largeheight, largewidth;
    public AdPosition smallNativePosition, mediumNativePosition, largeNativePosition;
    [SerializeField]
    string AppLovin_sdk_Key = "YOUR_APPLOVIN_SDK_KEY";

    public bool m_SDKStatus = true;
    public bool m_Caching = true;

    void Awake()
    {

            AdsManager ads = AdsManager.Instance;
            if (initializeOnce)
            {
                // Only runs inside the one-time block, so later visits to the scene do not reset
                // the time scale here.
                Time.timeScale = 1f;

                AdsManager.Instance.initAdmobBanner(BannerId);
                AdsManager.Instance.BannerAtTop = false;
                AdsManager.Instance.initAdmobInterstitial(InterstitialId);
                AdsManager.Instance.initSmallNativeAd(smallNativeID, smallwidth, smallheight, smallNativePosition);
                AdsManager.Instance.initMediumNativeAd(mediumNativeID, mediumwidth, mediumheight, mediumNativePosition);
                AdsManager.Instance.initLargeNativeAd(largeNativeID, largewidth, largeheight, largeNativePosition);
                // requestAdmobRewarded repeats this same request with the same ID whenever it is
                // called.
                AdsManager.Instance.RequestRewardBasedVideo(admobRewardedVideo);

                AdsManager.Instance.InitHeyzap(heyzappid);
                AdsManager.Instance.InitAppLovin(AppLovin_sdk_Key);
                AdsManager.Instance.LoadAppLovin();
                AdsManager.Instance.LoadApLovinRewardedVideo();
                AdsManager.Instance.InitStartApp();
                AdsManager.Instance.InitUnityadd(unityid);

                // Cleared only after every call above returns, so if one throws, the flag stays
                // true and the next Awake retries the whole sequence.
                initializeOnce = false;
            }
    }

    public void requestAdmobRewarded() {
        AdsManager.Instance.RequestRewardBasedVideo(admobRewardedVideo);
    }
    public void showVSAds()
    {
        // Uses the legacy name-based scene loader, so a scene named AdScene must be included in
        // the build.
        Application.LoadLevel("AdScene");
    }
    public void showAdmobRewarded()
    {
        AdsManager.Instance.ShowRewardBasedVideo();
    }
    public void showSmallNativeAd()
    {
        // The native slot is picked by a string key; the three wrappers pass "small", "medium" or
        // "large".
        AdsManager.Instance.showNativeAds("small");
    }
    public void showmediumNativeAd()
    {
        AdsManager.Instance.showNativeAds("medium");
    }
    public void showlargeNativeAd()
    {
        AdsManager.Instance.showNativeAds("large");
    }
    public void showAdmobBanner()
    {
        AdsManager.Instance.showBanner();
    }
    public void hideAdmobBanner()
    {
        AdsManager.Instance.hideBanner();
    }

    public void loadAdmobInterstitial() { }
    public void showAdmobInterstitial() { AdsManager.Instance.ShowInterstitail(); }

    public void showUnityAD() { AdsManager.Instance.ShowRewardedUnityADS(); }
    public void showStartApp() { AdsManager.Instance.showStartApp(); }
    
    public void showApplovin() { AdsManager.Instance.ShowAppLovin(); }
    public void loadApplovin() { AdsManager.Instance.LoadAppLovin(); }
    public void showRewardedApplovin() { AdsManager.Instance.ShowApLovinRewardedVideo(); }

    public void showHeyzap() { AdsManager.Instance.heyzapShow(); }


    public void showTestSuite() { AdsManager.Instance.showTestSuite(); }


    public void initAirpush()
    {
    }

    public void airpushsmartWallAD()
    {
    }

    public void airpushShowAD()
    {
    }
}
