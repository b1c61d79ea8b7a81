// A plain stand-in for the Unity engine, not the engine: only the members that the game's scripts
// and the example call. There is no renderer, physics solver, sound or device here (README.md).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using StbImageWriteSharp;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o) { return o != null && !o.destroyed; }

		public static void Destroy (Object o) {
			o.destroyed = true;
			if (o is GameObject g) {
				Scene.Objects.Remove(g);
				g.components.ForEach(c => c.destroyed = true);
			}
		}

		// Puts an active copy of a GameObject, its components with their field values, in the scene.
		public static T Instantiate<T> (T original) where T : Object {
			var g = original as GameObject;
			var copy = new GameObject(g.name + "(Clone)") { tag = g.tag };
			copy.transform.position = g.transform.position;
			foreach (var c in g.components) {
				var k = (Component)c.MemberwiseClone();
				k.started = false;
				copy.Add(k);
			}
			return copy as T;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform = new Transform();
		internal List<Component> components = new List<Component>();

		// A GameObject made in code is in the running scene.
		public GameObject (string name) {
			this.name = name;
			Scene.Objects.Add(this);
		}

		public T AddComponent<T> () where T : Component, new() { return (T)Add(new T()); }

		internal Component Add (Component c) {
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T> () { return components.OfType<T>().FirstOrDefault(); }

		public void SetActive (bool value) { activeSelf = value; }

		public static GameObject FindWithTag (string tag) { return Scene.Objects.Find(o => o.activeSelf && o.tag == tag); }

		public void SendMessage (string message, object value) {
			foreach (var c in components.ToList()) c.Send(message, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool started;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () { return gameObject.GetComponent<T>(); }

		internal void Send (string message, params object[] args) {
			GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
		}
	}

	public class MonoBehaviour : Component {
		// A disabled behaviour gets no Start, FixedUpdate or Update; messages such as OnTriggerEnter still reach it.
		public bool enabled = true;
		public void StartCoroutine (IEnumerator routine) { Scene.Run(this, routine); }
	}

	public class WaitForEndOfFrame {}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Time {
		public const float deltaTime = 0.02f;
		public static float time;
	}

	// The host's side, no engine API: the running scene and its frame loop, as the example drives it.
	public static class Scene {
		class Routine { public MonoBehaviour owner; public IEnumerator steps; public float wake; }

		// True while the frame is drawn, when the coroutines that wait for its end resume.
		internal static bool drawn;

		public static List<GameObject> Objects = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();

		public static void Clear () {
			Objects.Clear();
			routines.Clear();
		}

		internal static List<T> Live<T> () {
			return Objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().ToList();
		}

		// Runs a coroutine up to its first yield at once.
		internal static void Run (MonoBehaviour owner, IEnumerator steps) {
			var r = new Routine { owner = owner, steps = steps };
			if (Resume(r)) routines.Add(r);
		}

		static bool Resume (Routine r) {
			if (!r.steps.MoveNext()) return false;
			r.wake = Time.time + ((r.steps.Current as WaitForSeconds)?.seconds ?? 0);
			return true;
		}

		// One frame: Start once for each new component of an active object, then FixedUpdate, then
		// Update, then the coroutines whose wait is over, then, while the frame is drawn, those that
		// wait for its end; then the clock moves one fixed step on.
		public static void Frame () {
			var live = Live<MonoBehaviour>();
			foreach (var message in new[] { "Start", "FixedUpdate", "Update" })
				foreach (var b in live)
					if (b && b.enabled && b.gameObject.activeSelf && (message != "Start" || !b.started)) {
						b.started = true;
						b.Send(message);
					}
			foreach (var end in new[] { false, true }) {
				drawn = end;
				foreach (var r in routines.ToList())
					if ((r.steps.Current is WaitForEndOfFrame) == end && (!Objects.Contains(r.owner.gameObject) || Time.time >= r.wake && !Resume(r))) routines.Remove(r);
			}
			drawn = false;
			Time.time += Time.deltaTime;
		}
	}

	public class Transform {
		public Vector3 position;
		public void Translate (Vector3 translation) { position += translation; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString () { return $"({x:0.##}, {y:0.##}, {z:0.##})"; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public override string ToString () { return $"RGBA({r:0.###}, {g:0.###}, {b:0.###}, {a:0.###})"; }
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public float mass = 1;
		// A force held for one physics step: the velocity changes by force x step / mass.
		public void AddForce (float x, float y, float z) { velocity += new Vector3(x, y, z) * (Time.deltaTime / mass); }
	}

	// A box of this size around its transform's position.
	public class Collider : Component {
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Camera : Component {
		public Color backgroundColor;

		public static Camera main { get { return GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>(); } }

		// No projection: straight into the scene along z, one unit a pixel.
		public Ray ScreenPointToRay (Vector3 position) {
			return new Ray(new Vector3(position.x, position.y, transform.position.z), new Vector3(0, 0, 1));
		}
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit {
		public Collider collider;
		public float distance;
	}

	public static class Physics {
		// The nearest collider box that the ray meets, axis by axis.
		public static bool Raycast (Ray ray, out RaycastHit hit) {
			hit = new RaycastHit();
			foreach (var c in Scene.Live<Collider>()) {
				float near = 0, far = float.MaxValue;
				for (int i = 0; i < 3; i++) {
					float o = ray.origin[i], d = ray.direction[i], lo = c.transform.position[i] - c.size[i] / 2, hi = lo + c.size[i];
					if (d == 0) {
						if (o < lo || o > hi) far = -1;
					} else {
						near = Math.Max(near, Math.Min((lo - o) / d, (hi - o) / d));
						far = Math.Min(far, Math.Max((lo - o) / d, (hi - o) / d));
					}
				}
				if (near <= far && (hit.collider == null || near < hit.distance)) hit = new RaycastHit { collider = c, distance = near };
			}
			return hit.collider != null;
		}
	}

	public enum KeyCode { None, Space, Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public Vector3 position;
		public TouchPhase phase;
	}

	// What the example holds and touches for a frame.
	public static class Input {
		public static HashSet<KeyCode> held = new HashSet<KeyCode>();
		public static Touch[] touches = new Touch[0];
		public static bool GetKey (KeyCode key) { return held.Contains(key); }
	}

	public static class Random {
		static System.Random source = new System.Random();
		// 0 to 1, both ends in.
		public static float value { get { return source.Next(16777217) / 16777216f; } }
		public static int Range (int min, int max) { return source.Next(min, max); }
		public static float Range (float min, float max) { return min + (max - min) * value; }
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		static Dictionary<string, int> store = new Dictionary<string, int>();
		public static int GetInt (string key) { return store.GetValueOrDefault(key); }
		public static void SetInt (string key, int value) { store[key] = value; }
	}

	public static class Application {
		// The level last asked for, for the example to load; null while none is.
		public static int? levelAsked;
		public static string persistentDataPath = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "unity-persistent")).FullName;
		public static void LoadLevel (int index) { levelAsked = index; }
		// No browser here: the address is printed.
		public static void OpenURL (string url) { Console.WriteLine("open URL " + url); }
	}

	public class AudioClip : Object {}

	public class AudioSource : Component {
		// No sound here: the clip's name is printed.
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) { Console.WriteLine("play " + clip.name + " at " + position); }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
	}

	public static class Screen {
		public const int width = 480, height = 800;
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public enum TextureFormat { RGB24 }

	public class Texture2D : Object {
		int width, height;
		byte[] pixels;

		public Texture2D (int width, int height, TextureFormat format, bool mipChain) {
			this.width = width;
			this.height = height;
			pixels = new byte[width * height * 3];
		}

		// No renderer here: the screen is blank, and so is what is read of it. Outside the drawn frame,
		// as in Unity, the read is an error.
		public void ReadPixels (Rect source, int destX, int destY) {
			if (!Scene.drawn) Debug.Log("error: ReadPixels outside the drawn frame; what it reads is undefined");
		}

		// No graphics card to upload to.
		public void Apply () {}

		public byte[] EncodeToPNG () {
			var png = new MemoryStream();
			new ImageWriter().WritePng(pixels, width, height, ColorComponents.RedGreenBlue, png);
			return png.ToArray();
		}
	}

	// The Android player's Java bridge: each object keeps its class and the calls made on it.
	public class AndroidJavaObject {
		public string className;
		public List<string> calls = new List<string>();

		public AndroidJavaObject (string className) { this.className = className; }

		public void Call (string method, params object[] args) { Call<object>(method, args); }

		public T Call<T> (string method, params object[] args) {
			calls.Add(method + "(" + string.Join(", ", args) + ")");
			if (method == "startActivity") Console.WriteLine(className + " starts " + args[0]);
			return default(T);
		}

		// A static field or call that gives an object gives one named by where it came from.
		public T GetStatic<T> (string field) {
			string name = className + "." + field;
			return (T)(typeof(T) == typeof(string) ? name : (object)new AndroidJavaObject(name));
		}

		public T CallStatic<T> (string method, params object[] args) {
			return (T)(object)new AndroidJavaObject(className + "." + method + "(" + string.Join(", ", args) + ")");
		}

		public override string ToString () { return string.Join(" ", calls.Prepend(className)); }
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string className) : base(className) {}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}
}
