using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts share static state (Constant, PlayerPrefs, Time, the scene): one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Runs the game as the example does, and keeps what it prints.
public class Play
{
	protected StringWriter printed = new StringWriter ();

	public Play ()
	{
		Console.SetOut (printed);
		Console.SetError (TextWriter.Null);
		Game.Start ();
	}

	protected static void Run (params string[] commands)
	{
		foreach (string command in commands)
			Game.Command (command);
	}

	protected static T Find<T> (string name) => Application.scene.Find (o => o.name == name).GetComponent<T> ();
}
