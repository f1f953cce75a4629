// Stand-in for the Unity engine (not Unity's code): the frame loop that a host program drives,
// time, input, screen, scenes, preferences, resources and the log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Host {
		public static float step = 1 / 60f;
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<string> log = new List<string>();
		public static Action<string> buildScene;
		public static bool quit;
		internal static float realTime;
		internal static string pendingLevel;
		internal static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int frame;

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float resumeAt;
			public int frame;
		}

		public static void Reset () {
			Clear();
			log.Clear();
			PlayerPrefs.store.Clear();
			Time.time = realTime = 0;
			Time.timeScale = 1;
			quit = false;
			pendingLevel = null;
			Input.Release();
			GUI.drawn.Clear();
		}

		static void Clear () {
			foreach (var o in objects) Destroyed(o);
			objects.Clear();
			routines.Clear();
			destroyQueue.Clear();
			Physics.touching.Clear();
		}

		static void Destroyed (GameObject o) {
			o.destroyed = true;
			foreach (var component in o.components) component.destroyed = true;
		}

		public static void LoadNow (string level) {
			Clear();
			Application.loadedLevelName = level;
			buildScene?.Invoke(level);
		}

		internal static void Print (string text) {
			var line = Time.time.ToString("0.00") + "  " + text;
			Console.WriteLine(line);
			log.Add(line);
		}

		// One frame, in Unity's order: Start, mouse down, FixedUpdate and physics, Update,
		// coroutines, OnGUI for a layout and a repaint event, then what waits for the end of the frame.
		public static void Frame () {
			frame++;
			// Each frame lasts a fixed 1/60 s of game time, scaled by timeScale, where Unity
			// measures the real time each frame takes.
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			realTime += step;
			var behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (var b in behaviours.Where(b => b.enabled && !b.started)) {
				b.started = true;
				Call(b, "Start");
			}
			if (Input.mouseDown) {
				RaycastHit hit;
				if (Camera.main && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 1000))
					hit.collider.gameObject.SendMessage("OnMouseDown");
			}
			if (Time.timeScale > 0) {
				// FixedUpdate runs once a frame with that deltaTime, and not at all while
				// timeScale is 0; Unity runs it on its own fixed timestep, zero or more times a
				// frame.
				Each(behaviours, "FixedUpdate");
				Physics.Step(Time.deltaTime);
			}
			Each(behaviours, "Update");
			foreach (var r in routines.ToList()) {
				if (!r.owner.gameObject || r.frame == frame || Time.time < r.resumeAt) continue;
				routines.Remove(r);
				Advance(r);
			}
			foreach (var type in new[] { EventType.Layout, EventType.Repaint }) {
				Event.current = new Event { type = type };
				GUI.drawn.Clear();
				foreach (var b in behaviours.Where(Running)) {
					GUI.Begin();
					Call(b, "OnGUI");
				}
			}
			GUI.click = null;
			// Only GameObjects leave the scene here; a component passed to Object.Destroy stays,
			// unlike Unity, which removes it.
			foreach (var o in destroyQueue.OfType<GameObject>()) {
				Destroyed(o);
				objects.Remove(o);
			}
			destroyQueue.Clear();
			if (pendingLevel != null) {
				var level = pendingLevel;
				pendingLevel = null;
				LoadNow(level);
			}
		}

		static void Each (List<MonoBehaviour> behaviours, string method) {
			foreach (var b in behaviours.Where(Running)) Call(b, method);
		}

		static bool Running (MonoBehaviour b) {
			return b.enabled && b.started && !b.destroyed;
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator body) {
			Advance(new Routine { owner = owner, body = body });
		}

		static void Advance (Routine r) {
			try {
				if (!r.body.MoveNext()) return;
			} catch (Exception e) {
				Report(e);
				return;
			}
			// Any other yielded value, including WaitForEndOfFrame or a nested coroutine, resumes
			// on the next frame; Unity would wait for the frame's end or for the nested coroutine
			// to finish.
			var wait = r.body.Current as WaitForSeconds;
			r.resumeAt = Time.time + (wait == null ? 0 : wait.seconds);
			r.frame = frame;
			routines.Add(r);
		}

		// Calls a script's method by name, public or not; an exception is printed and the frame goes on.
		internal static void Call (object target, string method, object argument = null) {
			var key = (target.GetType(), method);
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
				methods[key] = m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try {
				var result = m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { argument });
				if (result is IEnumerator) StartCoroutine((MonoBehaviour)target, (IEnumerator)result);
			} catch (TargetInvocationException e) {
				Report(e.InnerException);
			}
		}

		static void Report (Exception e) {
			Print(e.GetType().Name + ": " + e.Message);
		}
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Screen {
		public static int width = 1280;
		public static int height = 800;
	}

	public enum KeyCode { Escape }

	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	// Set by the host program before each frame.
	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		public static bool mouseDown, mouseHeld, mouseUp;
		public static KeyCode? keyDown;

		public static bool GetKeyDown (KeyCode key) {
			return keyDown == key;
		}

		/// <summary>
		/// Buttons other than 0 always give false here, whereas Unity also reports the right and
		/// middle buttons.
		/// </summary>
		public static bool GetMouseButton (int button) {
			return button == 0 && mouseHeld;
		}

		public static bool GetMouseButtonUp (int button) {
			return button == 0 && mouseUp;
		}

		public static void Release () {
			touches = new Touch[0];
			mouseDown = mouseHeld = mouseUp = false;
			keyDown = null;
		}
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel (string name) {
			Host.pendingLevel = name;
		}

		public static void Quit () {
			Host.quit = true;
		}
	}

	public enum FullScreenMovieControlMode { CancelOnInput }

	public enum FullScreenMovieScalingMode { Fill }

	public static class Handheld {
		/// <summary>
		/// This only prints the path and returns at once, ignoring the colour and both modes,
		/// whereas Unity plays the movie full screen on handheld devices.
		/// </summary>
		public static void PlayFullScreenMovie (string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode) {
			Host.Print("movie " + path);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Host.Print("" + message);
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		internal static readonly Dictionary<string, object> store = new Dictionary<string, object>();

		static T Get<T> (string key, T defaultValue) {
			object value;
			return store.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
		}

		public static float GetFloat (string key, float defaultValue) { return Get(key, defaultValue); }
		public static int GetInt (string key, int defaultValue) { return Get(key, defaultValue); }
		public static string GetString (string key, string defaultValue) { return Get(key, defaultValue); }
		public static void SetFloat (string key, float value) { store[key] = value; }
		public static void SetInt (string key, int value) { store[key] = value; }
		public static void SetString (string key, string value) { store[key] = value; }
	}

	// Loads Resources/PATH.png as a Texture (size from its header) and Resources/PATH.wav as an
	// AudioClip (length from its header); anything else is null.
	public static class Resources {
		// The host program adds the prefabs here.
		public static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load (string path) {
			Object asset;
			if (loaded.TryGetValue(path, out asset)) return asset;
			var file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (File.Exists(file + ".png")) {
				var b = File.ReadAllBytes(file + ".png");
				asset = new Texture { name = path, width = BigEndian(b, 16), height = BigEndian(b, 20) };
			} else if (File.Exists(file + ".wav")) {
				var b = File.ReadAllBytes(file + ".wav");
				int byteRate = 1, size = 0;
				for (int i = 12; i + 8 <= b.Length; i += 8 + size) {
					size = BitConverter.ToInt32(b, i + 4);
					var chunk = System.Text.Encoding.ASCII.GetString(b, i, 4);
					if (chunk == "fmt ") byteRate = BitConverter.ToInt32(b, i + 16);
					if (chunk == "data") asset = new AudioClip { name = path, length = size / (float)byteRate };
				}
			}
			return loaded[path] = asset;
		}

		static int BigEndian (byte[] b, int at) {
			return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3];
		}
	}
}
