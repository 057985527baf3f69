// Stand-in for Google Mobile Ads (GoogleMobileAds.Api): no network and no real ads; a banner prints
// its ID when loaded and stays on screen until destroyed, an interstitial prints when shown, and a
// shown or destroyed interstitial must be loaded again.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition { Top }

    public class BannerView
    {
        /// <summary>The ad unit IDs of the banners on screen; for the host to show.</summary>
        public static readonly List<string> onScreen = new List<string>();
        readonly string adUnitId;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) => this.adUnitId = adUnitId;

        public void LoadAd(AdRequest request)
        {
            Console.WriteLine("[ad] banner " + adUnitId);
            onScreen.Add(adUnitId);
        }

        public void Destroy() => onScreen.Remove(adUnitId);
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;
        public void LoadAd(AdRequest request) => loaded = true;
        public bool IsLoaded() => loaded;
        public void Destroy() => loaded = false;

        public void Show()
        {
            Console.WriteLine("[ad] interstitial " + adUnitId);
            loaded = false;
        }
    }
}
