/*
 * Creates a standard banner at the top of the screen on Start, then builds a request with a test
 * device and loads an ad into the banner.
 */
using GoogleMobileAds.Api;
using UnityEngine;

public class reklam : MonoBehaviour
{
    public BannerView reklamObjesi;
    private void Start()
    {
        reklamObjesi = new BannerView("YOUR_AD_UNIT_ID", AdSize.Banner, AdPosition.Top);
        AdRequest request = new AdRequest.Builder()
            .AddTestDevice("YOUR_TEST_DEVICE_ID")
            .Build();

        reklamObjesi.LoadAd(request);
    }
}
