using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

public class AdManager : MonoBehaviour {

  private InterstitialAd interstitial;
  private BannerView bannerView;

  GameObject noinet;
  void Awake()
  {
    // GameObject.Find only sees active objects, so NoInet must be active when Awake runs.
    noinet = GameObject.Find("NoInet");
  }
  // Use this for initialization
  void Start() {
    this.RequestBanner();
    // Each call destroys the last BannerView and builds a new one in the field. The load handler
    // shows whichever banner the field holds at that moment.
    Invoke("RequestBanner", 2);
    this.RequestInterstitial();
    if (SceneManager.GetActiveScene().name == "Main" || SceneManager.GetActiveScene().name == "Ending")
    {
      // Only in Main and Ending. Show does nothing if the interstitial has not loaded within 8
      // seconds, and it is not retried.
      Invoke("Show", 8f);
    }
  }

  // Update is called once per frame
  void Update() {

    if (Application.internetReachability == NetworkReachability.NotReachable) 
    {
      noinet.SetActive(true);
    }
    else 
    {
      noinet.SetActive(false);
    }
  }
  public void RequestBanner()
  {
    string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_AD_UNIT_ID";

    if (bannerView != null)
    {
      bannerView.Destroy();
    }
    // Create a 320x50 banner at the bottom of the screen.
    bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);

    // Create an empty ad request.
    AdRequest request = new AdRequest.Builder().Build();
    // Load the banner with the request.
    bannerView.LoadAd(request);
    bannerView.OnAdLoaded += HandleOnAdLoaded;

  }
  void HandleOnAdLoaded(object sender, EventArgs args)
  {
    bannerView.Show();
  }

  public void RequestInterstitial()
  {
    string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_AD_UNIT_ID";

    // Initialize an InterstitialAd.
    interstitial = new InterstitialAd(adUnitId);
    // Create an empty ad request.
    AdRequest request = new AdRequest.Builder().Build();
    // Load the interstitial with the request.
    interstitial.LoadAd(request);
  }
  public void Show()
  {
    if (interstitial.IsLoaded())
    {
      interstitial.Show();
    }
  }

}
