// Stand-in for the engine's services and its frame loop. The start builds a scene of GameObjects,
// then clicks objects by name and runs frames: Awake and Start of new behaviours, the click,
// Update of every active behaviour, coroutine steps, then time moves on by one fixed step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine {
	public static class Engine {
		internal static List<GameObject> scene = new List<GameObject>();
		static List<KeyValuePair<IEnumerator, float>> routines = new List<KeyValuePair<IEnumerator, float>>();
		internal static GameObject clicked;
		public static bool quit;

		public static bool Running { get { return routines.Count > 0; } }

		// Destroys the whole scene, so that a new one can be built.
		public static void Reset() {
			foreach (GameObject g in scene.ToList()) Object.Destroy(g);
			routines.Clear();
			clicked = null;
			quit = false;
		}
		internal static void Unlist(GameObject g) {
			scene.Remove(g);
			foreach (Transform t in g.transform.children) Unlist(t.gameObject);
		}

		// Sends OnMouseDown to the named active object; in the next frame the mouse button is up
		// over it. False when no such object is on screen.
		public static bool Click(string name) {
			GameObject go = GameObject.Find(name);
			if (go == null) return false;
			if (go.GetComponent<Collider>() != null)
				foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>()) b.Send("OnMouseDown");
			clicked = go;
			return true;
		}

		public static void Frame() {
			List<MonoBehaviour> live = scene.Where(g => g.activeInHierarchy)
				.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in live.Where(b => b.state == 0)) { b.state = 1; b.Send("Awake"); }
			foreach (MonoBehaviour b in live.Where(b => b.state == 1)) { b.state = 2; b.Send("Start"); }
			foreach (MonoBehaviour b in live)
				if (b != null && b.gameObject.activeInHierarchy) b.Send("Update");
			clicked = null;
			foreach (KeyValuePair<IEnumerator, float> r in routines.ToList()) {
				if (Time.time < r.Value) continue;
				routines.Remove(r);
				StartRoutine(r.Key);
			}
			Time.time += Time.deltaTime;
		}

		// Runs a coroutine up to its next yield and keeps it while it has more steps.
		internal static void StartRoutine(IEnumerator routine) {
			if (!routine.MoveNext()) return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			routines.Add(new KeyValuePair<IEnumerator, float>(routine, wait == null ? 0 : Time.time + wait.seconds));
		}
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time {
		public static float time;
		public static float deltaTime = 0.02f;
	}
	public static class Screen {
		public static int width = 800;
		public static int height = 600;
	}
	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}
	public static class Application {
		public static void Quit() { Engine.quit = true; }
	}

	public static class Input {
		public static Vector3 mousePosition;
		public static bool GetMouseButtonUp(int button) { return button == 0 && Engine.clicked != null; }
	}
	public static class Physics {
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) {
			hit = new RaycastHit();
			if (Engine.clicked != null) hit.collider = Engine.clicked.GetComponent<Collider>();
			return hit.collider != null;
		}
	}

	public static class Resources {
		static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		// Keeps a prefab under a path, out of the scene.
		public static void Add(string path, GameObject prefab) {
			Engine.Unlist(prefab);
			prefabs[path] = prefab;
		}
		public static Object Load(string path) { return prefabs[path]; }
	}

	// Kept as JSON in a file of the working folder, so that saves outlast the run.
	public static class PlayerPrefs {
		public static string file = "PlayerPrefs.json";

		static Dictionary<string, string> Read() {
			return File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
		}
		public static void SetString(string key, string value) {
			Dictionary<string, string> prefs = Read();
			prefs[key] = value;
			File.WriteAllText(file, JsonSerializer.Serialize(prefs));
		}
		public static string GetString(string key, string defaultValue) {
			string value;
			return Read().TryGetValue(key, out value) ? value : defaultValue;
		}
		public static bool HasKey(string key) { return Read().ContainsKey(key); }
	}
}
