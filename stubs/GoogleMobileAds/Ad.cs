// Stands in for Google Mobile Ads' ad views: BannerView and InterstitialAd.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    // The events and loading both ad kinds share.
    public abstract class Ad
    {
        protected readonly string adUnitId;
        protected bool loaded;

        public event EventHandler<EventArgs> AdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
        public event EventHandler<EventArgs> AdOpened;
        public event EventHandler<EventArgs> AdClosing;
        public event EventHandler<EventArgs> AdClosed;
        public event EventHandler<EventArgs> AdLeftApplication;

        protected Ad(string adUnitId) { this.adUnitId = adUnitId; }

        // Loading always succeeds: there is no network to fail.
        public void LoadAd(AdRequest request)
        {
            loaded = true;
            if (AdLoaded != null) AdLoaded(this, EventArgs.Empty);
        }

        public void Destroy()
        {
            loaded = false;
        }

        // Shown and at once closed again: there is nobody to look at it.
        protected void showAndClose()
        {
            if (AdOpened != null) AdOpened(this, EventArgs.Empty);
            if (AdClosing != null) AdClosing(this, EventArgs.Empty);
            if (AdClosed != null) AdClosed(this, EventArgs.Empty);
        }
    }

    public class BannerView : Ad
    {
        public BannerView(string adUnitId, AdSize size, AdPosition position) : base(adUnitId) { }

        public void Show()
        {
            if (loaded) Engine.report("ad: banner " + adUnitId + " shown");
        }

        public void Hide() { }
    }

    public class InterstitialAd : Ad
    {
        public InterstitialAd(string adUnitId) : base(adUnitId) { }

        public bool IsLoaded() { return loaded; }

        // An interstitial shows once; it has to be loaded again after.
        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Engine.report("ad: interstitial " + adUnitId + " shown");
            showAndClose();
        }

        // Nothing is bought through ads here, so the handler is never called.
        public void SetInAppPurchaseHandler(GoogleMobileAds.IInAppPurchaseHandler handler) { }
    }
}
