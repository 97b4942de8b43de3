// A plain stand-in for the Unity engine and its ad service, rendering nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public class Object {
		public string name;

		public override string ToString() { return name; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject o = (GameObject)original, g = new GameObject(o.name + "(Clone)");
			g.transform.position = position;
			g.transform.rotation = rotation;
			foreach (Component c in o.components) g.Add((Component)c.MemberwiseClone());
			return g;
		}

		public static void Destroy(Object obj, float t = 0) {
			// Only GameObjects leave the scene list, so a destroyed component stays attached,
			// unlike Unity, which removes it.
			Time.timers.Add((Time.time + t, obj, () => GameObject.scene.Remove(obj as GameObject)));
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> scene = new();
		internal List<Component> components = new();
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			scene.Add(this);
		}

		public void SetActive(bool value) {
			if (value == activeSelf) return;
			activeSelf = value;
			foreach (Component c in components.ToArray()) c.Call(value ? "OnEnable" : "OnDisable");
		}

		public T AddComponent<T>() where T : Component, new() { return (T)Add(new T()); }

		internal Component Add(Component c) {
			c.gameObject = this;
			components.Add(c);
			// Awake and OnEnable run only if the object is active now, and a later SetActive(true)
			// never calls Awake, while Unity runs Awake on first activation.
			if (activeSelf) {
				c.Call("Awake");
				c.Call("OnEnable");
			}
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public static GameObject Find(string name) { return scene.FirstOrDefault(g => g.activeSelf && g.name == name); }

		public void SendMessage(string methodName, object value = null) {
			if (components.ToArray().Count(c => c.Call(methodName, value)) == 0) Debug.Log("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool started;

		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		internal bool Call(string method, object value = null) {
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			m?.Invoke(this, m.GetParameters().Length > 0 ? new[] { value } : null);
			return m != null;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke(string methodName, float time) {
			Time.timers.Add((Time.time + time, this, () => Call(methodName)));
		}

		public void StartCoroutine(IEnumerator routine) {
			if (routine.MoveNext()) Time.timers.Add((Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), routine, () => StartCoroutine(routine)));
		}

		public void CancelInvoke() { Time.timers.RemoveAll(t => t.key == this); }
	}

	public class Transform : Component {
		public Vector3 position, forward = new Vector3(0, 0, 1);
		public Quaternion rotation;
	}

	public struct Quaternion { }

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			t = Math.Clamp(t, 0, 1);
			return a * (1 - t) + b * t;
		}

		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public class Rigidbody : Component {
		/// <summary>
		/// No gravity acts here, unlike Unity, where a Rigidbody uses gravity by default.
		/// </summary>
		Vector3 velocity;

		public void AddForce(Vector3 force) { velocity = velocity + force * 0.02f; }
		void Update() { transform.position = transform.position + velocity * Time.deltaTime; }
	}

	public class AudioSource : Component {
		public void PlayOneShot(AudioClip clip) { Debug.Log("PlayOneShot " + clip); }
	}

	public class AudioClip : Object { }
	public class Sprite : Object { }
	public class Collision { }

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public enum KeyCode { Escape, Return }

	public static class Time {
		public static double time;
		public static float deltaTime, timeScale = 1;
		internal static List<(double at, object key, Action act)> timers = new();

		// Each frame runs the scripts of the active objects, then the timers that are due.
		public static void Play(float seconds) {
			for (int n = (int)Math.Round(seconds / 0.02f); n > 0; n--) {
				deltaTime = 0.02f * timeScale;
				List<GameObject> scene = GameObject.scene;
				foreach (GameObject g in scene.ToArray())
					foreach (Component c in g.components.ToArray())
						if (scene == GameObject.scene && g.activeSelf && !(c is Behaviour b && !b.enabled)) {
							if (!c.started) c.Call("Start");
							c.started = true;
							c.Call("Update");
						}
				time += deltaTime;
				foreach (var t in timers.Where(t => t.at <= time + deltaTime / 2).OrderBy(t => t.at).ToList())
					if (timers.Remove(t)) t.act();
				Input.down = null;
			}
		}
	}

	public static class Input {
		internal static KeyCode? down;

		public static bool GetKeyDown(KeyCode key) { return down == key; }
	}

	public static class Screen {
		public static int width = 800, height = 480;
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class PlayerPrefs {
		const string path = "PlayerPrefs.txt";

		static Dictionary<string, int> Read() {
			return File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new();
		}

		public static int GetInt(string key) { return Read().GetValueOrDefault(key); }

		public static void SetInt(string key, int value) {
			Dictionary<string, int> prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll() { File.Delete(path); }
	}

	public static class Application {
		internal static bool quit;

		public static int loadedLevel { get; internal set; } = -1;
		public static void LoadLevel(int index) { SceneManager.LoadScene(index); }
		public static void LoadLevel(string name) { SceneManager.LoadScene(name); }

		public static void Quit() {
			Debug.Log("Quit");
			quit = true;
		}

		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

		public static void CaptureScreenshot(string filename, int superSize) {
			// Writes an empty file, unlike Unity, which saves a PNG image of the screen.
			File.WriteAllBytes(filename, new byte[0]);
			Debug.Log("CaptureScreenshot " + filename + " " + Screen.width * superSize + "x" + Screen.height * superSize);
		}
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static List<(string name, Action build)> scenes = new();

		public static void LoadScene(int sceneBuildIndex) { Load(sceneBuildIndex, sceneBuildIndex); }
		public static void LoadScene(string sceneName) { Load(scenes.FindIndex(s => s.name == sceneName), sceneName); }

		static void Load(int index, object scene) {
			if (index < 0 || index >= scenes.Count) {
				Debug.Log("Error: no scene " + scene);
				return;
			}
			Application.loadedLevel = index;
			// The new scene is built at once, unlike Unity, where LoadScene completes in the next
			// frame, and the old objects get no OnDisable or OnDestroy.
			GameObject.scene = new();
			Time.timers.Clear();
			Debug.Log("LoadScene " + scenes[index].name);
			scenes[index].build();
		}
	}
}

namespace UnityEngine.UI {
	public class Image : Component {
		public Sprite sprite;
	}

	public class Button : Behaviour { }

	public class Text : Component {
		public string text;
	}
}

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		static bool initialized;

		public static void Initialize(string gameId) { initialized = true; }
		public static bool IsReady() { return initialized; }
		/// <summary>
		/// Show only logs, unlike the real service, which plays an ad.
		/// </summary>
		public static void Show() { Debug.Log("Ad shown"); }
	}
}
