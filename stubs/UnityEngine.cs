// Stand-in for the Unity engine: a plain replacement with only the members that the game's scripts call.
// StandIn is the host's side of it (the scene, the player loop, clicks and keys) and is not Unity's API.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class StandIn {
		public static List<GameObject> scene = new List<GameObject> ();
		public static Dictionary<string, int> prefs = new Dictionary<string, int> ();
		public static Action<string> buildScene;
		internal static List<Object> destroyed = new List<Object> ();
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		internal static string level;
		internal static System.Random random = new System.Random ();

		public static void Reset () {
			scene.Clear ();
			prefs.Clear ();
			destroyed.Clear ();
			keys.Clear ();
			level = null;
			Time.timeScale = 1;
			Time.unscaledTime = 0;
			AudioListener.volume = 1;
			Application.companyName = "DefaultCompany";
			Application.productName = "Rockets";
			Application.bundleIdentifier = "com.DefaultCompany.Rockets";
			Screen.SetResolution (1920, 1080, true);
			Heyzap.HZIncentivizedAd.noFill = false;
			Heyzap.HZIncentivizedAd.closedEarly = false;
			Heyzap.HZIncentivizedAd.available = false;
		}

		// Unloads the current scene's objects and has the host build the named one.
		public static void Load (string name) {
			scene.Clear ();
			Application.loadedLevelName = name;
			buildScene (name);
		}

		public static void Press (KeyCode key) {
			keys.Add (key);
		}

		// A click reaches onClick only while the button is interactable and its object active.
		public static void Click (UI.Button button) {
			if (button.interactable && button.gameObject.activeSelf)
				button.onClick.Invoke ();
		}

		// Plays one frame: Start where it is due, Update, then the frame's Destroy calls and a pending LoadLevel.
		public static void PlayFrame (float seconds) {
			Time.unscaledDeltaTime = seconds;
			Time.unscaledTime += seconds;
			Time.deltaTime = seconds * Time.timeScale;
			foreach (Behaviour b in Behaviours ())
				if (b.Live && !b.started) {
					b.started = true;
					b.Message ("Start");
				}
			foreach (Behaviour b in Behaviours ())
				if (b.Live)
					b.Message ("Update");
			foreach (Object o in destroyed)
				if (o is Component c)
					c.gameObject.components.Remove (c);
				else
					scene.Remove ((GameObject) o);
			destroyed.Clear ();
			keys.Clear ();
			if (level != null) {
				string name = level;
				level = null;
				Load (name);
			}
		}

		static List<Behaviour> Behaviours () {
			return scene.SelectMany (o => o.components.OfType<Behaviour> ()).ToList ();
		}
	}

	public class Object {
		public string name;

		public static void Destroy (Object obj) {
			StandIn.destroyed.Add (obj);
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component> ();
		bool active = true;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			StandIn.scene.Add (this);
		}

		public bool activeSelf { get { return active; } }

		public T AddComponent<T> () where T : Component, new () {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			if (active && c is Behaviour b)
				b.Wake ();
			return c;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		// Awake when the object first becomes active, OnDisable when it is deactivated.
		public void SetActive (bool value) {
			if (value == active)
				return;
			active = value;
			foreach (Behaviour b in components.OfType<Behaviour> ().ToList ())
				if (value)
					b.Wake ();
				else if (b.enabled)
					b.Message ("OnDisable");
		}

		public bool CompareTag (string tag) {
			return this.tag == tag;
		}

		public void SendMessage (string methodName, object value) {
			foreach (Behaviour b in components.OfType<Behaviour> ().ToList ())
				b.Message (methodName, value);
		}

		public static GameObject Find (string name) {
			return StandIn.scene.FirstOrDefault (o => o.active && o.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return StandIn.scene.FirstOrDefault (o => o.active && o.tag == tag);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		public bool CompareTag (string tag) {
			return gameObject.CompareTag (tag);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
		internal bool awake, started;

		internal bool Live { get { return enabled && gameObject.activeSelf; } }

		internal void Wake () {
			if (!awake) {
				awake = true;
				Message ("Awake");
			}
		}

		// The engine finds its messages by name, public or private.
		internal void Message (string name, params object[] args) {
			MethodInfo m = GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke (this, args);
		}
	}

	public class MonoBehaviour : Behaviour {
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Quaternion rotation = new Quaternion (0, 0, 0, 1);
		public Transform parent;

		public void Rotate (Vector3 axis, float angle) {
			rotation = rotation * Quaternion.AngleAxis (angle, axis);
		}

		public void LookAt (Transform target) {
			LookAt (target.position);
		}

		// Turns forward (z) toward the point: a turn around up, then a tilt around x.
		public void LookAt (Vector3 point) {
			Vector3 f = point + -position;
			double yaw = Math.Atan2 (f.x, f.z), pitch = -Math.Atan2 (f.y, Math.Sqrt (f.x * f.x + f.z * f.z));
			rotation = Quaternion.AngleAxis ((float) (yaw * 180 / Math.PI), Vector3.up)
				* Quaternion.AngleAxis ((float) (pitch * 180 / Math.PI), new Vector3 (1, 0, 0));
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a) {
			return new Vector3 (-a.x, -a.y, -a.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public override string ToString () {
			return string.Format ("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion AngleAxis (float angle, Vector3 axis) {
			double r = angle * Math.PI / 360;
			float s = (float) (Math.Sin (r) / Math.Sqrt (axis.x * axis.x + axis.y * axis.y + axis.z * axis.z));
			return new Quaternion (axis.x * s, axis.y * s, axis.z * s, (float) Math.Cos (r));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		// v + w t + u x t, with u the vector part and t = 2 u x v.
		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Vector3 u = new Vector3 (q.x, q.y, q.z), t = Cross (u, v) * 2;
			return v + t * q.w + Cross (u, t);
		}

		static Vector3 Cross (Vector3 a, Vector3 b) {
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float unscaledTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Random {
		public static float Range (float min, float max) {
			return min + (float) StandIn.random.NextDouble () * (max - min);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public static class PlayerPrefs {
		public static int GetInt (string key, int defaultValue = 0) {
			return StandIn.prefs.TryGetValue (key, out int value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			StandIn.prefs[key] = value;
		}
	}

	public static class Application {
		// The host sets these, as Unity's player settings do.
		public static string companyName, productName, bundleIdentifier;
		public static string loadedLevelName { get; internal set; }

		// There is no browser: the address is printed.
		public static void OpenURL (string url) {
			Console.WriteLine ("OpenURL " + url);
		}

		// Takes effect at the end of the frame.
		public static void LoadLevel (string name) {
			Console.WriteLine ("LoadLevel " + name);
			StandIn.level = name;
		}
	}

	public static class Screen {
		public static int width { get; private set; }
		public static int height { get; private set; }

		public static void SetResolution (int width, int height, bool fullscreen) {
			Screen.width = width;
			Screen.height = height;
		}
	}

	public enum KeyCode { U = 117 }

	public static class Input {
		// True in the frame in which the host pressed the key.
		public static bool GetKeyDown (KeyCode key) {
			return StandIn.keys.Contains (key);
		}
	}

	public class Camera : Behaviour {
		public float[] layerCullDistances = new float[32];

		// The active camera tagged "MainCamera".
		public static Camera main {
			get { return StandIn.scene.Where (o => o.activeSelf && o.tag == "MainCamera").Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c != null); }
		}
	}

	public class Mesh : Object {
		public Vector3[] vertices = new Vector3[0];

		// There is no renderer, so there are no normals to recalculate.
		public void RecalculateNormals () {
		}
	}

	public class MeshFilter : Component {
		public Mesh sharedMesh;
		Mesh own;

		// The first read gives the object its own copy of sharedMesh.
		public Mesh mesh {
			get {
				if (own == null)
					own = new Mesh { vertices = (Vector3[]) sharedMesh.vertices.Clone () };
				return own;
			}
		}
	}

	public class AudioSource : Behaviour {
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class Collider : Component {
	}

	public class Collision {
		public GameObject gameObject;
	}

	public class TooltipAttribute : Attribute {
		public TooltipAttribute (string tooltip) {
		}
	}

	public class HideInInspector : Attribute {
	}

	// There is no Android here: the call is printed.
	public class AndroidJavaClass {
		string className;

		public AndroidJavaClass (string className) {
			this.className = className;
		}

		public void CallStatic (string methodName, params object[] args) {
			Console.WriteLine ("AndroidJavaClass " + className + "." + methodName + "(" + string.Join (", ", args) + ")");
		}
	}
}
