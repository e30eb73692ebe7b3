// Stand-in for the Unity engine (not Unity itself): the members the game's scripts call, and a small
// player loop (UnityPlayer) through which example/ and the tests build scenes, run frames and feed input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }
		/// <summary>
		/// Only null counts as false in this stub, whereas in Unity a destroyed object also tests
		/// false.
		/// </summary>
		public static implicit operator bool(Object o) { return (object)o != null; }
		/// <summary>
		/// Returns a new empty GameObject named with "(Clone)". Unity copies the original's
		/// components and children.
		/// </summary>
		public static Object Instantiate(Object original) { return new GameObject(original.name + "(Clone)"); }
		/// <summary>
		/// Accepts only a GameObject, and a Component fails the cast. Unity accepts a component and
		/// keeps its GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }
	}

	public class GameObject : Object {
		internal bool kept;
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public GameObject(string name, bool live = true) {
			this.name = name;
			transform = AddComponent<Transform>();
			if (live) UnityPlayer.objects.Add(this);
		}
		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			// While a scene is built, Awake waits until the whole scene stands, as in Unity's scene loading.
			if (UnityPlayer.building != null) UnityPlayer.building.Add(c); else c.Send("Awake");
			return c;
		}
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public static GameObject Find(string name) { return UnityPlayer.objects.Find(g => g.name == name); }
		internal void Send(string message) { foreach (Component c in components.ToArray()) c.Send(message); }
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		internal void Send(string message) {
			GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(this, null);
		}
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour {
		internal bool started;
		List<(string method, float next, float rate)> invokes = new List<(string, float, float)>();
		public static void print(object message) { Debug.Log(message); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			invokes.Add((methodName, Time.time + time, repeatRate));
		}
		internal void RunInvokes() {
			for (int i = 0; i < invokes.Count; i++) {
				while (invokes[i].next <= Time.time) {
					var v = invokes[i];
					invokes[i] = (v.method, v.next + v.rate, v.rate);
					Send(v.method);
				}
			}
		}
	}

	public class Transform : Component {
		public Vector3 eulerAngles;
		public void Rotate(Vector3 eulers) {
			// Angles add up without wrapping, so three turns of −3 read −9. Unity's eulerAngles
			// read back within 0 to 360.
			eulerAngles = new Vector3(eulerAngles.x + eulers.x, eulerAngles.y + eulers.y, eulerAngles.z + eulers.z);
		}
	}

	public class GUIText : Component { public string text; }
	public class TextMesh : Component { public string text; }
	public class GUITexture : Component {
		public Texture2D texture;
		public Rect pixelInset;
	}
	public class Renderer : Component { public Material material = new Material(); }
	/// <summary>
	/// color is a field here, so its alpha can be set in place. Unity's Material.color is a
	/// property that returns a copy.
	/// </summary>
	public class Material { public Color color = new Color(1, 1, 1, 1); }
	public class Texture2D : Object { }
	public class TextAsset : Object { public string text; }
	public class AndroidJavaObject { }

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 back { get { return new Vector3(0, 0, -1); } }
		public static Vector3 operator *(Vector3 v, float d) { return new Vector3(v.x * d, v.y * d, v.z * d); }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public override string ToString() { return "(" + x + ", " + y + ", " + width + ", " + height + ")"; }
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 800 by 480 in this stub, whereas Unity reports the real screen size.
		/// </summary>
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	public enum KeyCode { Escape }

	public static class Input {
		public static bool GetKeyDown(KeyCode key) { return UnityPlayer.keyDown == key; }
	}

	public static class Time {
		public static float time { get { return UnityPlayer.time; } }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine(message); }
	}

	public static class Application {
		public static void LoadLevel(string name) {
			Debug.Log("LoadLevel " + name);
			UnityPlayer.pending = name;
		}
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Prefs are kept as key=value lines in a file in the working directory and rewritten on
		/// every set. Unity uses platform storage instead.
		/// </summary>
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs;
		static Dictionary<string, string> Prefs {
			get {
				if (prefs == null) {
					prefs = new Dictionary<string, string>();
					if (File.Exists(file)) {
						foreach (string line in File.ReadAllLines(file)) {
							int eq = line.IndexOf('=');
							prefs[line.Substring(0, eq)] = line.Substring(eq + 1);
						}
					}
				}
				return prefs;
			}
		}
		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static string GetString(string key) { string value; return Prefs.TryGetValue(key, out value) ? value : ""; }
		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
		public static void SetString(string key, string value) {
			Prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}
		internal static void Clear() {
			prefs = new Dictionary<string, string>();
			File.Delete(file);
		}
	}

	public static class Resources {
		public static Object Load(string path) {
			string dir = Path.Combine(Path.GetDirectoryName(typeof(Resources).Assembly.Location), "Resources");
			string file = Directory.GetFiles(dir, path + ".*").FirstOrDefault();
			switch (Path.GetExtension(file)) {
				case ".png": return new Texture2D { name = path };
				case ".xml": case ".txt": return new TextAsset { name = path, text = File.ReadAllText(file) };
				case ".prefab": return new GameObject(path, false);
				default: return null;
			}
		}
	}

	/// <summary>
	/// Not Unity's API: plays the engine's part for example/ and the tests. Frames run at a fixed
	/// step; each frame calls Start (once) and Update on every script, then its InvokeRepeating
	/// calls, then a pending Application.LoadLevel.
	/// </summary>
	public static class UnityPlayer {
		public const float Step = 1f / 32;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> building;
		internal static float time;
		internal static string pending;
		internal static KeyCode? keyDown, keyNext;
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();

		public static void Register(string scene, Action build) { scenes[scene] = build; }
		public static void Load(string scene) {
			Application.LoadLevel(scene);
			EndFrame();
		}
		public static void Play(float seconds) {
			for (int i = (int)Math.Round(seconds / Step); i > 0; i--) {
				time += Step;
				keyDown = keyNext;
				keyNext = null;
				MonoBehaviour[] all = objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray();
				foreach (MonoBehaviour b in all.Where(b => !b.started)) {
					b.started = true;
					b.Send("Start");
				}
				foreach (MonoBehaviour b in all) b.Send("Update");
				foreach (MonoBehaviour b in all) b.RunInvokes();
				EndFrame();
			}
		}
		public static void Press(KeyCode key) { keyNext = key; }
		public static void Tap(string name) { GameObject.Find(name).Send("OnMouseDown"); }
		public static GameObject[] Live { get { return objects.ToArray(); } }
		public static void Quit() { foreach (GameObject g in Live) g.Send("OnDisable"); }
		public static void Reset() {
			objects.Clear();
			time = 0;
			pending = null;
			keyDown = keyNext = null;
			PlayerPrefs.Clear();
		}

		static void EndFrame() {
			if (pending == null) return;
			foreach (GameObject g in Live.Where(g => !g.kept)) {
				objects.Remove(g);
				g.Send("OnDisable");
			}
			building = new List<Component>();
			scenes[pending]();
			pending = null;
			List<Component> built = building;
			building = null;
			foreach (Component c in built) c.Send("Awake");
		}
	}
}
