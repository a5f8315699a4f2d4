/*
 * Initializes Google Mobile Ads on Start. After a two-second coroutine wait, it creates and loads
 * a single interstitial, which CdShowAd displays once loading has finished.
 */
using System.Collections;
using UnityEngine;
using GoogleMobileAds.Api;

public class RunCityMediation : MonoBehaviour
{
	InterstitialAd interstitial;

    // Start is called before the first frame update
    void Start()
    {
        string appId = "YOUR_ADMOB_APP_ID";
        MobileAds.Initialize(appId);
        StartCoroutine(CheckAds());
    }

    IEnumerator CheckAds()
    {
        yield return new WaitForSeconds(2f);
        CdGetAd();
    }

    void CdGetAd()
    {
        string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

        interstitial = new InterstitialAd(adUnitId);
        AdRequest request = new AdRequest.Builder()
            .TagForChildDirectedTreatment(false)
            .Build();
        interstitial.LoadAd(request);
    }

    public void CdShowAd()
    {
        // Calls made before the delayed request runs or before loading completes do nothing, and
        // nothing here loads a new ad after one is shown.
        if (interstitial != null && interstitial.IsLoaded()) interstitial.Show();
    }
}
