using System;
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.UI;
using UnityEngine.Advertisements;

/// <summary>
/// Single scene-persistent ad controller; other scripts reach it through the static instance and
/// listen on OnVideoFinish for earned rewards.
/// </summary>
public class AdsManager : MonoBehaviour
{
	public delegate void VideoComplete();
	public static event VideoComplete OnVideoFinish;
	public static AdsManager instance;
	private BannerView rectangleBannerView;
	private BannerView customBanner1;
    private BannerView customBanner2;
    private BannerView gameplaybanner;
	private InterstitialAd interstitial;
    private RewardBasedVideoAd rewardBasedVideo;


    int counter = 0;
	public enum Mode
	{
		Live,
		Test,
	}
	public enum TestingDevice
	{
		Lg,
		Live,
	}

	Mode gameMode = Mode.Live;
	public TestingDevice device = TestingDevice.Lg;



	//TEST MODE
	bool isTestMode = false;
	[Header ("--------------------------------------------------------------------")]
	[Header ("Android")]
	[Header ("Admob")]
	[Space (1.0f)]
	public string androidAdmobAppId;
	public string androidAdmobBannerRectangle;
	public string androidAdmobCustom1;
	public string androidAdmobCustom2;
	public string androidAdmobInterstitial;
    string androidAdmobTestAppId;
	string androidAdmobTestBanner;
	string androidAdmobTestInterstitial;

	[Header ("iOS")]
	public string iosAdmobAppId;
	public string iosAdmobBanner;
	public string iosAdmobInterstitial;
	string iosAdmobTestAppId;
	string iosAdmobTestBanner;
	string iosAdmobTestInterstitial;

	[Space (5.0f)]
	[Header ("--------------------------------------------------------------------")]
	[Header ("Unity3D")]
	[Header ("Android")]
	[Space (1.0f)]
	public string androidUnityId;
	[Header ("iOS")]
	public string iosUnityId;

	[Space (1.0f)]
	[Header ("AppLovin")]
	[Space (5.0f)]
	[Header ("--------------------------------------------------------------------")]
    public string SDK_KEY;



    #region Internal Methods
    string appId;
	string adUnitIdBanner;
	 string adUnitCustomBanner1;
	string adUnitCustomBanner2;
	string adUnitIdInterstitial;
	string deviceID;

	/// <summary>
	/// Awake runs before Start, so test ids, device id and isTestMode are all set before Start
	/// picks the app id and requests ads.
	/// </summary>
	void Awake()
	{
		instance = this;
        // Keeps this object, and the ads it owns, alive across scene loads.
        DontDestroyOnLoad(this);

		SetUpTestIds ();
		SetTestDeviceID ();

		if (gameMode == Mode.Test)
			isTestMode = true;
		else
			isTestMode = false;
	}

	void Start()
    {

        if (isTestMode)
			appId = androidAdmobTestAppId;
		else
			appId = androidAdmobAppId;
#if UNITY_IOS
		appId = isTestMode ? iosAdmobTestAppId : iosAdmobAppId;
#endif
		MobileAds.Initialize(appId);

		RequestBanner();
        RequestInterstitial();
        RequestUnityAd();
       
        // If the key is still the placeholder, AppLovin is never initialised or preloaded.
        if ("YOUR_SDK_KEY_HERE".Equals(SDK_KEY))
        {
            Debug.LogError("ERROR: PLEASE UPDATE YOUR SDK KEY ");
        }
        else
        {
            AppLovin.SetSdkKey(SDK_KEY);
            AppLovin.InitializeSdk();
            AppLovin.SetTestAdsEnabled(isTestMode ? "true" : "false");
            // AppLovin events are delivered by this name and handled in onAppLovinEventReceived.
            AppLovin.SetUnityAdListener("AdsManager");
            AppLovin.PreloadInterstitial();
            AppLovin.LoadRewardedInterstitial();
        }
    }

	void SetUpTestIds()
	{
        //android test ids
        androidAdmobTestAppId = "ca-app-pub-3940256099942544~3347511713";
        androidAdmobTestBanner = "ca-app-pub-3940256099942544/6300978111";
		androidAdmobTestInterstitial = "ca-app-pub-3940256099942544/1033173712";

		//ios test ids
		iosAdmobTestAppId = "ca-app-pub-3940256099942544~1458002511";
		iosAdmobTestBanner = "ca-app-pub-3940256099942544/2934735716";
		iosAdmobTestInterstitial = "ca-app-pub-3940256099942544/4411468910";
	}

