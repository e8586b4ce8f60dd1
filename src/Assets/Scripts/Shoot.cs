/*
 * Runs a hunting level. Start reads the stored level and gun choice, resets the shared Constant
 * state and sets the deer count, bullets, time limit and goal text. Update shows the time and
 * bullets, counts the timer down by frames, and ends the level as a loss when time runs out or the
 * bullets are gone. ShootBullet, wired to a button, casts a ray along the backward axis and acts
 * on the tag it hits. It can leave a hole, message a human, kill a deer, or, for the last deer,
 * spawn a bullet that flies to it while time is frozen.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using GoogleMobileAds.Api.Mediation.Vungle;

public class Shoot : MonoBehaviour
{
		public AudioSource GunShoot_Sound;
		public GameObject BloodParticle;
		public GameObject mBullet;
		public GameObject mBulletHole;
		public int delayTime;
		private float counter;
		public Camera mainCamera;
		private RaycastHit rayCastHit;
		private Ray mRay;
		public int gameoverCounter;
		public bool isGameOver;
		public int Counter_Time_Manager;
		private int total_bullet;
		public Text mTime_text;
		public Text mBullet_text;
		public Text mKill_text;
		public GameObject[] mGun;
		private AdRequest adrequest;
		private InterstitialAd myInterstitial;
		public AudioSource mDeer_Death;

		// Use this for initialization
		void Start ()
		{
				// Requested at start so the ad has time to load before the level ends.
				RequestInterstitialAd();
				delayTime = 1;
				counter = 0;
				int level = PlayerPrefs.GetInt ("CurrentLevel");
				Counter_Time_Manager = 0;
				gameoverCounter = 0;
				isGameOver = false;
				// These statics outlive scenes, so they are reset before the level-specific values
				// are set.
				Constant.Head_Shoot = 0;
				Constant.First_Shoot = false;
				Constant.Deer_Death = false;
				// Levels outside 1 to 10 leave Total_Opp, the bullets and the time as the last
				// scene that set them left them.
				switch (level) {
				case 1:
						Constant.Total_Opp = Constant.No_Off_Opp_1;
						Constant.Tota_Bullet = 2;

						Constant.Totat_Time = 10.0f;

						mKill_text.text = "Kill " + Constant.Total_Opp + " Deer in a Row";
						break;
				case 2:
						Constant.Total_Opp = Constant.No_Off_Opp_2;
						Constant.Tota_Bullet = 2;
						Constant.Totat_Time = 20.0f;
						mKill_text.text = "Kill " + Constant.Total_Opp + " Deer in a Row";
						break;
				case 3:
						Constant.Total_Opp = Constant.No_Off_Opp_3;
						Constant.Tota_Bullet = 2;
						Constant.Totat_Time = 10f;
						mKill_text.text = "Kill " + Constant.Total_Opp + " Deer in a Row";
						break;
				case 4:
						Constant.Total_Opp = Constant.No_Off_Opp_4;
						Constant.Tota_Bullet = 2;
						Constant.Totat_Time = 20f;
						mKill_text.text = "Kill " + Constant.Total_Opp + " Deer in a Row";
						break;
				case 5:
						Constant.Total_Opp = Constant.No_Off_Opp_5;
						Constant.Tota_Bullet = 4;
						Constant.Totat_Time = 30f;
						mKill_text.text = "Kill " + Constant.Total_Opp + " Deer in a Row";
						break;
				case 6:
						Constant.Total_Opp = Constant.No_Off_Opp_6;
						Constant.Tota_Bullet =8;
						Constant.Totat_Time = 30f;
						mKill_text.text = "Kill " + Constant.Total_Opp + " Deer in a Row";
						break;
				case 7:
						Constant.Total_Opp = Constant.No_Off_Opp_7;
						Constant.Tota_Bullet = 2;
						Constant.Totat_Time = 40f;
						// Head_Shoot starts at the deer count and drops once per head shot;
						// PlayerAI withdraws the win while it is above zero.
						Constant.Head_Shoot = Constant.No_Off_Opp_7;
						mKill_text.text = "Kill " + Constant.Total_Opp + " Deer With Headshots in a Row";
						break;
				case 8:
						Constant.Total_Opp = Constant.No_Off_Opp_8;
						Constant.Tota_Bullet = 2;
						Constant.Totat_Time = 25f;
						Constant.Head_Shoot = Constant.No_Off_Opp_8;
						mKill_text.text = "Kill " + Constant.Total_Opp + " Deer With Headshots in a Row";
						break;
				case 9:
						Constant.Total_Opp = Constant.No_Off_Opp_9;
						Constant.Tota_Bullet = 6;
						Constant.Totat_Time = 30f;
						mKill_text.text = "Kill " + Constant.Total_Opp + " Deer in a Row";
						break;
				case 10:
						Constant.Total_Opp = Constant.No_Off_Opp_10;
						Constant.Tota_Bullet =2;
						Constant.Totat_Time = 20f;
						mKill_text.text = "Kill " + Constant.Total_Opp + " Deer in a Row";
						break;
				}
				// Keeps the starting count for the "left / total" bullet display.
				total_bullet = Constant.Tota_Bullet;

				// The stored gun index picks which of the three mGun objects is shown; any other
				// value leaves them as they are in the scene.
				if (PlayerPrefs.GetInt ("Gun") == 0) {
						mGun [0].gameObject.SetActive (true);
						mGun [1].gameObject.SetActive (false);
						mGun [2].gameObject.SetActive (false);
				}
				if (PlayerPrefs.GetInt ("Gun") == 1) {
						mGun [0].gameObject.SetActive (false);
						mGun [1].gameObject.SetActive (true);
						mGun [2].gameObject.SetActive (false);
				}
				if (PlayerPrefs.GetInt ("Gun") == 2) {
						mGun [0].gameObject.SetActive (false);
						mGun [1].gameObject.SetActive (false);
						mGun [2].gameObject.SetActive (true);
				}

		}

		// Update is called once per frame
		void Update ()
		{
				counter += Time.deltaTime;
				Debug.DrawRay (transform.position, -(transform.forward * 1000), Color.blue);


				
				// Shows, for example, "00:10" at 10 seconds, but a single digit such as "00:9"
				// below ten.
				mTime_text.text = "00:" + Constant.Totat_Time;
				mBullet_text.text = Constant.Tota_Bullet + " / " + total_bullet;

				Counter_Time_Manager++;
				// This counts frames, not time: every 60th frame removes one second, so the timer
				// matches real seconds only at 60 frames per second.
				if (Counter_Time_Manager % 60 == 0) {
						Constant.Totat_Time--;
						if (Constant.Totat_Time <= 0) {
								Constant.Totat_Time = 0;
								PlayerPrefs.SetInt("over",0);
								ShowInterstitial();
								Application.LoadLevel ("GameOver");
						}
				}

				// Running out of bullets does not end the level at once; gameoverCounter must pass
				// 50 first, so the loss scene loads on the 51st frame after the magazine empties.
				if (Constant.Tota_Bullet == 0) {
						isGameOver = true;
				}
		
				if (isGameOver) {
			
						gameoverCounter++;
						if (gameoverCounter > 50) {
							
								PlayerPrefs.SetInt("over",0);
								ShowInterstitial();
								Application.LoadLevel ("GameOver");
						}
				}
		
		}

		public void ShootBullet ()
		{
			// Each call spends one bullet whether or not the ray hits anything; with no bullets
			// left it does nothing.
			if (Constant.Tota_Bullet > 0) {
				GunShoot_Sound.Play ();
				counter = 0;
						// Fires along -forward, the same direction as the debug ray in Update, for
						// up to 1000 units.
						mRay = new Ray (transform.position, -transform.forward);
						if (Physics.Raycast (mRay, out rayCastHit, 1000)) {
								// A hit on an untagged collider also counts as the first shot,
								// which lets PlayerAI hunters on levels 5, 8 and 10 start running.
								if (rayCastHit.collider.tag == "Untagged") {
										Instantiate (mBulletHole, rayCastHit.point, Quaternion.FromToRotation (Vector3.up, rayCastHit.normal));
										Constant.First_Shoot = true;
								}
								if (rayCastHit.collider.tag == "Human") {
										// Humans receive "DeathPlayer", not "DeathMessage";
										// DontRequireReceiver means the call does not fail if
										// nothing handles it.
										rayCastHit.collider.gameObject.SendMessage ("DeathPlayer", SendMessageOptions.DontRequireReceiver);
										Instantiate (BloodParticle, rayCastHit.point, Quaternion.FromToRotation (Vector3.up, rayCastHit.normal));
										Constant.First_Shoot = true;
								}

								// A deer hit while more than one remains dies at once. For
								// example, with Total_Opp at 3 the first two hits take this branch
								// and the third takes the branch below.
								if ((rayCastHit.collider.tag == "Deer_Leg" || rayCastHit.collider.tag == "Deer_Neck" || rayCastHit.collider.tag == "Deer_Body" || rayCastHit.collider.tag == "Deer_Head") && Constant.Total_Opp > 1) {
										rayCastHit.collider.gameObject.SendMessage ("DeathMessage", SendMessageOptions.DontRequireReceiver);
										Instantiate (BloodParticle, rayCastHit.point, Quaternion.FromToRotation (Vector3.up, rayCastHit.normal));
										Constant.Total_Opp--;
										if(rayCastHit.collider.tag == "Deer_Head"){
												Constant.Head_Shoot--;
										}
										Constant.First_Shoot = true;
								mDeer_Death.Play();
								} else if ((rayCastHit.collider.tag == "Deer_Leg" || rayCastHit.collider.tag == "Deer_Neck" || rayCastHit.collider.tag == "Deer_Body" || rayCastHit.collider.tag == "Deer_Head") && Constant.Total_Opp == 1) {
										// The last kill spawns mBullet, whose MoveBullet sends
										// DeathMessage when it reaches the deer, so that deer dies
										// later rather than here.
										Instantiate (mBullet, transform.position, transform.rotation);
										Constant.Moving_Camera = true;
										Constant.Is_Zoom = false;
										Constant.Deer_Death = true;
							
										mainCamera.gameObject.SetActive (false);
										// Freezing time stops movement that depends on deltaTime;
										// MoveBullet moves in fixed steps and sets timeScale back
										// to 1 on impact.
										Time.timeScale = 0f;
							
										if(rayCastHit.collider.tag == "Deer_Head"){
												Constant.Head_Shoot--;
										}
										// Total_Opp reaches zero here, which is the condition the
										// PlayerAI scripts check before starting their game-over
										// countdown.
										Constant.Total_Opp--;
										Constant.First_Shoot = true;
								}
						}
	
						Constant.Tota_Bullet--;
				}
		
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
