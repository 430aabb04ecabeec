/*
 * Stand-in for the ad SDK's part that src/GoogleMobileAds names and lacks. No ad network is
 * reached: the banner only keeps whether it is shown and prints each change.
 */
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }

    public class BannerView
    {
        public bool IsShown { get; private set; }

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) => Debug.Log("banner " + adUnitId + " made at " + position);

        public void LoadAd(AdRequest request) => Debug.Log("banner loaded");

        public void Show()
        {
            IsShown = true;
            Debug.Log("banner shown");
        }

        public void Hide()
        {
            IsShown = false;
            Debug.Log("banner hidden");
        }
    }
}