	void SetTestDeviceID()
	{
		if (device == TestingDevice.Lg)
			deviceID = "B4F79E58EE9142773B5A74978BB88B34";
		else
			deviceID = "B4F79E58EE9142773B5A74978BB88B30";
		
	}

	/// <summary>
	/// Every banner and interstitial load builds a fresh request with this same targeting and
	/// test-device list.
	/// </summary>
	AdRequest CreateAdRequest()
	{
		return new AdRequest.Builder()
			.AddTestDevice(AdRequest.TestDeviceSimulator)
			.AddTestDevice(deviceID)
			.AddKeyword("game")
			.SetGender(Gender.Male)
			.SetBirthday(new DateTime(1985, 1, 1))
			.TagForChildDirectedTreatment(false)
			.AddExtra("color_bg", "9B30FF")
			.Build();
	}

	#endregion


	/// <summary>
	/// In test mode all three banners use the same test banner unit.
	/// </summary>
	public void RequestBanner()
	{
		if (isTestMode) {
            adUnitIdBanner = androidAdmobTestBanner;
			adUnitCustomBanner1 = androidAdmobTestBanner;
			adUnitCustomBanner2 = androidAdmobTestBanner;
        }
		else {
            adUnitIdBanner = androidAdmobBannerRectangle;
			adUnitCustomBanner1 = androidAdmobCustom1;
			adUnitCustomBanner2 = androidAdmobCustom2;
        }
#if UNITY_IOS
		// iOS has a single banner unit, used by all three banners.
		adUnitIdBanner = adUnitCustomBanner1 = adUnitCustomBanner2 = isTestMode ? iosAdmobTestBanner : iosAdmobBanner;
#endif

     
        // Destroy Rectangle Banner
        if (rectangleBannerView != null) rectangleBannerView.Destroy();
        // Creat Rectangle Banner
        rectangleBannerView = new BannerView(adUnitIdBanner, AdSize.MediumRectangle, AdPosition.BottomLeft);
		rectangleBannerView.OnAdLoaded += this.HandleAdLoaded;
		rectangleBannerView.OnAdFailedToLoad += this.HandleAdFailedToLoad;
		rectangleBannerView.OnAdOpening += this.HandleAdOpened;
		rectangleBannerView.OnAdClosed += this.HandleAdClosed;
		rectangleBannerView.OnAdLeavingApplication += this.HandleAdLeftApplication;
		//Load Rectangle Banner
		rectangleBannerView.LoadAd(CreateAdRequest());


        // Destroy Custom Banner 1
        if (customBanner1 != null) customBanner1.Destroy();
        //Create Custom Banner 1
        AdSize customSizeBanner1 = new AdSize(250, 50); // width, height
        customBanner1 = new BannerView(adUnitCustomBanner1, customSizeBanner1, AdPosition.TopLeft);
        customBanner1.OnAdLoaded += this.HandleAdLoaded;
		customBanner1.OnAdFailedToLoad += this.HandleAdFailedToLoad;
		customBanner1.OnAdOpening += this.HandleAdOpened;
		customBanner1.OnAdClosed += this.HandleAdClosed;
		customBanner1.OnAdLeavingApplication += this.HandleAdLeftApplication;
		//Load Custom Banner 1
		customBanner1.LoadAd(CreateAdRequest());


        // Destroy Custom Banner 2
        if (customBanner2 != null) customBanner2.Destroy();
        AdSize customSizeBanner2 = new AdSize(250, 50); // width, height
        customBanner2 = new BannerView(adUnitCustomBanner2, customSizeBanner2, AdPosition.TopRight);
        customBanner2.OnAdLoaded += this.HandleAdLoaded;
        customBanner2.OnAdFailedToLoad += this.HandleAdFailedToLoad;
        customBanner2.OnAdOpening += this.HandleAdOpened;
        customBanner2.OnAdClosed += this.HandleAdClosed;
        customBanner2.OnAdLeavingApplication += this.HandleAdLeftApplication;
        //Load Custom Banner 2
        customBanner2.LoadAd(CreateAdRequest());
    }




