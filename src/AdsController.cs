/*
 * Keeps one ad object alive across scene loads and serves full-screen ads from two networks. Start
 * requests an AdMob interstitial and initializes Unity Ads. ShowAd shows a Unity ad when one is
 * ready and otherwise falls back to AdMob. After each AdMob show, new requests replace the shared
 * static interstitial.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

public class AdsController : MonoBehaviour
{
    /// <summary>
    /// Static, so every instance of this component reads and replaces the same interstitial.
    /// </summary>
    static InterstitialAd interstitial;
    string gameID = "UNITY_ADS_GAME_ID";
    void Start()
    {
        // Requests an AdMob ad before any ShowAd call, so the fallback branch has an interstitial
        // to show.
        RequestInterstitial();
        Advertisement.Initialize(gameID, false);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void Awake()
    {
        // Keeps this object when a new scene loads.
        DontDestroyOnLoad(gameObject);
    }

    public void ShowAd(string zone = "")
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else
        {
            SHOW_ADMOB_INTERSTITIAL();
            // This second request follows the one already made inside ShowInterstitial, so the
            // static field is replaced twice.
            RequestInterstitial();
        }
    }
    public void RequestInterstitial()
    {
        print("ReqAdmob");
        string adUnitId = "ADMOB_INTERSTITIAL_AD_UNIT_ID";
        // Each call replaces the shared interstitial with a new, unloaded ad.
        interstitial = new InterstitialAd(adUnitId);

        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);

    }
    public void ShowInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            print("evtavio123");
            interstitial.Show();
            RequestInterstitial();
        }
        else {
            print("evtavio");
            interstitial.Show();
            RequestInterstitial();
        }
    }
    public void SHOW_UNITY()
    {
        ShowAd();

    }
    public void SHOW_ADMOB_INTERSTITIAL()
    {
        ShowInterstitial();

    }


}
