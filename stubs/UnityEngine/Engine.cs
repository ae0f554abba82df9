// Stand-in for the Unity player loop and its services: frames, scene loads, time, screen, input,
// PlayerPrefs, Resources and ray casts.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Engine {
		internal class Invocation { public MonoBehaviour behaviour; public string method; public float time, repeatRate; }

		public static readonly List<(string name, Action build)> Scenes = new List<(string name, Action build)>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<(Object obj, float time)> destroys = new List<(Object obj, float time)>();
		internal static int levelToLoad = -1;
		internal static Touch? touch;
		static Touch? nextTouch;

		static IEnumerable<MonoBehaviour> Live() {
			return objects.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>().ToList())
				.Where(b => !b.destroyed && b.gameObject.activeInHierarchy);
		}

		// One frame of 1/60 s, in Unity's order.
		public static void Frame() {
			if (levelToLoad >= 0) {
				foreach (GameObject g in objects.ToList()) if (!g.kept) g.Kill();
				Application.loadedLevel = levelToLoad;
				levelToLoad = -1;
				Scenes[Application.loadedLevel].build();
			}
			touch = nextTouch;
			nextTouch = null;
			// deltaTime is fixed at timeScale/60 per frame, unlike Unity, which measures each
			// frame's real duration.
			Time.deltaTime = Time.timeScale / 60;
			Time.time += Time.deltaTime;
			// Awake runs at the next frame, not when the component is added as in Unity, so fields
			// set by a scene build are already in place.
			foreach (MonoBehaviour b in Live()) if (!b.awoken) { b.awoken = true; b.Call("Awake"); }
			foreach (MonoBehaviour b in Live()) if (!b.started) { b.started = true; b.Call("Start"); }
			foreach (MonoBehaviour b in Live()) if (b.started) b.Call("Update");
			foreach (Invocation i in invokes.ToList()) {
				if (i.behaviour.destroyed) invokes.Remove(i);
				else if (Time.time >= i.time && i.behaviour.gameObject.activeInHierarchy && invokes.Contains(i)) {
					if (i.repeatRate > 0) i.time += i.repeatRate; else invokes.Remove(i);
					i.behaviour.Call(i.method);
				}
			}
			foreach (MonoBehaviour b in Live()) b.Call("OnGUI");
			foreach (var d in destroys.ToList())
				if (Time.time >= d.time) { destroys.Remove(d); d.obj.Kill(); }
		}

		// The hit test of a touch on a named object.
		public static bool Tap(string name) {
			GameObject target = GameObject.Find(name);
			if (target) target.SendMessage("OnMouseDown");
			return target;
		}

		public static void Drag(Vector2 delta) {
			nextTouch = new Touch { position = new Vector2(Screen.width / 4, Screen.height / 2), deltaPosition = delta, phase = TouchPhase.Moved };
		}

		// Keeps PlayerPrefs in a key=value file; without it they last only while the program runs.
		public static void UsePrefsFile(string file) {
			PlayerPrefs.file = file;
			if (File.Exists(file))
				foreach (string[] pair in File.ReadAllLines(file).Select(l => l.Split('=')))
					PlayerPrefs.values[pair[0]] = int.Parse(pair[1]);
		}
	}

	public static class Time {
		public static float deltaTime, timeScale = 1, time;
	}

	public static class Screen {
		public static int width = 1280, height = 720;
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static int targetFrameRate;
		public static void LoadLevel(int index) { Engine.levelToLoad = index; }
		public static void LoadLevel(string name) { LoadLevel(Engine.Scenes.FindIndex(s => s.name == name)); }
		public static void OpenURL(string url) { Console.WriteLine("open " + url); }
	}

	public static class PlayerPrefs {
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		internal static string file;
		public static int GetInt(string key) { int value; values.TryGetValue(key, out value); return value; }
		public static void SetInt(string key, int value) {
			values[key] = value;
			if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Resources {
		/// <summary>
		/// This stub ignores the type and gives a Texture only when a matching .png file exists on
		/// disk. Unity loads an asset of any type from its built Resources.
		/// </summary>
		public static Object Load(string path, Type type) {
			return File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new Texture { name = path } : null;
		}
	}

	public enum TouchPhase { Began, Moved }
	public struct Touch { public Vector2 position, deltaPosition; public TouchPhase phase; }

	public static class Input {
		public static int touchCount { get { return Engine.touch.HasValue ? 1 : 0; } }
		/// <summary>
		/// The index is ignored and the one touch is returned, unlike Unity, which throws for an
		/// index out of range.
		/// </summary>
		public static Touch GetTouch(int index) { return Engine.touch.Value; }
	}

	public struct RaycastHit { public Collider collider; public Vector3 point; public float distance; }

	public static class Physics {
		/// <summary>
		/// Only sphere colliders are tested here, unlike Unity, which tests every collider.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) {
			hit = new RaycastHit { distance = distance };
			Vector3 d = direction.normalized;
			foreach (SphereCollider s in Object.FindObjectsOfType<SphereCollider>()) {
				Vector3 toCentre = s.transform.position - origin;
				float along = Vector3.Dot(toCentre, d), miss = Vector3.Dot(toCentre, toCentre) - along * along;
				float t = along - MathF.Sqrt(s.radius * s.radius - miss);
				if (miss <= s.radius * s.radius && t >= 0 && t < hit.distance)
					hit = new RaycastHit { collider = s, point = origin + d * t, distance = t };
			}
			return hit.collider != null;
		}
	}
}