    // Rectangle Banner
    public void ShowRectangleBanner()
	{
		// Needs RequestBanner to have run first; before Start the view is null.
		rectangleBannerView.Show();
	}
	public void HideRectangleBanner()
	{
		rectangleBannerView.Hide();
	}
	public void DesroyRectangleBanner()
	{
		rectangleBannerView.Destroy();
	}



    // Custom Banner1
    public void ShowCustomBanner1()
	{
		customBanner1.Show();
	}
	public void HideCustomBanner1()
	{
		customBanner1.Hide();
	}
	public void DestroyCustomBanner1()
	{
		customBanner1.Destroy();
	}

    // Custom Banner2
    public void ShowCustomBanner2()
    {
        customBanner2.Show();
    }
    public void HideCustomBanner2()
    {
        customBanner2.Hide();
    }
    public void DestroyCustomBanner2()
    {
        customBanner2.Destroy();
    }

    public void ShowupperBanner()
    {
        customBanner1.Show();
        customBanner2.Show();
    }
    public void HideupperBanner()
    {
        customBanner1.Hide();
        customBanner2.Hide();
    }


    // Custom Banner
    public void ShowCustomBanner()
	{
		// Acts on the rectangle banner, the same as ShowRectangleBanner.
		rectangleBannerView.Show();
	}
	public void HideCustomBanner()
	{
		rectangleBannerView.Hide();
	}

    /// <summary>
    /// Cycles through three calls: the first shows an AdMob interstitial, the second shows nothing,
    /// and the third shows a Unity ad. It then starts over, so calls 1, 4, 7… show interstitials.
    /// </summary>
    public void ShowAd()
    {
        if (counter == 0)
        {
            counter = 1;
            ShowInterstitial();
        }
        else if (counter == 1)
        {
            counter = 2;
        }
        else
        {
            counter = 0;
            ShowUnityAd();
        }
    }

