/*
 * Moves a fired bullet forward each frame and raycasts across the step it has just taken, so the
 * bullet cannot pass through a thin collider between two frames. On any hit it hides itself,
 * spawns the follow camera and a blood effect, sends DeathMessage to the struck object, restores
 * normal time scale and plays the death sound.
 */
using UnityEngine;

public class MoveBullet : MonoBehaviour
{
		public bool Target_Collision;
		public ParticleEmitter mParticle;
		Vector3 mPrevPosition;
		public float Bullet_Speed;
		public GameObject MoveCamera;
		public GameObject BloodParticle;
		public int gameoverCounter;
		public bool isGameOver;
		public AudioSource mDeer_Death;
		// Use this for initialization
		void Start ()
		{
				Target_Collision = false;
				mPrevPosition = transform.position;
				MoveCamera.gameObject.SetActive (true);
				int level = PlayerPrefs.GetInt ("CurrentLevel");
				// The step size comes from the stored level; levels outside 1 to 18 keep the value
				// set in the Inspector.
				switch (level) {
				case 1:
				case 2:
				case 5:
				case 7:
						Bullet_Speed = 0.199f;
						break;
				case 3:
				case 4:
				case 6:
				case 8:
				case 9:
				case 10:
						Bullet_Speed = 0.19f;
						break;
				case 11:
				case 12:
				case 13:
				case 14:
				case 15:
				case 16:
				case 17:
				case 18:
						Bullet_Speed = 0.2f;
						break;
				}
		}
	
		// Update is called once per frame
		void Update ()
		{
				mPrevPosition = transform.position;
				// Uses unscaled time so the trail keeps simulating while Time.timeScale is zero.
				mParticle.Simulate (Time.unscaledDeltaTime);
				
				// The step is a fixed distance per frame and is not scaled by deltaTime, so the
				// bullet still advances while time is frozen.
				transform.Translate (0, 0, -Bullet_Speed);
				
				
				RaycastHit[] hit = Physics.RaycastAll (new Ray (mPrevPosition, (transform.position - mPrevPosition).normalized), (transform.position - mPrevPosition).magnitude);
				
				// Every collider in the segment runs this body, so two hits in one frame spawn two
				// cameras and two blood effects.
				for (int i = 0; i < hit.Length; i++) {
						gameObject.SetActive(false);
					
						Instantiate(MoveCamera,transform.position,transform.rotation);
						Instantiate(BloodParticle,transform.position,transform.rotation);
					
						hit[i].collider.gameObject.SendMessage("DeathMessage",
					                                       SendMessageOptions.DontRequireReceiver);
					Time.timeScale = 1;
						mDeer_Death.Play();
				}
				
				
}
}
