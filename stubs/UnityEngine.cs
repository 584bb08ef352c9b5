// Stand-in for the Unity engine, not the engine: only the members that src/ and example/ call,
// and Player, the small player loop (scenes, frames, clicks) that the example host drives in Unity's place.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public static Quaternion Euler (float x, float y, float z)
		{
			double d = Math.PI / 360, cx = Math.Cos (x * d), sx = Math.Sin (x * d), cy = Math.Cos (y * d), sy = Math.Sin (y * d), cz = Math.Cos (z * d), sz = Math.Sin (z * d);
			return new Quaternion { x = (float)(sx * cy * cz + cx * sy * sz), y = (float)(cx * sy * cz - sx * cy * sz), z = (float)(cx * cy * sz - sx * sy * cz), w = (float)(cx * cy * cz + sx * sy * sz) };
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector3 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString ()
		{
			return "(x:" + x + ", y:" + y + ", width:" + width + ", height:" + height + ")";
		}
	}

	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object obj)
		{
			return (object)obj != null && !obj.destroyed;
		}

		/// <summary>
		/// Destruction is immediate in this stub: the object leaves Player.objects and fails the
		/// bool test at once, so Find stops returning it in the same frame, while Unity delays
		/// destruction until after the current Update loop.
		/// </summary>
		public static void Destroy (Object obj)
		{
			obj.destroyed = true;
			var gameObject = obj as GameObject;
			if (gameObject != null) {
				Player.objects.Remove (gameObject);
				gameObject.components.ForEach (c => c.destroyed = true);
			}
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			activeInHierarchy = true;
			transform = AddComponent<Transform> ();
			Player.objects.Add (this);
		}

		public bool activeInHierarchy { get; private set; }

		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem> (); } }

		public void SetActive (bool value)
		{
			activeInHierarchy = value;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault (c => c);
		}

		public Component AddComponent (Type type)
		{
			var component = (Component)Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof (T));
		}

		/// <summary>
		/// When no script defines the method this stub does nothing, while Unity's SendMessage by
		/// default logs an error for a message that has no receiver.
		/// </summary>
		public void SendMessage (string methodName, object value = null)
		{
			foreach (var script in components.OfType<MonoBehaviour> ().ToList ())
				script.Call (methodName, value);
		}

		public static GameObject Find (string name)
		{
			return Player.objects.FirstOrDefault (o => o.activeInHierarchy && o.name == name);
		}

		/// <summary>
		/// An undefined tag gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag (string tag)
		{
			return Player.objects.FirstOrDefault (o => o.activeInHierarchy && o.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.Euler (0, 0, 0);

		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke (string methodName, float time)
		{
			Player.invokes.Add (Tuple.Create (this, methodName, Time.time + time));
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}

		internal void Call (string methodName, object value = null)
		{
			var method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke (this, method.GetParameters ().Length == 0 ? null : new[] { value });
		}
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;

		public Rect GetScreenRect ()
		{
			return new Rect (transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;

		public void Play ()
		{
			isPlaying = true;
		}
	}

	public class Texture : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position)
		{
			Console.WriteLine ("[sound] " + clip.name);
		}
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	/// <summary>
	/// Always 1280 by 800 in this stub, while Unity reports the actual screen or window size.
	/// </summary>
	public static class Screen
	{
		public static int width { get { return 1280; } }

		public static int height { get { return 800; } }
	}

	public static class Time
	{
		public static float timeScale = 1, deltaTime, time;
	}

	public static class Input
	{
		internal static bool down;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButtonDown (int button)
		{
			return down && button == 0;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class Resources
	{
		/// <summary>
		/// Finds only .wav files in a Resources folder beside the running program and returns an
		/// AudioClip named by the path, or null, while Unity loads assets of any type from the
		/// project's Resources folders.
		/// </summary>
		public static Object Load (string path)
		{
			return File.Exists (Path.Combine (AppContext.BaseDirectory, "Resources", path + ".wav")) ? new AudioClip { name = path } : null;
		}
	}

	public static class PlayerPrefs
	{
		internal static SortedDictionary<string, object> prefs = new SortedDictionary<string, object> ();

		public static int GetInt (string key)
		{
			object value;
			return prefs.TryGetValue (key, out value) && value is int ? (int)value : 0;
		}

		public static void SetInt (string key, int value)
		{
			prefs [key] = value;
		}

		public static void SetString (string key, string value)
		{
			prefs [key] = value;
		}

		public static void DeleteAll ()
		{
			prefs.Clear ();
		}
	}

	public static class Application
	{
		internal static string next;

		public static string loadedLevelName { get; private set; }

		public static int loadedLevel { get { return Player.scenes.FindIndex (s => s.Item1 == loadedLevelName); } }

		public static void LoadLevel (string name)
		{
			next = name;
		}

		public static void LoadLevel (int index)
		{
			next = Player.scenes [index].Item1;
		}

		internal static void Load ()
		{
			var scene = Player.scenes.Find (s => s.Item1 == next);
			next = null;
			if (scene == null) {
				Debug.Log ("That level is not in the build");
				return;
			}
			Player.objects.ToList ().ForEach (Object.Destroy);
			Player.invokes.Clear ();
			loadedLevelName = scene.Item1;
			scene.Item2 ();
		}
	}

	// Unity's own player loop, as far as the scripts rely on it: scenes in build order, frames, clicks.
	public static class Player
	{
		public static List<Tuple<string, Action>> scenes = new List<Tuple<string, Action>> ();
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>> ();

		public static void Click (Vector3 point)
		{
			Input.down = true;
			Input.mousePosition = point;
		}

		// Runs one frame of that many seconds; true when it loaded a scene.
		public static bool Frame (float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			EachScript (s => {
				if (!s.started) {
					s.started = true;
					s.Call ("Start");
				}
			});
			EachScript (s => {
				if (s.started)
					s.Call ("Update");
			});
			if (Time.timeScale > 0) {
				foreach (var call in invokes.Where (i => i.Item3 <= Time.time).ToList ()) {
					invokes.Remove (call);
					if (call.Item1)
						call.Item1.Call (call.Item2);
				}
			}
			Input.down = false;
			if (Application.next == null)
				return false;
			Application.Load ();
			return true;
		}

		static void EachScript (Action<MonoBehaviour> action)
		{
			foreach (var script in objects.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ())
				if (script && script.enabled && script.gameObject.activeInHierarchy)
					action (script);
		}
	}
}
