/*
 * Runs the main menu: it requests an interstitial ad on start, maps the UI buttons to scene loads
 * or store pages, and treats the Escape key like the exit button.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Api.Mediation.Vungle;

public class MenuScript : MonoBehaviour {

	private InterstitialAd myInterstitial;
	private AdRequest adrequest;
	// Use this for initialization
	void Start () {
		RequestInterstitialAd ();
	}

	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown (KeyCode.Escape) == true) {
			Application.LoadLevel ("ExitScene");
			ShowInterstitial();
		}


	}

	public void PlayButton(){
		Application.LoadLevel ("GunSelection");
	}
	public void MoreButton(){
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
	}
	public void RateButton(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.deer.hunting.sniper3d");
	}
	public void ExitButton(){
		Application.LoadLevel ("ExitScene");
			ShowInterstitial();
	}
	private void RequestInterstitialAd()
	{
		myInterstitial = new InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");
		adrequest = new AdRequest.Builder ().Build ();
		myInterstitial.LoadAd(adrequest);
	}
	
	private void ShowInterstitial()
	{
		// A shown ad is used up, so a fresh request follows Show; if none has loaded yet, the
		// pending request is replaced with a new one.
		if (myInterstitial.IsLoaded()) {
		
			myInterstitial.Show();
			RequestInterstitialAd();
		}else {
		
			RequestInterstitialAd();
		}
		
	}
}
