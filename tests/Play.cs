using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

// The scripts share static state (Constant, PlayerPrefs, Time, the scene): one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Runs the game as the example does, and keeps what it prints and logs.
public class Play
{
	protected StringWriter printed = new StringWriter ();

	public Play ()
	{
		// Printed and the asserts on printed see both OpenURL lines and Debug.Log output.
		Console.SetOut (printed);
		Console.SetError (printed);
		// xUnit makes a new instance for each test, so each test starts on Splash, while static
		// state carries over.
		Game.Start ();
	}

	protected static void Run (params string[] commands)
	{
		foreach (string command in commands)
			Game.Command (command);
	}

	/// <summary>
	/// A name with no object throws a NullReferenceException.
	/// </summary>
	protected static T Find<T> (string name) => Application.scene.Find (o => o.name == name).GetComponent<T> ();

	/// <summary>
	/// Splitting gives one more piece than there are occurrences.
	/// </summary>
	protected int Printed (string line) => printed.ToString ().Split (line).Length - 1;
}

// Serves a promo on 127.0.0.1: "imageUrl&clickUrl" at /promo, and a 3x2 PNG at imageUrl.
public class PromoServer : IDisposable
{
	HttpListener listener = new HttpListener ();
	public string url;

	public PromoServer ()
	{
		// Port 0 lets the system pick a free port, which is released for the HttpListener to take.
		TcpListener free = new TcpListener (IPAddress.Loopback, 0);
		free.Start ();
		url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
		free.Stop ();
		listener.Prefixes.Add (url);
		listener.Start ();
		Task.Run (Serve);
	}

	async Task Serve ()
	{
		while (listener.IsListening) {
			HttpListenerContext context = await listener.GetContextAsync ();
			// Every other path gets the image bytes.
			byte[] body = context.Request.Url.AbsolutePath == "/promo"
				? Encoding.UTF8.GetBytes (url + "promo.png&https://promo.example/click")
				: Convert.FromBase64String ("iVBORw0KGgoAAAANSUhEUgAAAAMAAAACCAIAAAASFvFNAAAAEElEQVR4nGNocFCAIAY4CwA21AVBYVAZNAAAAABJRU5ErkJggg==");
			context.Response.OutputStream.Write (body);
			context.Response.Close ();
		}
	}

	public void Dispose () { listener.Stop (); }
}
