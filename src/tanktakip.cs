using GoogleMobileAds.Api;
using UnityEngine;

public class tanktakip : MonoBehaviour
{
    public BannerView reklamObjesi;
    public InterstitialAd victoryOver;
    public InterstitialAd gecis;
    private void Start()
    {
        // Banner at the top like reklam's; the two full-screen ads are loaded now and shown by
        // GameManager when the level ends.
        reklamObjesi = new BannerView("YOUR_AD_UNIT_ID", AdSize.Banner, AdPosition.Top);
        AdRequest request = new AdRequest.Builder()
            .AddTestDevice("YOUR_TEST_DEVICE_ID")
            .Build();

        reklamObjesi.LoadAd(request);
        victoryOver = new InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");
        victoryOver.LoadAd(request);
        gecis = new InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");
        gecis.LoadAd(request);
    }

    private void LateUpdate()
    {
        // Kamera tankın üstünde kalır; tank yok olunca olduğu yerde durur.
        GameObject tank = GameObject.Find("Tank");
        if (tank != null)
        {
            transform.position = new Vector3(tank.transform.position.x, tank.transform.position.y, transform.position.z);
        }
    }
}
