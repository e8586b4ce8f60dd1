/*
 * Plays whole levels through Game commands and checks the HUD texts, sounds, clones, deer animator
 * parameters, scene changes and the PlayerPrefs keys over and Tcoin. Each test starts from Play,
 * which has already run Game.Start on the Splash scene. A wait of n seconds runs n × 60 frames at
 * the fixed 1/60 s step, so positions and timers can be traced frame by frame.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
	/// <summary>
	/// Aims the camera at the named object, then clicks ShootBullet; each of the two commands ends
	/// with a frame.
	/// </summary>
	void Shoot (string target) { Run ("aim " + target, "click ShootBullet"); }

	static float Param (string deer, string name) => Find<Animator> (deer).GetFloat (name);

	[Fact]
	public void LevelFiveKillsTwoDeerWithTheBulletCamOnTheLast ()
	{
		Run ("level 5 1");
		Assert.Equal ("Kill 2 Deer in a Row", Find<Text> ("Objective").text);
		Assert.Equal ("4 / 4", Find<Text> ("Bullets").text);
		Assert.Equal ("00:30", Find<Text> ("Time").text);
		// The length check of 4 keeps Gun0 to Gun2 and leaves out GunSound.
		Assert.Equal (new[] { "Gun1" }, Application.scene.FindAll (o => o.name.StartsWith ("Gun") && o.name.Length == 4 && o.activeSelf).ConvertAll (o => o.name));

		Shoot ("Tree");
		Assert.True (Find<AudioSource> ("GunSound").isPlaying);
		Assert.NotNull (Application.scene.Find (o => o.name == "BulletHole(Clone)"));
		Shoot ("Hunter");
		Assert.NotNull (Application.scene.Find (o => o.name == "Blood(Clone)"));
		Shoot ("Deer1");
		Assert.Equal (1, Param ("Deer1", "death"));
		Assert.True (Find<AudioSource> ("DeathSound").isPlaying);
		// Four bullets less three shots (the tree, the hunter and Deer1) leave one.
		Assert.Equal ("1 / 4", Find<Text> ("Bullets").text);
		// Shot before its walk begins, the deer stays down.
		Vector3 at = Find<Animator> ("Deer1").transform.position;
		Run ("wait 1.5");
		Assert.Equal (at.x, Find<Animator> ("Deer1").transform.position.x);

		Shoot ("Deer2");
		Assert.Equal (0, Time.timeScale);
		Assert.False (Find<Camera> ("Main Camera").gameObject.activeSelf);
		Assert.Equal (0, Param ("Deer2", "death"));
		Run ("wait 2.6");
		Assert.Equal (1, Param ("Deer2", "death"));
		Assert.Equal (1, Time.timeScale);
		Assert.NotNull (Application.scene.Find (o => o.name == "BulletCam(Clone)"));
		Assert.Equal ("Level", Application.loadedLevelName);
		Run ("wait 1");
		Assert.Equal ("GameOver", Application.loadedLevelName);
	}

	[Fact]
	public void TimeAndBulletsRunOut ()
	{
		// over is set to 1 first, so the test can see the loss writing 0.
		PlayerPrefs.SetInt ("over", 1);
		Run ("level 1 0", "wait 1");
		Assert.Equal ("00:9", Find<Text> ("Time").text);
		Run ("wait 8.9");
		// The level command, wait 1 and wait 8.9 run 1 + 60 + 534 = 595 frames and the level is
		// still running; the 6 frames of wait 0.1 bring it to 601 and the level ends.
		Assert.Equal ("Level", Application.loadedLevelName);
		Run ("wait 0.1");
		Assert.Equal ("GameOver", Application.loadedLevelName);
		Assert.Equal (0, PlayerPrefs.GetInt ("over"));
		Assert.Equal (1, Printed ("Interstitial ad shown"));

		Run ("level 3 0");
		Shoot ("Tree");
		Shoot ("Tree");
		Run ("wait 0.8");
		Assert.Equal ("Level", Application.loadedLevelName);
		Run ("wait 0.1");
		Assert.Equal ("GameOver", Application.loadedLevelName);
	}

	[Fact]
	public void RunningDeerIsWonThenTheNextLevelStartsAfresh ()
	{
		PlayerPrefs.SetInt ("Tcoin", 100);
		Run ("level 3 0", "wait 1.1");
		Assert.Equal (1, Param ("Deer1", "walk"));
		Run ("wait 1.1");
		Assert.Equal (1, Param ("Deer1", "run"));
		Vector3 at = Find<Animator> ("Deer1").transform.position;
		Assert.NotEqual (30, at.z);
		Shoot ("Deer1");
		Run ("wait 3");
		Assert.Equal (at.z, Find<Animator> ("Deer1").transform.position.z, 0);
		Run ("wait 1");
		Assert.Equal ("GameOver", Application.loadedLevelName);
		Assert.Equal (1, PlayerPrefs.GetInt ("over"));
		// A win pays 298 coins per level number, so level 3 adds 894 to the 100.
		Assert.Equal (100 + 298 * 3, PlayerPrefs.GetInt ("Tcoin"));
		Assert.Equal (1, Printed ("Interstitial ad shown"));

		// Level 8: the deer stands until the first shot, then runs; a shot not in the head loses.
		Run ("level 8 0", "wait 1");
		Assert.Equal ("Kill 1 Deer With Headshots in a Row", Find<Text> ("Objective").text);
		Assert.Equal (30, Find<Animator> ("Deer1").transform.position.z);
		Shoot ("Tree");
		Run ("wait 0.5");
		Assert.Equal (1, Param ("Deer1", "run"));
		Assert.NotEqual (30, Find<Animator> ("Deer1").transform.position.z);
		Shoot ("Deer1");
		Run ("wait 4");
		Assert.Equal ("GameOver", Application.loadedLevelName);
		Assert.Equal (0, PlayerPrefs.GetInt ("over"));
		// The loss leaves the coins as the level 3 win set them.
		Assert.Equal (100 + 298 * 3, PlayerPrefs.GetInt ("Tcoin"));
	}

	[Fact]
	public void HeadshotWinsLevelSeven ()
	{
		PlayerPrefs.SetInt ("Tcoin", 0);
		Run ("level 7 0");
		Shoot ("Deer1Head");
		Run ("wait 4");
		Assert.Equal (1, PlayerPrefs.GetInt ("over"));
		Assert.Equal (298 * 7, PlayerPrefs.GetInt ("Tcoin"));
	}

	[Fact]
	public void StandingDeerIsWon ()
	{
		PlayerPrefs.SetInt ("Tcoin", 0);
		Run ("level 4 2");
		Shoot ("Deer1");
		Run ("wait 4");
		Assert.Equal ("GameOver", Application.loadedLevelName);
		Assert.Equal (1, PlayerPrefs.GetInt ("over"));
		Assert.Equal (298 * 4, PlayerPrefs.GetInt ("Tcoin"));
		Assert.Equal (1, Printed ("Interstitial ad shown"));
	}
}
