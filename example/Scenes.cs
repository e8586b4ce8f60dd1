// The scenes that the scripts belong to, built in code as Unity would load them.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Application.Load clears the scene and then calls this through Application.buildScene, which
	/// Game.Start sets. Any other name, such as GameOver or GunSelection, builds nothing and leaves
	/// an empty scene.
	/// </summary>
	public static void Build (string name)
	{
		if (name == "Splash")
			Splash ();
		if (name == "Menu")
			new GameObject ("Menu").AddComponent<MenuScript> ();
		if (name == "ExitScene")
			new GameObject ("ExitPromo").AddComponent<ReadTextExit> ();
		if (name == "Level")
			Level (PlayerPrefs.GetInt ("CurrentLevel"));
	}

	/// <summary>
	/// The object joins the running scene because it is not made as a prefab. Its position defaults
	/// to the origin.
	/// </summary>
	static T Add<T> (string name, Vector3 position = default) where T : Component, new()
	{
		GameObject go = new GameObject (name);
		go.transform.position = position;
		return go.AddComponent<T> ();
	}

	static void Splash ()
	{
		SplashLoading loading = Add<SplashLoading> ("Loading");
		loading.loadingTime = 3;
		loading.loadingBar = Add<Image> ("LoadingBar");
		loading.percent = Add<Text> ("Percent");
		loading.mFront = Add<ReadText> ("SplashPromo");
		loading.mImg_Ad = Add<Image> ("AdImage");
		loading.mImg_Exit = Add<Image> ("ExitImage");
	}

	static void Level (int level)
	{
		Shoot shoot = Add<Shoot> ("Main Camera", new Vector3 (0, 2, 0));
		// The camera sits at (0, 2, 0) with forward along -z, while the tree, the hunter and every
		// deer stand at positive z.
		shoot.transform.LookAt (new Vector3 (0, 2, -1));
		shoot.mainCamera = shoot.gameObject.AddComponent<Camera> ();
		shoot.mKill_text = Add<Text> ("Objective");
		shoot.mTime_text = Add<Text> ("Time");
		shoot.mBullet_text = Add<Text> ("Bullets");
		shoot.mGun = new[] { new GameObject ("Gun0"), new GameObject ("Gun1"), new GameObject ("Gun2") };
		shoot.GunShoot_Sound = Add<AudioSource> ("GunSound");
		shoot.mDeer_Death = Add<AudioSource> ("DeathSound");
		// These three are prefabs, kept out of the scene and out of the raycast until Instantiate
		// copies them in.
		shoot.mBulletHole = new GameObject ("BulletHole", true);
		shoot.BloodParticle = new GameObject ("Blood", true);
		shoot.mBullet = new GameObject ("Bullet", true);
		MoveBullet bullet = shoot.mBullet.AddComponent<MoveBullet> ();
		bullet.mParticle = shoot.mBullet.AddComponent<ParticleEmitter> ();
		bullet.MoveCamera = new GameObject ("BulletCam");
		bullet.MoveCamera.SetActive (false);
		bullet.BloodParticle = shoot.BloodParticle;
		bullet.mDeer_Death = shoot.mDeer_Death;
		Add<Collider> ("Tree", new Vector3 (-10, 3, 20)).radius = 2;
		Add<Collider> ("Hunter", new Vector3 (10, 1, 15)).gameObject.tag = "Human";

		// The deer count comes from the static field named after the level, so level 5 reads
		// No_Off_Opp_5 and gets 2 deer. A level with no such field makes GetField return null and
		// GetValue throw, and Game.Main prints that exception.
		int deer = (int)typeof(Constant).GetField ("No_Off_Opp_" + level).GetValue (null);
		for (int i = 1; i <= deer; i++) {
			// The deer stand 8 apart along x at z 30: Deer1 at (0, 1, 30) and Deer2 at (8, 1, 30).
			// Deer1's two waypoints are (-12, 1, 36) and (-25, 1, 45).
			Vector3 at = new Vector3 (8 * (i - 1), 1, 30);
			Collider body = Add<Collider> ("Deer" + i, at);
			body.gameObject.tag = "Deer_Body";
			body.gameObject.AddComponent<Animator> ();
			GameObject[] way = { new GameObject ("Deer" + i + "Way0"), new GameObject ("Deer" + i + "Way1") };
			way[0].transform.position = at + new Vector3 (-12, 0, 6);
			way[1].transform.position = at + new Vector3 (-25, 0, 15);
			// Levels 1 and 4 give a PlayerAI_Single with no waypoints. On other levels the second
			// deer gets PlayerAI_Two and every other deer gets PlayerAI.
			if (level == 1 || level == 4)
				body.gameObject.AddComponent<PlayerAI_Single> ().Player = body.gameObject;
			else if (i == 2)
				Deer (body.gameObject.AddComponent<PlayerAI_Two> (), body.gameObject, way);
			else
				Deer (body.gameObject.AddComponent<PlayerAI> (), body.gameObject, way);
			if (level == 7 || level == 8) {
				// SendMessage reaches only the object hit, so the head carries the deer's script too.
				Collider head = Add<Collider> ("Deer" + i + "Head");
				head.transform.parent = body.transform;
				head.transform.localPosition = new Vector3 (0, 1.5f, -1);
				head.radius = 0.4f;
				head.gameObject.tag = "Deer_Head";
				// The head's script gets the body, not the head, as Player, so a hit on the head
				// drives the same deer that the body's script drives.
				Deer (head.gameObject.AddComponent<PlayerAI> (), body.gameObject, way);
			}
		}
	}

	/// <summary>
	/// dynamic lets one helper set the same-named fields on both script types; the names are bound
	/// at run time.
	/// </summary>
	static void Deer (dynamic script, GameObject player, GameObject[] way)
	{
		script.Player = player;
		script.Player_Way_Point = way;
	}
}
