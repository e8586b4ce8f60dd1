/*
 * Controls a hunter that may walk and then run along a waypoint path, depending on the stored
 * level, and that reacts to being shot. Start sets a walking speed and launches timed coroutines
 * that switch the animator to walk and then run. Update follows the waypoints while Player_Move is
 * set, and on some levels it starts running once Constant.First_Shoot is set. DeathMessage stops
 * movement and coroutines. The next Update plays the death animation, and if no opponents remain
 * it counts frames before awarding coins, loading GameOver and showing an interstitial.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;
using GoogleMobileAds.Api.Mediation.Vungle;
public class PlayerAI : MonoBehaviour {
	Animator Player_Anim;

	public GameObject[] Player_Way_Point;
	public GameObject Player;
	float minDis;
	float curDis;
	
	int WayPointNumber;
	float Speed;

	int mLevel;
	private bool Game_Over;
	int Game_Over_Counter;

	bool Player_Move;
	bool Player_Bullet_Death;

	private AdRequest adrequest;
	private InterstitialAd myInterstitial;
	// Use this for initialization
	void Start () {

		RequestInterstitialAd ();
		// The animator is taken from the Player object, not from this one, so Player must be
		// assigned before Start.
		Player_Anim = Player.gameObject.GetComponent<Animator>();
	
		WayPointNumber = 0;
		Speed = 0.8f;
		minDis = 1;
		Game_Over = false;
		Game_Over_Counter = 0;
		Player_Move = false;
		Player_Bullet_Death = false;
		mLevel = PlayerPrefs.GetInt ("CurrentLevel");
		// Levels 2, 3, 5, 6, 9 and 10 start walking after a delay; level 8 and unlisted levels
		// stand still until Update moves them.
		switch (mLevel) {
		case 2:
			Speed = 1.8f;
			StartCoroutine(Player_Walk_Animation());
			break;
		case 3:
			Speed = 1.8f;
			StartCoroutine(Player_Walk_Animation());
			break;
		case 5:
		case 10:
			Speed = 1.8f;
			StartCoroutine(Player_Walk_Animation());
			break;
		case 6:
		case 9:
			Speed = 1.8f;
			StartCoroutine(Player_Walk_Animation());
			break;
		case 8:
			break;

		}

	}
	
	// Update is called once per frame
	void Update () {
		switch (mLevel) {
		case 5:
		case 10:
			if(Constant.First_Shoot){
				Player_Anim.SetFloat("run", 1);
				Speed = 3.8f;
			}
			break;
		case 8:
			// The Speed > 0 test keeps a hunter whose speed was zeroed by DeathMessage or by
			// Deer_Death from starting again.
			if(Constant.First_Shoot && Speed > 0){
				Player_Anim.SetFloat("run", 1);
				Speed = 3.8f;
				Player_Move = true;
			}
			break;
		}
		// Once the last deer is shot, every hunter stops, which overrides any running set above in
		// the same frame.
		if(Constant.Deer_Death){
			Player_Move = false;
			Speed =0;
		}
		if (Player_Move) {

			curDis = Vector3.Distance(Player.gameObject.transform.position, Player_Way_Point[WayPointNumber].transform.position);
			// A waypoint counts as reached within minDis (1 unit); the index stops at the last
			// waypoint, so the hunter stays there.
			if (curDis > minDis) {
				
				PlayerMove();
			} else {
				if (WayPointNumber + 1 != Player_Way_Point.Length){
					WayPointNumber++;
				}
			}
		}

		if (Player_Bullet_Death) {
			Player_Death_Animation();
			Player_Bullet_Death = false;
			Player_Move= false;
			// This runs in the frame after DeathMessage, and Shoot has already decremented
			// Total_Opp by then, so the hunter killed last triggers game over.
			if(Constant.Total_Opp ==  0 && !Game_Over){
				Game_Over = true;
				Game_Over_Counter = 0;
			}
		}
		if (Game_Over) {
			Game_Over_Counter++;
			// The counter passes 50 on the 51st frame, which is roughly 0.85 seconds at 60 frames
			// per second, so the death animation can play first.
			if (Game_Over_Counter > 50) {
				
				Game_Over_Counter = 0;
				PlayerPrefs.SetInt("over", 1);
				// On levels 7 and 8 the win is withdrawn if any required head shot remains,
				// because Shoot starts Head_Shoot at the deer count and lowers it once per head
				// shot.
				if(mLevel == 7 || mLevel == 8){
					if(Constant.Head_Shoot > 0){
						
						PlayerPrefs.SetInt("over", 0);
					}
				}
				if(PlayerPrefs.GetInt("over")==1){
					int coins = PlayerPrefs.GetInt("Tcoin");
					// The reward scales with the level; for example, level 3 adds 298 * 3 = 894
					// coins.
					coins +=298*mLevel;
					PlayerPrefs.SetInt("Tcoin",coins);
				}
				
				

				
				
				Application.LoadLevel ("GameOver");
				ShowInterstitial ();
			}
			Player_Move = false;
		}
	}

	void PlayerMove(){
		// Turns toward the waypoint each step so that forward points at it; Speed is in units per
		// second because it is multiplied by deltaTime.
		Player.gameObject.transform.LookAt (Player_Way_Point [WayPointNumber].transform.position);
		Player.gameObject.transform.position += Player.gameObject.transform.forward * Speed * Time.deltaTime;
	}
	
	/// <summary>
	/// Waits a delay that depends on the level, then sets walk and enables movement; levels 2, 3, 6
	/// and 9 then chain into the run coroutine.
	/// </summary>
	public IEnumerator Player_Walk_Animation(){
		switch (mLevel) {
		case 2:
			yield return new WaitForSeconds(10.0f);
			Player_Anim.SetFloat("walk", 1);
			Player_Move = true;
			StartCoroutine(Player_Run_Animation());
			break;
		case 3:
			yield return new WaitForSeconds(1.0f);
			Player_Anim.SetFloat("walk", 1);
			Player_Move = true;
			StartCoroutine(Player_Run_Animation());
			break;
		case 5:
		case 10:
			yield return new WaitForSeconds(1.0f);
			Player_Anim.SetFloat("walk", 1);
			Player_Move = true;
			break;
		case 6:
		case 9:
			yield return new WaitForSeconds(1.0f);
			Player_Anim.SetFloat("walk", 1);
			Player_Move = true;
			StartCoroutine(Player_Run_Animation());
			break;
		}
	}
	/// <summary>
	/// After a further delay it raises Speed and sets run; on level 2 this comes 8 seconds after
	/// the 10-second walk delay, so the hunter runs 18 seconds in.
	/// </summary>
	public IEnumerator Player_Run_Animation(){
		switch (mLevel) {
		case 2:
			yield return new WaitForSeconds(8f);
			Speed = 3f;
			Player_Anim.SetFloat("run", 1);
			break;
		case 3:
			yield return new WaitForSeconds(1f);
			Speed = 3.8f;
			Player_Anim.SetFloat("run", 1);
			break;
		case 6:
		case 9:
			yield return new WaitForSeconds(1f);
			Speed = 4.2f;
			Player_Anim.SetFloat("run", 1);
			break;
		}
	}

	public void Player_Death_Animation(){
		Player_Anim.SetFloat("death", 1);
	}

	/// <summary>
	/// Reached through SendMessage by name; StopAllCoroutines keeps a pending walk or run coroutine
	/// from restoring movement or speed after death.
	/// </summary>
	public void DeathMessage(){
	
	Player_Bullet_Death = true;
	Player_Move = false;
	Speed = 0.0f;
	StopAllCoroutines();
	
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
