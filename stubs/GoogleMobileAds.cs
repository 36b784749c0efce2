// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api): an ad service, not rebuilt.
// A load finishes on a later frame when the device has a network; Show logs the ad it puts on screen,
// Destroy the banner it takes off.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize("320x50");
        readonly string size;
        AdSize(string size) { this.size = size; }
        public override string ToString() { return size; }
    }

    public enum AdPosition { Bottom }

    public class BannerView
    {
        readonly string adUnitId, where;
        public event EventHandler<EventArgs> OnAdLoaded;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; where = adSize + " at " + position; }

        public void LoadAd(AdRequest request)
        {
            Engine.Later(() =>
            {
                if (Application.internetReachability != NetworkReachability.NotReachable && OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
            });
        }

        public void Show() { Debug.Log("Ad: banner " + adUnitId + " shown, " + where); }

        public void Destroy() { Debug.Log("Ad: banner " + adUnitId + " destroyed"); }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            Engine.Later(() => loaded = Application.internetReachability != NetworkReachability.NotReachable);
        }

        public bool IsLoaded() { return loaded; }

        // An interstitial is shown once.
        public void Show()
        {
            Debug.Log("Ad: interstitial " + adUnitId + " shown");
            loaded = false;
        }
    }
}
