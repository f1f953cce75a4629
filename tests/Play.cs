// Test helpers: what the GUI drew in the last frame, a tap on a drawn button, what was printed.
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Play {
	public static Drawn Gui (string name, string text = null) {
		return GUI.drawn.FirstOrDefault(d => d.name == name && (text == null || d.text == text));
	}

	public static void Press (string name, string text = null) {
		var r = Gui(name, text).rect;
		Game.Tap(r.x + r.width / 2, r.y + r.height / 2);
	}

	public static int Logged (string text) {
		return Host.log.Count(line => line.EndsWith("  " + text));
	}

	public static T Get<T> (string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}
}

static class Level {
	public static GameObject Nail (float x, float y) {
		return (GameObject)Object.Instantiate(Play.Get<CloudRain>("Cloud").Nail, new Vector3(x, y, 1), Quaternion.identity);
	}

	// Drops the three tools over the character, Box1 first.
	public static void Shield () {
		Game.Drag(160, 240, 640, 520, true);
		Game.Drag(160, 360, 640, 480, true);
		Game.Drag(160, 480, 640, 440, true);
	}
}
