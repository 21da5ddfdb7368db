/*
 * Shows Google Mobile Ads banners and interstitials, and lets the game switch all ads off. Start
 * registers the first instance as the shared singleton, copies the static disable flag, requests
 * both ad types and then shows the banner. ShowInterstitial stores a caller's callback and shows a
 * loaded ad. HandleInterstitialClosed then loads a fresh ad and runs that callback. When ads are
 * off, the callback runs at once. setAdsDisabled(true) sets a static flag, so instances created
 * later start with ads off too.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    private bool AdsDisabled = false;


    public delegate void InterstinalClosed();

    /// <summary>
    /// Set by ShowInterstitial and called from HandleInterstitialClosed once the shown ad is
    /// dismissed.
    /// </summary>
    private InterstinalClosed interstinalClosed;
    private AdClosedCallback adClosedCallback;

    private BannerView bannerView;
    private InterstitialAd interstitial;

    /// <summary>
    /// Only the first instance whose Start runs is stored here; later instances leave it unchanged.
    /// </summary>
    public static GoogleMobileAdsDemoScript instance = null;


    public static GoogleMobileAdsDemoScript getInstance()
    {
        return instance;
    }

    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
        if (instance == null)
            instance = this;

        // Picks up a disable made by an earlier instance, because disableGlobal outlives this
        // object.
        AdsDisabled = disableGlobal;

        RequestBanner();
        RequestInterstitial();
        ShowBanner();
    }


    /// <summary>
    /// Static, so once set to true it holds for every instance, and no method shown sets it back.
    /// </summary>
    private static bool disableGlobal = false;

    /// <summary>
    /// Passing false clears only this instance's flag and leaves the banner and interstitial as
    /// they are; passing true also destroys both ads.
    /// </summary>
    public void setAdsDisabled(bool disabled)
    {
        AdsDisabled = disabled;
        if (disabled)
        {
            disableGlobal = true;

            HideBanner();
            if (interstitial!=null)
                interstitial.Destroy();
        }
    }

    public bool isAdsDisabled()
    {
        // Either flag blocks ads, so setAdsDisabled(false) cannot re-enable them once
        // disableGlobal is true.
        return AdsDisabled || disableGlobal;
    }

    public void RequestBanner()
    {
        if (isAdsDisabled())
            return;

        string adUnitId = "YOUR_BANNER_AD_UNIT_ID";

		// A SmartBanner at the top of the screen; the loaded banner is made visible later by
		// ShowBanner.
		bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);
		bannerView.AdLoaded += HandleAdLoaded;
		bannerView.AdFailedToLoad += HandleAdFailedToLoad;
		bannerView.AdOpened += HandleAdOpened;
		bannerView.AdClosing += HandleAdClosing;
		bannerView.AdClosed += HandleAdClosed;
		bannerView.AdLeftApplication += HandleAdLeftApplication;
		bannerView.LoadAd(createAdRequest());
    }

    private AdRequest createAdRequest()
    {
        return new AdRequest.Builder()
            .Build();
    }


    public void RequestInterstitial()
    {

        if (isAdsDisabled())
            return;

        string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

        // Create an interstitial.
        if (interstitial != null)
            interstitial.Destroy();
		// Any previous interstitial is destroyed first, so each call leaves exactly one live ad
		// with fresh handlers.
		interstitial = new InterstitialAd(adUnitId);

		// Register for ad events.
		interstitial.AdLoaded += HandleInterstitialLoaded;
		interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.AdOpened += HandleInterstitialOpened;
		interstitial.AdClosing += HandleInterstitialClosing;
		interstitial.AdClosed += HandleInterstitialClosed;
		interstitial.AdLeftApplication += HandleInterstitialLeftApplication;

        //Register for IAP purchaces
        GoogleMobileAdsDemoHandler iapHandler = new GoogleMobileAdsDemoHandler();
        // Purchase requests from the interstitial go to a GoogleMobileAdsDemoHandler object.
        interstitial.SetInAppPurchaseHandler(iapHandler);

        // Load an interstitial ad.
        interstitial.LoadAd(createAdRequest());
    }


    /// <summary>
    /// The callback always runs exactly once per call: at once when ads are off, when running in
    /// the Windows editor or when no ad is loaded, and otherwise after the ad closes.
    /// </summary>
    public void ShowInterstitial(InterstinalClosed callback)
    {
        if (isAdsDisabled() || Application.platform == RuntimePlatform.WindowsEditor)
        {
            callback();
            return;
        }

        interstinalClosed = callback;
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {
            callback();
        }
    }

    public void HideBanner()
    {
        if (bannerView != null)
        {
            bannerView.Hide();
            // The field is cleared after Destroy, so repeat calls do nothing and ShowBanner has
            // nothing to show until RequestBanner builds a new banner.
            bannerView.Destroy();
            bannerView = null;
        }
    }

    public void ShowBanner()
    {
        if (isAdsDisabled())
            return;

        if (bannerView != null)
        {
            bannerView.Show();
        }
    }



	public void HandleAdLoaded(object sender, EventArgs args)
	{
	}

	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
	}

	public void HandleAdOpened(object sender, EventArgs args)
	{
	}

    void HandleAdClosing(object sender, System.EventArgs args)
    {
    }

    public void HandleAdClosed(object sender, System.EventArgs args)
    {
    }

	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
	}

	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
	}

	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
	}

	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
	}

    void HandleInterstitialClosing(object sender, System.EventArgs args)
    {
    }

    public void HandleInterstitialClosed(object sender, System.EventArgs args)
    {
        // Loads the next ad before resuming the game, so a later ShowInterstitial call can find a
        // loaded ad.
        GoogleMobileAdsDemoScript.getInstance().RequestInterstitial();// Reload the interstitial for next time
        interstinalClosed();
    }

	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
	}

}
