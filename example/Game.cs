// Plays the engine's part: loads scenes, runs frames at Host.step and turns commands into input.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Game {
	const string Usage = "commands: wait S | tap X Y | touch X1 Y1 X2 Y2 | mouse X1 Y1 X2 Y2 | key NAME | show";

	// Starts at a scene and runs its first frame.
	public static void Start (string scene = "Intro") {
		// Each start resets the host first, so a fresh scene does not inherit objects or input
		// from an earlier run.
		Host.Reset();
		Host.buildScene = Scenes.Build;
		Host.LoadNow(scene);
		Host.Frame();
	}

	public static void Run (string line) {
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		try {
			// Only "key" takes a name; for every other command each later word must parse as an
			// invariant-culture float. A bad number throws FormatException, too few numbers throw
			// IndexOutOfRangeException, and both print the usage. Extra numbers are ignored.
			float[] n = words[0] == "key" ? null : words.Skip(1).Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray();
			switch (words[0]) {
				case "wait": Wait(n[0]); break;
				case "tap": Tap(n[0], n[1]); break;
				case "touch": Drag(n[0], n[1], n[2], n[3], true); break;
				case "mouse": Drag(n[0], n[1], n[2], n[3], false); break;
				// An unknown key name makes Enum.Parse throw ArgumentException, which also prints
				// the usage.
				case "key": Key((KeyCode)Enum.Parse(typeof(KeyCode), words[1])); break;
				case "show": Console.Write(Show()); break;
				default: Console.WriteLine(Usage); break;
			}
		} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) {
			Console.WriteLine(Usage);
		}
	}

	public static void Wait (float seconds) {
		// Runs round(seconds / step) frames and stops early once the game quits. With a step of
		// 0.02, "wait 1" runs 50 frames; a negative wait runs none.
		for (int i = (int)Math.Round(seconds / Host.step); i > 0 && !Host.quit; i--) Host.Frame();
	}

	// A mouse click at a screen pixel (top left origin): held one frame, released the next.
	public static void Tap (float x, float y) {
		// Input.mousePosition counts y from the bottom, so y is flipped. GUI.click keeps the
		// top-left pixel, which is what Button compares with.
		Input.mousePosition = new Vector3(x, Screen.height - y, 0);
		Input.mouseDown = Input.mouseHeld = true;
		GUI.click = new Vector2(x, y);
		Host.Frame();
		Input.Release();
		// The second frame sees only the release, not the press.
		Input.mouseUp = true;
		Host.Frame();
		Input.Release();
	}

	// A finger (or the held mouse) from one pixel to another, 10 px a frame at most.
	public static void Drag (float x1, float y1, float x2, float y2, bool finger) {
		// One step per 10 px, with at least 2. For example, (0,0) to (30,40) is 50 px, so it takes
		// 5 steps.
		int steps = Math.Max(2, (int)Math.Ceiling(Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1)) / 10));
		// Runs steps + 2 frames: Began at the start, Moved until t reaches 1 at i = steps, then
		// Ended at the end point, since t is capped at 1.
		for (int i = 0; i <= steps + 1; i++) {
			float t = Math.Min(1f, i / (float)steps);
			var p = new Vector2(x1 + (x2 - x1) * t, Screen.height - (y1 + (y2 - y1) * t));
			var phase = i == 0 ? TouchPhase.Began : i <= steps ? TouchPhase.Moved : TouchPhase.Ended;
			if (finger) Input.touches = new[] { new Touch { position = p, phase = phase } };
			else {
				Input.mousePosition = p;
				Input.mouseDown = i == 0;
				// The mouse is down only on the first frame and held until the last frame, which
				// is the only frame with mouseUp.
				Input.mouseHeld = phase != TouchPhase.Ended;
				Input.mouseUp = !Input.mouseHeld;
			}
			Host.Frame();
		}
		Input.Release();
	}

	public static void Key (KeyCode key) {
		Input.keyDown = key;
		Host.Frame();
		Input.Release();
	}

	// The scene, what the GUI drew in the last frame, and each object (same names as one line).
	public static string Show () {
		var s = new StringBuilder("scene " + Application.loadedLevelName + "\n");
		foreach (var d in GUI.drawn) s.Append("  gui " + d + "\n");
		var camera = Camera.main;
		foreach (var group in Host.objects.GroupBy(o => o.name)) {
			var o = group.First();
			var p = o.transform.position;
			s.Append("  " + o.name + (group.Count() > 1 ? " x" + group.Count() : "") + " " + p);
			if (camera && o != camera.gameObject) {
				// World units per pixel. With orthographicSize 10 and a height of 480, one pixel
				// is 1/24 unit, so a point 2 units right of the camera lands 48 px right of the
				// centre. Screen y grows downward, hence the minus.
				var unit = camera.orthographicSize * 2 / Screen.height;
				var c = camera.transform.position;
				s.Append(" px " + Math.Round(Screen.width / 2f + (p.x - c.x) / unit) + "," + Math.Round(Screen.height / 2f - (p.y - c.y) / unit));
			}
			s.Append(" rot " + o.transform.rotation);
			var renderer = o.GetComponent<Renderer>();
			if (renderer != null && renderer.material.mainTexture != null) s.Append(" tex " + renderer.material.mainTexture.name);
			var audio = o.GetComponent<AudioSource>();
			if (audio != null && audio.clip != null) s.Append(" sound " + audio.clip.name + " vol " + audio.volume.ToString("0.##") + (audio.isPlaying ? " playing" : ""));
			var text = o.GetComponent<GUIText>();
			if (text != null) s.Append(" text \"" + text.text + "\"");
			s.Append("\n");
		}
		return s.ToString();
	}
}
