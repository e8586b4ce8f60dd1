/*
 * Handles a hunter that does not move and only reacts to being shot. DeathMessage sets a flag, and
 * the next Update plays the death animation. If no opponents then remain, it counts frames before
 * granting coins, showing an interstitial and loading GameOver.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Api.Mediation.Vungle;
public class PlayerAI_Single : MonoBehaviour {
	Animator Player_Anim;
	

	public GameObject Player;

	int mLevel;
	bool Is_Death;
	bool Game_Over;
	int Game_Over_Counter;
	private AdRequest adrequest;
	private InterstitialAd myInterstitial;
	// Use this for initialization
	void Start () {
		RequestInterstitialAd();
		Player_Anim = Player.gameObject.GetComponent<Animator>();
		Game_Over = false;
		Is_Death = false;
		Game_Over_Counter = 0;
		mLevel = PlayerPrefs.GetInt ("CurrentLevel");
	}

	// Update is called once per frame
	void Update () {
		if (Is_Death) {
			Player_Anim.SetFloat("death", 1);
			Is_Death = false;
			if(Constant.Total_Opp ==  0 && !Game_Over){
				Game_Over = true;
				Game_Over_Counter = 0;
			}
		}
		if (Game_Over) {
			Game_Over_Counter++;
			if (Game_Over_Counter > 50) {
				Game_Over_Counter = 0;
				PlayerPrefs.SetInt("over", 1);
				// "over" is set to 1 on the line above, so this branch always runs and the reward
				// is 298 times the level, for example 596 on level 2.
				if(PlayerPrefs.GetInt("over")==1){
					int coins = PlayerPrefs.GetInt("Tcoin");
					coins +=298*mLevel;
					PlayerPrefs.SetInt("Tcoin",coins);
				}
				ShowInterstitial();
				Application.LoadLevel ("GameOver");
			}
		}
		print (Game_Over);
	}

	/// <summary>
	/// The method is private, but SendMessage finds it by name, so it still receives the message.
	/// </summary>
	void DeathMessage(){
		Is_Death = true;
	}

	private void RequestInterstitialAd()
	{
		myInterstitial = new InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");
		adrequest = new AdRequest.Builder ().Build ();
		myInterstitial.LoadAd(adrequest);
	}
	private void ShowInterstitial()
	{
		if (myInterstitial.IsLoaded()) {
			
			myInterstitial.Show();
			RequestInterstitialAd();
		}else {
			
			RequestInterstitialAd();
		}
		
	}
}
