// Stand-in for the Google Mobile Ads service (GoogleMobileAds.Api): no ad network here, so each ad
// prints what it would show or hide and keeps whether it is showing.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize("Banner");
        readonly string name;
        AdSize(string name) { this.name = name; }
        public override string ToString() => name;
    }

    public enum AdPosition { Top }

    public class AdRequest
    {
        readonly List<string> testDevices;
        AdRequest(List<string> testDevices) { this.testDevices = testDevices; }
        public override string ToString() => "request for test devices " + string.Join(", ", testDevices);

        public class Builder
        {
            readonly List<string> testDevices = new List<string>();
            public Builder AddTestDevice(string deviceId) { testDevices.Add(deviceId); return this; }
            public AdRequest Build() => new AdRequest(testDevices);
        }
    }

    /// <summary>A banner shows as soon as it is loaded.</summary>
    public class BannerView
    {
        readonly string adUnitId, where;
        public bool Shown { get; private set; }

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            where = adSize + " at " + position;
        }

        public void LoadAd(AdRequest request) { Console.WriteLine("[ads] banner " + adUnitId + " loaded (" + request + ")"); Show(); }
        public void Show() { Shown = true; Console.WriteLine("[ads] banner " + adUnitId + " shown: " + where); }
        public void Hide() { Shown = false; Console.WriteLine("[ads] banner " + adUnitId + " hidden"); }
    }

    /// <summary>A full-screen ad; it shows only once loaded.</summary>
    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;
        public bool Shown { get; private set; }

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request) { loaded = true; Console.WriteLine("[ads] interstitial " + adUnitId + " loaded (" + request + ")"); }

        public void Show()
        {
            Shown = loaded;
            Console.WriteLine("[ads] interstitial " + adUnitId + (loaded ? " shown full screen" : " not loaded, not shown"));
        }
    }
}
