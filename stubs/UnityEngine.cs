// Stand-in for the Unity engine, not the engine itself: only the types and members that the scripts
// in src/ use, doing the engine's plain work (frames, 2D physics and triggers, coroutines,
// Instantiate and Destroy, PlayerPrefs in a file) so that the scripts run as they would in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine.UI { }

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 up => new Vector2 (0, 1);
		public static Vector2 operator * (Vector2 v, float d) => new Vector2 (v.x * d, v.y * d);
		public static Vector2 operator + (Vector2 a, Vector2 b) => new Vector2 (a.x + b.x, a.y + b.y);
		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0);
		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
	}

	public struct Quaternion {
		public static Quaternion identity => default;
	}

	public enum KeyCode { Escape }

	public class Object {
		public string name;

		// Copies a GameObject with its components; references to the original and its components
		// are pointed at the copy's own.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			// Casts to GameObject, so any other Object throws here, and the rotation is ignored;
			// Unity's Instantiate copies any Object and applies the rotation.
			var source = (GameObject)original;
			var copy = (GameObject)source.MemberwiseClone ();
			copy.components = source.components.Select (c => (Component)c.MemberwiseClone ()).ToList ();
			var map = new Dictionary<object, object> { [source] = copy };
			for (int i = 0; i < copy.components.Count; i++) map[source.components[i]] = copy.components[i];
			foreach (var c in copy.components)
				for (var t = c.GetType (); t != null; t = t.BaseType)
					foreach (var f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue (c) is object v && map.TryGetValue (v, out var mine)) f.SetValue (c, mine);
			copy.transform = (Transform)map[source.transform];
			copy.transform.position = position;
			Engine.Add (copy);
			return copy;
		}

		public static void Destroy (Object obj, float t = 0) {
			// Takes only a GameObject; Unity's Destroy also removes a single component or asset.
			Engine.destroys.Add (((GameObject)obj, Time.time + t));
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal bool alive;
		internal List<Component> components = new List<Component> ();

		// An object made outside a scene (a prefab or a loaded resource) gets no messages.
		public GameObject (string name, bool inScene = true) {
			this.name = name;
			transform = AddComponent<Transform> ();
			if (inScene) Engine.Add (this);
		}

		public T AddComponent<T> () where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component => components.OfType<T> ().FirstOrDefault ();

		public void SendMessage (string method, object arg = null) {
			foreach (var b in components.OfType<MonoBehaviour> ().ToList ()) Engine.Call (b, method, arg);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D> ();
		public AudioSource audio => GetComponent<AudioSource> ();
		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();
	}

	public class MonoBehaviour : Component { }

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Vector3 localPosition { get => position; set => position = value; }
		public void Translate (Vector3 translation) { position = position + translation; }
	}

	public class Rigidbody2D : Component {
		public float mass = 1, gravityScale = 1;
		public Vector2 velocity;
		Vector2 force;
		public Vector2 position => transform.position;
		public void AddForce (Vector2 f) { force = force + f; }

		internal void Step (float dt) {
			velocity = velocity + (new Vector2 (0, -9.81f * gravityScale) + force * (1 / mass)) * dt;
			force = default;
			transform.Translate (velocity * dt);
		}
	}

	// A box centred on its object.
	public class Collider2D : Component {
		public Vector2 size = new Vector2 (1, 1);

		internal bool Touches (Collider2D o) =>
			Math.Abs (transform.position.x - o.transform.position.x) < (size.x + o.size.x) / 2
			&& Math.Abs (transform.position.y - o.transform.position.y) < (size.y + o.size.y) / 2;
	}

	public class Animator : Component {
		Dictionary<string, int> ints = new Dictionary<string, int> ();
		public void SetInteger (string name, int value) { ints[name] = value; }
		public int GetInteger (string name) => ints.GetValueOrDefault (name);
	}

	// Plays nothing: it records the clip's name, for the host to show.
	public class AudioSource : Component {
		public static List<string> played = new List<string> ();
		public string clip;
		public void Play () { played.Add (clip); }
	}

	public class GUIText : Component {
		public string text;
		public int fontSize;
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Screen {
		public static int width = 1920, height = 1080;
	}

	public static class Time {
		internal static int frame;
		/// <summary>
		/// Counted in frames of exactly 1/60 s, and realtimeSinceStartup equals it; in Unity both
		/// measure elapsed time and frame lengths vary.
		/// </summary>
		public static float time => frame / 60f;
		public static float realtimeSinceStartup => time;
	}

	public static class Random {
		static System.Random random = new System.Random ();
		/// <summary>
		/// The float range never returns max, since NextDouble is below 1; Unity's float Range can
		/// return max.
		/// </summary>
		public static float Range (float min, float max) => min + (max - min) * (float)random.NextDouble ();
		public static int Range (int min, int max) => random.Next (min, max);
	}

	public static class Input {
		public static HashSet<KeyCode> down = new HashSet<KeyCode> ();
		public static bool GetKeyDown (KeyCode key) => down.Contains (key);
	}

	public static class Application {
		public static bool quit;
		/// <summary>
		/// Only saves and sets a flag the host reads, and the rest of the frame still runs; Unity
		/// closes the application.
		/// </summary>
		public static void Quit () { PlayerPrefs.Save (); quit = true; }
		/// <summary>
		/// Loads at once, in the middle of the frame; Unity completes the load in the next frame.
		/// </summary>
		public static void LoadLevel (string name) { Engine.Load (name); }
	}

	public static class Resources {
		/// <summary>
		/// Never fails, and names the object after the last path part; Unity returns null when no
		/// asset is at the path.
		/// </summary>
		public static Object Load (string path) => new GameObject (path.Substring (path.LastIndexOf ('/') + 1), false);
	}

	// Ints kept in a "key=value" file; setting Path reads that file.
	public static class PlayerPrefs {
		static string path;
		static Dictionary<string, int> values;

		static PlayerPrefs () {
			Path = System.IO.Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.ApplicationData), "bird", "prefs.txt");
		}

		public static string Path {
			get => path;
			set {
				path = value;
				values = File.Exists (path) ? File.ReadLines (path).Select (l => l.Split ('=')).ToDictionary (p => p[0], p => int.Parse (p[1])) : new Dictionary<string, int> ();
			}
		}

		public static int GetInt (string key) => values.GetValueOrDefault (key);
		public static void SetInt (string key, int value) { values[key] = value; }
		public static void DeleteKey (string key) { values.Remove (key); }
		public static void Save () {
			Directory.CreateDirectory (System.IO.Path.GetDirectoryName (path));
			File.WriteAllLines (path, values.Select (p => p.Key + "=" + p.Value));
		}
	}

	// The engine's loop: the scenes it can load and what one frame of 1/60 s does.
	public static class Engine {
		public static string sceneName;
		public static List<GameObject> scene = new List<GameObject> ();
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		internal static List<(GameObject obj, float at)> destroys = new List<(GameObject, float)> ();
		static List<(MonoBehaviour by, IEnumerator routine, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)> ();
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)> ();

		internal static void Add (GameObject obj) { obj.alive = true; scene.Add (obj); }

		public static void Load (string name) {
			scene.ForEach (o => o.alive = false);
			scene.Clear ();
			sceneName = name;
			scenes[name] ();
		}

		// A removed object gets no message; a message that returns IEnumerator runs as a coroutine.
		internal static void Call (MonoBehaviour b, string method, object arg = null) {
			var m = b.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null && b.gameObject.alive && m.Invoke (b, m.GetParameters ().Length == 0 ? null : new[] { arg }) is IEnumerator routine) Run (b, routine);
		}

		internal static void Run (MonoBehaviour by, IEnumerator routine) {
			if (routine.MoveNext ()) routines.Add ((by, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		public static void Frame () {
			Time.frame++;
			var objects = scene.ToList ();
			foreach (var body in objects.Select (o => o.GetComponent<Rigidbody2D> ()).Where (b => b != null)) body.Step (1 / 60f);
			var colliders = objects.Select (o => o.GetComponent<Collider2D> ()).Where (c => c != null).ToList ();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders[i], b = colliders[j];
					if (a.rigidbody2D == null && b.rigidbody2D == null) continue;
					if (!a.Touches (b)) touching.Remove ((a, b));
					else if (touching.Add ((a, b))) {
						a.gameObject.SendMessage ("OnTriggerEnter2D", b);
						b.gameObject.SendMessage ("OnTriggerEnter2D", a);
					}
				}
			foreach (var b in objects.SelectMany (o => o.components.OfType<MonoBehaviour> ())) if (started.Add (b)) Call (b, "Start");
			objects.ForEach (o => o.SendMessage ("Update"));
			foreach (var r in routines.ToList ().Where (r => !r.by.gameObject.alive || r.at <= Time.time)) {
				routines.Remove (r);
				if (r.by.gameObject.alive) Run (r.by, r.routine);
			}
			foreach (var d in destroys.ToList ().Where (d => d.at <= Time.time)) {
				destroys.Remove (d);
				d.obj.alive = false;
				scene.Remove (d.obj);
			}
		}
	}
}
