// Stand-in for the Unity engine, which can't run here: only the members that the game's scripts
// and the example's host part call. There is no renderer: objects, physics and time are plain data.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using StbImageSharp;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up => new Vector3 (0, 1, 0);
		public static Vector3 forward => new Vector3 (0, 0, 1);
		public float magnitude => (float)Math.Sqrt (Dot (this, this));
		public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : this;
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator - (Vector3 a) => new Vector3 (-a.x, -a.y, -a.z);
		public static Vector3 operator * (Vector3 a, float f) => new Vector3 (a.x * f, a.y * f, a.z * f);
		public static float Dot (Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 Cross (Vector3 a, Vector3 b) => new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;
		public override string ToString () => $"({x:f1}, {y:f1}, {z:f1})";
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion (0, 0, 0, 1);

		public static Quaternion FromToRotation (Vector3 from, Vector3 to)
		{
			Vector3 axis = Vector3.Cross (from, to);
			Quaternion q = new Quaternion (axis.x, axis.y, axis.z, from.magnitude * to.magnitude + Vector3.Dot (from, to));
			float n = (float)Math.Sqrt (q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion (q.x / n, q.y / n, q.z / n, q.w / n);
		}

		// Turns forward towards the direction, keeping up up: a yaw after a pitch.
		public static Quaternion LookRotation (Vector3 direction)
		{
			Vector3 d = direction.normalized;
			double yaw = Math.Atan2 (d.x, d.z) / 2, pitch = -Math.Asin (d.y) / 2;
			return new Quaternion (0, (float)Math.Sin (yaw), 0, (float)Math.Cos (yaw)) * new Quaternion ((float)Math.Sin (pitch), 0, 0, (float)Math.Cos (pitch));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3 (q.x, q.y, q.z), t = Vector3.Cross (u, v) * 2;
			return v + t * q.w + Vector3.Cross (u, t);
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point, normal;
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public static Color blue => new Color { b = 1, a = 1 };
	}

	public enum KeyCode { Escape }

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Transform
	{
		// A child (the deer's head) keeps its place on its parent as the parent moves and turns.
		public Transform parent;
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 position {
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : new Quaternion (-parent.rotation.x, -parent.rotation.y, -parent.rotation.z, parent.rotation.w) * (value - parent.position);
		}
		public Vector3 forward => rotation * Vector3.forward;
		public void Translate (float x, float y, float z) { position += rotation * new Vector3 (x, y, z); }
		public void LookAt (Vector3 target) { rotation = Quaternion.LookRotation (target - position); }
	}

	public class GameObject
	{
		public string name;
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform = new Transform ();
		public List<Component> components = new List<Component> ();
		public GameObject gameObject => this;

		// A new object joins the running scene; a prefab is kept out of it.
		public GameObject (string name, bool prefab = false)
		{
			this.name = name;
			if (!prefab)
				Application.scene.Add (this);
		}

		public void SetActive (bool value) { activeSelf = value; }

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		// Calls the method, public or not, on every script of this object; says nothing when none has it.
		public void SendMessage (string methodName, SendMessageOptions options)
		{
			// The options argument is ignored here, while Unity reports an error when
			// RequireReceiver is given and no script has the method.
			foreach (Component component in components.ToArray ())
				Application.Call (component, methodName);
		}
	}

	public class Component
	{
		public GameObject gameObject;
		internal bool started;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		internal Component Copy () => (Component)MemberwiseClone ();
	}

	public class MonoBehaviour : Component
	{
		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { routine = routine, owner = this };
			Application.Step (coroutine);
			return coroutine;
		}

		public void StopAllCoroutines () { Application.Stop (this); }

		public static void print (object message) { Debug.Log (message); }

		// Clones the original with copies of its components into the running scene.
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = new GameObject (original.name + "(Clone)") { tag = original.tag, activeSelf = original.activeSelf };
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			// Only components are copied and child objects are not cloned, unlike Unity's
			// Instantiate, which copies the whole hierarchy.
			foreach (Component component in original.components) {
				Component copy = component.Copy ();
				copy.gameObject = clone;
				copy.started = false;
				clone.components.Add (copy);
			}
			return clone;
		}
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal float resumeAt;
		internal int frame;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Camera : Component { }

	public class Collider : Component
	{
		public float radius = 1;
	}

	public class AudioSource : Component
	{
		public bool isPlaying;
		/// <summary>
		/// isPlaying stays true from then on, unlike Unity, where it turns false when the clip
		/// ends.
		/// </summary>
		public void Play () { isPlaying = true; }
	}

	public class Animator : Component
	{
		public Dictionary<string, float> parameters = new Dictionary<string, float> ();
		public void SetFloat (string name, float value) { parameters[name] = value; }
		public float GetFloat (string name) => parameters.GetValueOrDefault (name);
	}

	public class ParticleEmitter : Component
	{
		public void Simulate (float t) { }
	}

	public class Texture2D
	{
		public int width, height;
	}

	public class Sprite
	{
		public Texture2D texture;
		public Rect rect;
		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect };
	}

	// Downloads the address over HTTP when made.
	public class WWW : IDisposable
	{
		public string error;
		public byte[] bytes = new byte[0];

		public WWW (string url)
		{
			// The constructor blocks until the download is done, unlike Unity's WWW, which loads
			// in the background.
			try {
				using (HttpClient client = new HttpClient ()) {
					HttpResponseMessage response = client.GetAsync (url).Result;
					bytes = response.Content.ReadAsByteArrayAsync ().Result;
					if (!response.IsSuccessStatusCode)
						error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			} catch (Exception e) {
				error = e.GetBaseException ().Message;
			}
		}

		public string text => System.Text.Encoding.UTF8.GetString (bytes);

		public Texture2D texture {
			get {
				ImageResult image = ImageResult.FromMemory (bytes);
				return new Texture2D { width = image.Width, height = image.Height };
			}
		}

		public void Dispose () { }
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// Every frame lasts exactly 1/60 s here, unlike Unity, where the frame time is measured,
		/// so a wait of n seconds runs n × 60 frames.
		/// </summary>
		public static float unscaledDeltaTime => 1 / 60f;
		public static float deltaTime => unscaledDeltaTime * timeScale;
		public static float time;
		public static int frameCount;
	}

	public static class Input
	{
		public static HashSet<KeyCode> pressed = new HashSet<KeyCode> ();
		public static bool GetKeyDown (KeyCode key) => pressed.Contains (key);
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory for this process, unlike Unity, which stores them on disk
		/// between runs.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key) => ints.GetValueOrDefault (key);
		public static void SetInt (string key, int value) { ints[key] = value; }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.Error.WriteLine (message); }
		/// <summary>
		/// Draws nothing, unlike Unity, which shows the ray in the Scene view.
		/// </summary>
		public static void DrawRay (Vector3 start, Vector3 direction, Color color) { }
	}

	public static class Physics
	{
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = RaycastAll (ray, maxDistance).FirstOrDefault ();
			return hitInfo.collider != null;
		}

		// Hits every sphere collider of an active object that the ray enters within the distance, nearest first.
		public static RaycastHit[] RaycastAll (Ray ray, float maxDistance)
		{
			List<(float, RaycastHit)> hits = new List<(float, RaycastHit)> ();
			foreach (GameObject go in Application.scene.Where (o => o.activeSelf))
				foreach (Collider collider in go.components.OfType<Collider> ()) {
					Vector3 center = go.transform.position, toOrigin = ray.origin - center;
					float b = Vector3.Dot (toOrigin, ray.direction);
					float disc = b * b - Vector3.Dot (toOrigin, toOrigin) + collider.radius * collider.radius;
					float distance = -b - (float)Math.Sqrt (disc);
					if (disc >= 0 && distance >= 0 && distance <= maxDistance) {
						Vector3 point = ray.origin + ray.direction * distance;
						hits.Add ((distance, new RaycastHit { collider = collider, point = point, normal = (point - center).normalized }));
					}
				}
			// The hits are sorted nearest first, unlike Unity's RaycastAll, whose order is not
			// guaranteed, and only sphere colliders of the given radius are tested.
			return hits.OrderBy (h => h.Item1).Select (h => h.Item2).ToArray ();
		}
	}

	public static class Application
	{
		public static string loadedLevelName;
		public static List<GameObject> scene = new List<GameObject> ();
		// The host's scene builder: it fills the new scene of that name.
		public static Action<string> buildScene = name => { };
		static List<Coroutine> coroutines = new List<Coroutine> ();
		static string levelToLoad;

		public static void LoadLevel (string name) { levelToLoad = name; }

		public static void OpenURL (string url) { Console.WriteLine ("OpenURL " + url); }

		// Replaces the running scene at once.
		public static void Load (string name)
		{
			scene.Clear ();
			coroutines.Clear ();
			levelToLoad = null;
			loadedLevelName = name;
			buildScene (name);
		}

		// One frame: new scripts on active objects start, every started one updates, then coroutines step.
		public static void Frame ()
		{
			Time.frameCount++;
			foreach (Component script in Scripts ().Where (s => !s.started)) {
				script.started = true;
				object routine = Call (script, "Start");
				if (routine is IEnumerator)
					((MonoBehaviour)script).StartCoroutine ((IEnumerator)routine);
			}
			foreach (Component script in Scripts ().Where (s => s.started))
				Call (script, "Update");
			foreach (Coroutine coroutine in coroutines.ToArray ())
				if (coroutine.frame < Time.frameCount && coroutine.resumeAt <= Time.time)
					Step (coroutine);
			Time.time += Time.deltaTime;
			Input.pressed.Clear ();
			if (levelToLoad != null)
				Load (levelToLoad);
		}

		static List<Component> Scripts () => scene.Where (o => o.activeSelf).SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList<Component> ();

		internal static void Stop (MonoBehaviour owner) { coroutines.RemoveAll (c => c.owner == owner); }

		// Runs the routine to its next yield, and says when it goes on.
		internal static void Step (Coroutine coroutine)
		{
			coroutines.Remove (coroutine);
			try {
				if (!coroutine.routine.MoveNext ())
					return;
			} catch (Exception e) {
				Debug.Log (e);
				return;
			}
			WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
			coroutine.resumeAt = Time.time + (wait == null ? 0 : wait.seconds);
			coroutine.frame = Time.frameCount;
			coroutines.Add (coroutine);
		}

		// Calls the script's method, public or not; an exception is logged and the game goes on, as in Unity.
		public static object Call (object script, string methodName)
		{
			MethodInfo method = script.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			try {
				return method?.Invoke (script, null);
			} catch (TargetInvocationException e) {
				Debug.Log (e.InnerException);
				return null;
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Component
	{
		float fill = 1;
		public float fillAmount { get => fill; set => fill = Math.Clamp (value, 0f, 1f); }
		public Sprite sprite;
	}

	public class Text : Component
	{
		public string text;
	}
}
