/*
 * A waypoint-following hunter shaped like PlayerAI, except that mLevel is fixed at 5 instead of
 * being read from preferences, and it has no ads or coin reward. DeathMessage zeroes speed and
 * stops movement. The next Update plays the death animation, and once no opponents remain a frame
 * counter leads to the GameOver scene.
 */
using UnityEngine;
using System.Collections;

public class PlayerAI_Two : MonoBehaviour {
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

	// Use this for initialization
	void Start () {

		Player_Anim = Player.gameObject.GetComponent<Animator>();
		
		WayPointNumber = 0;
		Speed = 0.8f;
		minDis = 1;
		Game_Over = false;
		Game_Over_Counter = 0;
		Player_Move = false;
		Player_Bullet_Death = false;
		mLevel = 5;
		
		
	}

	// Update is called once per frame
	void Update () {

		if(Constant.Deer_Death){
			Player_Move = false;
			Speed =0;
		}
		if (Player_Move) {

			curDis = Vector3.Distance(Player.gameObject.transform.position, Player_Way_Point[WayPointNumber].transform.position);
			if (curDis > minDis) {
				
				PlayerMove();
			} else {
				// Moves on to the next waypoint and logs the index; at the last waypoint the index
				// no longer changes.
				if (WayPointNumber + 1 != Player_Way_Point.Length){
					WayPointNumber++;
					print(WayPointNumber);
				}
			}
		}
		
		if (Player_Bullet_Death) {
			Player_Death_Animation();
			Player_Bullet_Death = false;
			Player_Move= false;
			if(Constant.Total_Opp ==  0 && !Game_Over){
				Game_Over = true;
				Game_Over_Counter = 0;
			}
		}
		if (Game_Over) {
			Game_Over_Counter++;
			// The counter starts when game over begins, and the 51st frame begins loading
			// GameOver.
			if (Game_Over_Counter > 50) {
				
				Application.LoadLevel ("GameOver");
			}
			Player_Move = false;
		}

	}
	
	void PlayerMove(){
		Player.gameObject.transform.LookAt (Player_Way_Point [WayPointNumber].transform.position);
		Player.gameObject.transform.position += Player.gameObject.transform.forward * Speed * Time.deltaTime;
	}
	
	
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
			
		}
	}
	
	public void Player_Death_Animation(){
		Player_Anim.SetFloat("death", 1);
	}
	
	/// <summary>
	/// Movement stops at once, but the death animation waits for the next Update to see
	/// Player_Bullet_Death; unlike PlayerAI, running coroutines are not stopped here.
	/// </summary>
	public void DeathMessage(){
		
		Player_Bullet_Death = true;
		Player_Move = false;
		Speed = 0.0f;
		
	}
}
