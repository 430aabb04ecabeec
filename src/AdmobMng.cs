/*
 * Owns the banner ad: Admob_Init makes it at the bottom of the screen for adUnitId and loads a
 * request; Admob_Show and Admob_Hide show and hide it.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdmobMng : MonoBehaviour {

	public string adUnitId = "banner-ad-unit";
	public BannerView bannerView;

	public void Admob_Init(){
		bannerView = new BannerView (adUnitId, AdSize.Banner, AdPosition.Bottom);
		bannerView.LoadAd (new AdRequest.Builder ().Build ());
	}

	public void Admob_Show(){
		bannerView.Show ();
	}

	public void Admob_Hide(){
		bannerView.Hide ();
	}
}
