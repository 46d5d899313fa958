/*
 * Loads one interstitial ad when the scene starts and shows it on request; ShowAdmob does nothing
 * if that ad has not finished loading.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdmobManager : MonoBehaviour {

    private InterstitialAd interstitial;
    private AdRequest request;

	// Use this for initialization
	void Start () {
        interstitial = new InterstitialAd("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
        request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }

    public void ShowAdmob()
    {
        Debug.Log("showAdmob");
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }
}
