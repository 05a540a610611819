// Stand-in for the Unity engine (UnityEngine): only the members that src/ and host/ call, doing their
// work plainly for the host. No rendering, no sound and no real physics: a device's output is a line on
// standard output, Debug.Log goes to standard error.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public enum KeyCode { A, D, S, W }

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator + (Vector2 a, Vector2 b) => new Vector2 (a.x + b.x, a.y + b.y);
		public static Vector2 operator * (Vector2 a, float d) => new Vector2 (a.x * d, a.y * d);
		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public static Vector3 operator - (Vector3 a) => a * -1;
	}

	public struct Quaternion { }

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red => new Color (1, 0, 0, 1);
		public static Color green => new Color (0, 1, 0, 1);
		public static Color yellow => new Color (1, 1, 0, 1);
		public override string ToString () => $"RGBA({r}, {g}, {b}, {a})";
	}

	public static class Time {
		/// <summary>
		/// A fixed, writable field here. In Unity, deltaTime is read-only and gives each frame's
		/// length.
		/// </summary>
		public static float deltaTime = 0.02f;
		public static float time;
	}

	public static class Debug {
		public static void Log (object message) => Console.Error.WriteLine (message);
	}

	/// <summary>Keeps ints for the run; a missing key reads 0.</summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key) => ints.TryGetValue (key, out int value) ? value : 0;
		public static void SetInt (string key, int value) => ints [key] = value;
		public static void DeleteAll () => ints.Clear ();
	}

	/// <summary>A load takes effect when the host ends the frame.</summary>
	public static class Application {
		public static string[] scenesInBuild = { };
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel => Array.IndexOf (scenesInBuild, loadedLevelName);
		internal static string levelToLoad;
		public static void LoadLevel (string name) => levelToLoad = name;
		public static void LoadLevel (int index) => levelToLoad = scenesInBuild [index];
		public static void OpenURL (string url) => Console.WriteLine ("open " + url);
	}

	public class GameObject {
		/// <summary>The loaded scene's objects.</summary>
		internal static readonly List<GameObject> scene = new List<GameObject> ();
		readonly List<Component> components = new List<Component> ();
		public string name;
		public string tag = "Untagged";
		public readonly Transform transform = new Transform ();
		public bool activeSelf { get; private set; } = true;
		internal bool live => activeSelf && scene.Contains (this);

		public GameObject (string name) { this.name = name; scene.Add (this); }
		public void SetActive (bool value) => activeSelf = value;
		public T AddComponent<T> () where T : Component, new () {
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}
		public T GetComponent<T> () => GetComponents<T> ().FirstOrDefault ();
		public T[] GetComponents<T> () => components.OfType<T> ().ToArray ();
		public static GameObject FindWithTag (string tag) => scene.FirstOrDefault (o => o.live && o.tag == tag);
	}

	public class Transform {
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Vector3 eulerAngles;
		float turn => eulerAngles.z * MathF.PI / 180;
		public Vector3 up => new Vector3 (-MathF.Sin (turn), MathF.Cos (turn), 0);
		public Vector3 right => new Vector3 (MathF.Cos (turn), MathF.Sin (turn), 0);
		/// <summary>
		/// Adds to the angles without wrapping, so -20 stays -20. Unity reads eulerAngles back in
		/// the 0 to 360 range.
		/// </summary>
		public void Rotate (float x, float y, float z) => eulerAngles = new Vector3 (eulerAngles.x + x, eulerAngles.y + y, eulerAngles.z + z);
	}

	public class Component {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal static readonly List<(float due, MonoBehaviour target, string method)> invokes = new List<(float, MonoBehaviour, string)> ();

		public void Invoke (string methodName, float time) => invokes.Add ((Time.time + time, this, methodName));

		/// <summary>The host runs the calls that are due, and drops those of destroyed objects.</summary>
		internal static void RunDueInvokes () {
			foreach (var call in invokes.Where (i => i.due <= Time.time).OrderBy (i => i.due).ToList ()) {
				invokes.Remove (call);
				if (GameObject.scene.Contains (call.target.gameObject))
					call.target.Call (call.method);
			}
		}

		/// <summary>Calls a message such as Start or OnCollisionEnter2D, public or not, where the script has it.</summary>
		internal void Call (string method, params object[] args) {
			MethodInfo found = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			found?.Invoke (this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		/// <summary>
		/// Copies only the name, tag and placement, with no components, where Unity clones every
		/// component.
		/// </summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			GameObject copy = new GameObject (original.name + "(Clone)") { tag = original.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// Removes the object at once. Unity delays destruction until after the current Update
		/// loop.
		/// </summary>
		public static void Destroy (GameObject obj) => GameObject.scene.Remove (obj);
	}

	/// <summary>Mass 1 and no gravity: a force changes the velocity by force x deltaTime.</summary>
	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public void AddForce (Vector2 force) => velocity += force * Time.deltaTime;
	}

	public class Collision2D {
		public GameObject gameObject { get; }
		public Transform transform => gameObject.transform;
		internal Collision2D (GameObject other) { gameObject = other; }
	}

	public class AudioClip {
		public string name;
	}

	public class AudioSource : Behaviour {
		public float volume = 1;
		public void PlayOneShot (AudioClip clip) => Console.WriteLine ("play " + clip.name);
	}

	public class Animator : Behaviour {
		internal readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		public void SetBool (string name, bool value) => bools [name] = value;
	}
}

namespace UnityEngine.UI {
	/// <summary>Keeps its value between minValue and maxValue.</summary>
	public class Slider : Component {
		public float minValue, maxValue = 1;
		float current;
		public float value {
			get => current;
			set => current = Math.Clamp (value, minValue, maxValue);
		}
	}

	public class Image : Component {
		public Color color = new Color (1, 1, 1, 1);
	}

	public class Text : Component {
		public string text = "";
	}
}
