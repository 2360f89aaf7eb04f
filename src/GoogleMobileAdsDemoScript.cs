/*
 * Keeps one ad object alive for the whole game: Awake holds on to the first instance across scene
 * loads and destroys any later copy. Start requests a bottom smart banner and two interstitials,
 * all built from one shared request builder. Other scripts call the public show and hide methods,
 * as GameOver does with showIV. Both interstitials share the same event handlers, so when either
 * one closes or sends the user out of the app, both are destroyed and loaded again.
 */
using UnityEngine;
using System.Collections;
using System;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class GoogleMobileAdsDemoScript : MonoBehaviour {

	private BannerView bannerView;

	private BannerView bannerViewTop;

	private InterstitialAd interstitial;
	private InterstitialAd interstitialVideo;

	void Start()
	{
		RequestBanner ();
		RequestInterstitial ();
		RequestInterstitialVideo ();
	}
	
	/// <summary>
	/// Null until the first Awake runs; it then refers to the copy that survives scene changes.
	/// </summary>
	private static GoogleMobileAdsDemoScript instance = null;
	public static GoogleMobileAdsDemoScript Instance
	{
		get { return instance; }
	}
	void Awake() 
	{
		// Any later copy, for example one from reloading a scene that contains this object,
		// destroys its own GameObject and leaves the first instance in place.
		if (instance != null && instance != this) 
		{
			Destroy(this.gameObject);
			return;
		}
		
		instance = this;
		DontDestroyOnLoad(this.gameObject);
	}

	public void RateUsLink(){
		
		Application.OpenURL ("https://play.google.com/store/apps/details?id=YOUR_PACKAGE_NAME");
	}
	public void MoreGamesLink(){
		
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Zenrofen+Studios");
	}
	
	
	/// <summary>
	/// Needs Start to have created bannerView first; that banner is loaded once and afterwards is
	/// only shown or hidden.
	/// </summary>
	public void  showB()
	{
		this.bannerView.Show ();
	}
	
	/// <summary>
	/// Each call destroys the last top banner, then creates and loads a new one before showing it,
	/// so the field always refers to the newest one.
	/// </summary>
	public void showBT()
	{
		if (this.bannerViewTop != null)
			this.bannerViewTop.Destroy ();
		this.RequestBannertop ();
		this.bannerViewTop.Show ();
	}
	
	/// <summary>
	/// Works only after showBT has created bannerViewTop at least once; before that the field is
	/// null.
	/// </summary>
	public void  HideBT()
	{
		this.bannerViewTop.Hide ();
	}
	public void HideBannerAds(){
		this.bannerView.Hide ();
	}
	
	public void showI()
	{
		ShowInterstitial ();
	}
	
	public void showIV()
	{
		ShowInterstitialVideo ();
	}
	
	IEnumerator DisplatIntersial(){
			yield return new WaitForSeconds(2);
			
	}
	
	IEnumerator DisplatIntersialVideo(){
			yield return new WaitForSeconds(2);
			
	}
	
	/// <summary>
	/// Uses the same ad unit string and the same handlers as RequestInterstitial, so events from
	/// either interstitial reach the shared handlers below.
	/// </summary>
	private void RequestInterstitialVideo()
	{
		string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
		// Create an interstitial.
		interstitialVideo = new InterstitialAd(adUnitId);
		
		// Register for ad events.
		interstitialVideo.AdLoaded += HandleInterstitialLoaded;
		interstitialVideo.AdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitialVideo.AdOpened += HandleInterstitialOpened;
		interstitialVideo.AdClosing += HandleInterstitialClosing;
		interstitialVideo.AdClosed += HandleInterstitialClosed;
		interstitialVideo.AdLeftApplication += HandleInterstitialLeftApplication;
		// Load an interstitial ad.
		interstitialVideo.LoadAd(createAdRequest());
	}
	
	
	private void RequestBanner()
	{
		string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
		
		// Create a smart banner at the bottom of the screen.
		bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
		bannerView.AdLoaded += HandleAdLoaded;
		bannerView.AdFailedToLoad += HandleAdFailedToLoad;
		bannerView.AdOpened += HandleAdOpened;
		bannerView.AdClosing += HandleAdClosing;
		bannerView.AdClosed += HandleAdClosed;
		bannerView.AdLeftApplication += HandleAdLeftApplication;
		
		// Load the banner with the request.
		bannerView.LoadAd(createAdRequest());
	}
	
	private void RequestBannertop()
	{
		string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
		
		bannerViewTop = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);
		bannerViewTop.AdLoaded += HandleAdLoaded;
		bannerViewTop.AdFailedToLoad += HandleAdFailedToLoad;
		bannerViewTop.AdOpened += HandleAdOpened;
		bannerViewTop.AdClosing += HandleAdClosing;
		bannerViewTop.AdClosed += HandleAdClosed;
		bannerViewTop.AdLeftApplication += HandleAdLeftApplication;
		
		// Load the banner with the request.
		bannerViewTop.LoadAd(createAdRequest());
	}
	
	
	private void RequestInterstitial()
	{
		string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
		// Create an interstitial.
		interstitial = new InterstitialAd(adUnitId);
		
		// Register for ad events.
		interstitial.AdLoaded += HandleInterstitialLoaded;
		interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.AdOpened += HandleInterstitialOpened;
		interstitial.AdClosing += HandleInterstitialClosing;
		interstitial.AdClosed += HandleInterstitialClosed;
		interstitial.AdLeftApplication += HandleInterstitialLeftApplication;
		
		// Load an interstitial ad.
		interstitial.LoadAd(createAdRequest());
	}
	
	// Returns an ad request with custom ad targeting.
	private AdRequest createAdRequest()
	{
		// Every request carries the same test devices, keyword, targeting values and extra, so all
		// three ad objects are requested in the same way.
		return new AdRequest.Builder()
			.AddTestDevice("SIMULATOR")
			.AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
			.AddKeyword("game")
			.SetGender(Gender.Male)
			.SetBirthday(new DateTime(1985, 1, 1))
			.TagForChildDirectedTreatment(false)
			.AddExtra("color_bg", "9B30FF")
			.Build();
	}

	private void ShowInterstitial()
	{
		// If the ad has not finished loading, the call only logs a message and does not wait or
		// retry, so that chance to show an ad is skipped.
		if (interstitial.IsLoaded()) {
			interstitial.Show();
		} else {
			print("Interstitial is not ready yet.");
		}
	}
	
	private void ShowInterstitialVideo()
	{
		if (interstitialVideo.IsLoaded()) {
			interstitialVideo.Show();
		} else {
			print("Interstitial is not ready yet.");
		}
	}
	
	#region Banner callback handlers
	
	/// <summary>
	/// The banner handlers only log; a banner that fails to load gets no new request.
	/// </summary>
	public void HandleAdLoaded(object sender, EventArgs args)
	{
		print("HandleAdLoaded event received.");
	}
	
	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleFailedToReceiveAd event received with message: "
		      + args.Message);
	}
	
	public void HandleAdOpened(object sender, EventArgs args)
	{
		print("HandleAdOpened event received");
	}
	
	void HandleAdClosing(object sender, EventArgs args)
	{
		print("HandleAdClosing event received");
	}
	
	public void HandleAdClosed(object sender, EventArgs args)
	{
		print("HandleAdClosed event received");
	}
	
	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
		print("HandleAdLeftApplication event received");
	}
	#endregion
	
	#region Interstitial callback handlers
	
	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		print("HandleInterstitialLoaded event received.");
	}
	
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleInterstitialFailedToLoad event received with message: "
		      + args.Message);
	}
	
	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
		print("HandleInterstitialOpened event received");

	}
	
	void HandleInterstitialClosing(object sender, EventArgs args)
	{
		print("HandleInterstitialClosing event received");
		// Rebuilds both interstitials no matter which one fired, because an InterstitialAd shows
		// only once and must be recreated before it can load again.
		this.interstitial.Destroy ();
		this.interstitialVideo.Destroy();
		this.RequestInterstitial ();
		this.RequestInterstitialVideo ();
	}
	
	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		print ("HandleInterstitialClosed event received");
		this.interstitial.Destroy ();
		this.interstitialVideo.Destroy();
		this.RequestInterstitial ();
		this.RequestInterstitialVideo ();
	}
	
	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
		print ("HandleInterstitialLeftApplication event received");
		// Leaving the app through an interstitial triggers the same rebuild as closing it.
		this.interstitial.Destroy ();
		this.interstitialVideo.Destroy();
		this.RequestInterstitial ();
		this.RequestInterstitialVideo ();
	}
	
	#endregion
}