    #region Banner callback handlers
    public void HandleAdLoaded(object sender, EventArgs args)
	{
		print("HandleAdLoaded event received");
	}

	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleFailedToReceiveAd event received with message: " + args.Message);
	}

	public void HandleAdOpened(object sender, EventArgs args)
	{
		print("HandleAdOpened event received");
	}

	public void HandleAdClosed(object sender, EventArgs args)
	{
		print("HandleAdClosed event received");
	}

	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
		print("HandleAdLeftApplication event received");
	}
	#endregion

	#region Ads Requests
	public void RequestInterstitial()
	{
        //Check if Test or Live
        if (isTestMode)
			adUnitIdInterstitial = androidAdmobTestInterstitial;
		else
			adUnitIdInterstitial = androidAdmobInterstitial;
#if UNITY_IOS
		adUnitIdInterstitial = isTestMode ? iosAdmobTestInterstitial : iosAdmobInterstitial;
#endif
		
		// Clean up interstitial before using it
		if (interstitial != null) interstitial.Destroy();

		// Create an interstitial
		interstitial = new InterstitialAd(adUnitIdInterstitial);

		// Register for ad events
		interstitial.OnAdLoaded += this.HandleInterstitialLoaded;
		interstitial.OnAdFailedToLoad += this.HandleInterstitialFailedToLoad;
		interstitial.OnAdOpening += this.HandleInterstitialOpened;
		interstitial.OnAdClosed += this.HandleInterstitialClosed;
		interstitial.OnAdLeavingApplication += this.HandleInterstitialLeftApplication;

		// Load an interstitial ad
		interstitial.LoadAd(CreateAdRequest());
	}

	public void RequestUnityAd()
	{
#if UNITY_IOS
		Advertisement.Initialize(iosUnityId, isTestMode);
#else
		Advertisement.Initialize(androidUnityId, isTestMode);
#endif
	}
	#endregion



	#region Ads Functions
	/// <summary>
	/// If nothing is loaded, this call shows nothing and only starts a new load for a later call.
	/// </summary>
	public void ShowInterstitial()
	{
		if (interstitial.IsLoaded())
		{
			interstitial.Show();
            

		}
		else
			RequestInterstitial();
	}

	public void ShowUnityAd()
	{
		Advertisement.Show();
	}

	/// <summary>
	/// When no rewarded Unity video is ready, this falls back to the non-rewarded sequence in
	/// showAdsSequences.
	/// </summary>
	public void ShowRewardedAd()
	{
        // Check if UnityAds ready before calling Show method:
        if (Advertisement.IsReady("rewardedVideo"))
        {
            Debug.Log("Rewarded Video");
            Advertisement.Show("rewardedVideo");
        }
        else {

            
                showAdsSequences();
            


            



        }
    }

    

    /// <summary>
    /// Fallback order: AdMob interstitial, then a Unity ad, then an AppLovin interstitial. If none
    /// is ready, AppLovin preloads so a later call can show one.
    /// </summary>
    public void showAdsSequences()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();

        }
        else if (Advertisement.IsReady())
        {
            // The AdMob interstitial was not loaded, so a new load starts while the Unity ad
            // plays.
            RequestInterstitial();
            Advertisement.Show();
        }
        else if (AppLovin.HasPreloadedInterstitial())
        {
            AppLovin.ShowInterstitial();

        }
        else
            AppLovin.PreloadInterstitial();
    }


    /// <summary>
    /// Only a finished video raises OnVideoFinish. A skipped or failed one grants nothing.
    /// </summary>
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                OnVideoFinish();
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }


    #endregion


    #region Interstitial callback handlers

    public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		print("HandleInterstitialLoaded event received");
	}

	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}

	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
		print("HandleInterstitialOpened event received");
	}

	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		print("HandleInterstitialClosed event received");
	}

	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
		print("HandleInterstitialLeftApplication event received");
	}
	#endregion



        /// <summary>
        /// Rewarded path: Unity first, then AppLovin. If neither is ready, nothing is shown and
        /// nothing is requested.
        /// </summary>
        public void ShowOnlyUnityReward()
    {

      if (Advertisement.IsReady("rewardedVideo"))
            {
            Debug.Log("Rewarded Video");
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
            }
        else if (AppLovin.IsIncentInterstitialReady())
        {
            AppLovin.ShowRewardedInterstitial();
        }
     
    }

    /// <summary>
    /// Checks the same two rewarded sources as ShowOnlyUnityReward, so true means that call will
    /// show something.
    /// </summary>
    public bool CheckAdvertisement()
    {

        if (Advertisement.IsReady("rewardedVideo")) { return true; }
        if (AppLovin.IsIncentInterstitialReady()) { return true; }
        return false;

    }


    // added some fucntion to play interstitial applovin ads

    public void ShowApplovinInterstitial()
    {
        Debug.Log("Showing interstitial ad");
        if (AppLovin.HasPreloadedInterstitial())
        {
            AppLovin.ShowInterstitial();
        }
    }


    /// <summary>
    /// Either shows a ready AppLovin rewarded ad or starts loading one; a single call never does
    /// both.
    /// </summary>
    public void PreloadOrShowRewardedInterstitial()
    {
        if (AppLovin.IsIncentInterstitialReady())
        {
       AppLovin.ShowRewardedInterstitial();
        }
        else
        {
            AppLovin.LoadRewardedInterstitial();
        }
    }

    public void ShowApplovinBanner()
    {
     

         AppLovin.ShowAd(-10000, -50000);
      
    }

    /// <summary>
    /// AppLovin reports events as strings, so matching is by substring.
    /// </summary>
    private void onAppLovinEventReceived(string ev)
    {
        Debug.Log(ev);
        if (ev.Contains("HIDDENINTER"))
        {
            // After an interstitial is hidden, the next one is preloaded so showAdsSequences can
            // use it later.
            AppLovin.PreloadInterstitial();
        }

        if (ev.Contains("REWARDAPPROVED"))
        {
            // Only an approved reward counts as earned for listeners; rejected, over-quota and
            // failed reward events grant nothing.
            OnVideoFinish();
            if (ev.Contains("REWARDAPPROVEDINFO"))
            {
                char[] delimit = { '|' };
                string[] split = ev.Split(delimit);
                double amount = double.Parse(split[1]);
                string currency = split[2];
            }
        }
    }








}
