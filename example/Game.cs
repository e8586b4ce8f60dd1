// Does Unity's part: loads Splash first, then runs each typed command and prints the screen.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
	public static void Main ()
	{
		Start ();
		Console.WriteLine (Screen ());
		string line;
		while ((line = Console.ReadLine ()) != null) {
			try {
				Command (line);
			} catch (Exception e) {
				Console.WriteLine (e.Message);
			}
			Console.WriteLine (Screen ());
		}
	}

	public static void Start ()
	{
		// When a variable is unset, the value already in Constant stays.
		Constant.SPLASH_URL = Environment.GetEnvironmentVariable ("SPLASH_URL") ?? Constant.SPLASH_URL;
		Constant.EXIT_URL = Environment.GetEnvironmentVariable ("EXIT_URL") ?? Constant.EXIT_URL;
		Application.buildScene = Scenes.Build;
		Application.Load ("Splash");
		// Splash's scripts run Start before the first screen is printed.
		Application.Frame ();
	}

	// wait <seconds>, click <Method>, key <KeyCode>, aim <object name>, level <n> <gun>; each ends with a frame.
	public static void Command (string line)
	{
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		// An empty line has no words[0]. The exception it throws is printed by Main, and reading
		// goes on.
		switch (words[0]) {
		case "wait":
			// Runs seconds × 60 − 1 frames, and the frame at the end of Command makes the total.
			// For example, "wait 1.5" runs 89 frames here and 90 in all, or 91 if a scene loads. A
			// value of 1/60 s or less runs only that last frame.
			for (int i = 1; i < float.Parse (words[1]) * 60; i++)
				Application.Frame ();
			break;
		case "click":
			// Only public methods are found, and the first component that has one is called. When
			// none has it, First throws and Main prints the message.
			Application.Call (Active ().SelectMany (o => o.components).First (c => c.GetType ().GetMethod (words[1]) != null), words[1]);
			break;
		case "key":
			// Frame clears the key at its end, so the press lasts exactly the one frame that
			// closes this command.
			Input.pressed.Add (Enum.Parse<KeyCode> (words[1]));
			break;
		case "aim":
			// The scope script is not in the project: the camera looks along -forward, as Shoot shoots.
			Transform camera = Application.scene.First (o => o.GetComponent<Shoot> () != null).transform;
			// The point looked at is position + (position − target), so forward points away from
			// the target and −forward points at it.
			camera.LookAt (camera.position * 2 - Application.scene.First (o => o.name == words[1]).transform.position);
			break;
		case "level":
			// Application.Load builds the level at once from these prefs.
			PlayerPrefs.SetInt ("CurrentLevel", int.Parse (words[1]));
			PlayerPrefs.SetInt ("Gun", int.Parse (words[2]));
			Application.Load ("Level");
			break;
		default:
			throw new ArgumentException ("unknown command: " + words[0]);
		}
		string scene = Application.loadedLevelName;
		Application.Frame ();
		// A scene loaded at the end of that frame starts before the player sees it.
		if (Application.loadedLevelName != scene)
			Application.Frame ();
	}

	static GameObject[] Active () => Application.scene.Where (o => o.activeSelf).ToArray ();

	public static string Screen ()
	{
		string screen = "scene " + Application.loadedLevelName + "\n";
		foreach (GameObject go in Active ()) {
			screen += go.name;
			foreach (Component c in go.components) {
				if (c is Text text)
					screen += " text \"" + text.text + "\"";
				if (c is Image image)
					screen += $" fill {image.fillAmount:f2} sprite {Size (image.sprite)}";
				if (c is ReadTextExit promo)
					screen += " promo " + Size (promo.mImg);
				if (c is Animator animator)
					screen += " at " + go.transform.position + string.Concat (animator.parameters.Select (p => $" {p.Key}={p.Value}"));
				if (c is AudioSource sound && sound.isPlaying)
					screen += " played";
			}
			screen += "\n";
		}
		return screen + $"over={PlayerPrefs.GetInt ("over")} Tcoin={PlayerPrefs.GetInt ("Tcoin")}";
	}

	static string Size (Sprite sprite) => sprite == null ? "none" : sprite.texture.width + "x" + sprite.texture.height;
}
