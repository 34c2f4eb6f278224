// Stand-in for the Easy Google Mobile Ads plug-in: no ad network; showing an interstitial prints
// one line naming the prepared ad unit.
using System;

public static class EasyGoogleMobileAds
{
    static readonly InterstitialManager intersticial = new InterstitialManager();

    public static InterstitialManager GetInterstitialManager() { return intersticial; }

    public class InterstitialManager
    {
        string unidad;

        public void SetTestDevices(bool test, string[] deviceIds) { }

        public void PrepareInterstitial(string adUnitId) { unidad = adUnitId; }

        public void ShowInterstitial() { Console.WriteLine("Anuncio: " + unidad); }
    }
}
