// Stand-in for the Unity engine (not Unity's code): immediate-mode GUI, text, textures and sound.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	// One thing the GUI drew, in screen pixels (y down).
	public class Drawn {
		public string kind, name, text;
		public Rect rect;

		public override string ToString () {
			return kind + " " + name + (text == null ? "" : " \"" + text + "\"") + " " + rect;
		}
	}

	public enum EventType { Layout, Repaint }

	// The event that OnGUI is called for.
	public class Event {
		public static Event current;
		public EventType type;
	}

	public static class GUI {
		public static Matrix4x4 matrix;
		public static int depth;
		public static Vector2? click;
		public static readonly List<Drawn> drawn = new List<Drawn>();
		// Each open group: its area on the GUI and the part of it that shows.
		static readonly Stack<(Rect area, Rect clip)> groups = new Stack<(Rect, Rect)>();

		internal static void Begin () {
			matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));
			groups.Clear();
			groups.Push((new Rect(), new Rect(-1e6f, -1e6f, 2e6f, 2e6f)));
		}

		public static void BeginGroup (Rect position) {
			var area = Inside(position);
			groups.Push((area, area.Intersect(groups.Peek().clip)));
		}

		public static void EndGroup () {
			groups.Pop();
		}

		static Rect Inside (Rect position) {
			var group = groups.Peek().area;
			return new Rect(group.x + position.x, group.y + position.y, position.width, position.height);
		}

		// Records what shows of a rectangle on the screen; null where it is clipped away.
		static Drawn Record (string kind, string name, string text, Rect position) {
			var r = Inside(position).Intersect(groups.Peek().clip);
			var s = matrix.scale;
			r = new Rect(r.x * s.x, r.y * s.y, r.width * s.x, r.height * s.y).Intersect(new Rect(0, 0, Screen.width, Screen.height));
			if (r.width <= 0 || r.height <= 0) return null;
			var d = new Drawn { kind = kind, name = name, text = text, rect = r };
			drawn.Add(d);
			return d;
		}

		public static void DrawTexture (Rect position, Texture image) {
			if (image == null) throw new ArgumentNullException("image");
			Record("texture", image.name, null, position);
		}

		// True once for the pending click that falls inside it.
		public static bool Button (Rect position, string text, GUIStyle style) {
			var d = Record("button", style == null ? null : style.name, text, position);
			if (d == null || click == null || !d.rect.Contains(click.Value)) return false;
			click = null;
			return true;
		}

		public static void Label (Rect position, string text, GUIStyle style) {
			Record("label", style == null ? null : style.name, text, position);
		}
	}

	public class GUIStyle {
		public string name;
	}

	public class GUISkin : Object {
		public GUIStyle button;
		public GUIStyle[] customStyles;

		public GUIStyle GetStyle (string styleName) {
			return Array.Find(customStyles, s => s.name == styleName);
		}
	}

	public class GUIText : Behaviour {
		public string text;
	}

	public class Texture : Object {
		public int width, height;
	}

	public class AudioClip : Object {
		public float length;
	}

	// Prints what it plays; isPlaying stays true for the clip's length.
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		float end;

		public bool isPlaying { get { return Host.realTime < end; } }

		public void Play () {
			if (clip == null) return;
			end = Host.realTime + clip.length;
			Host.Print("play " + clip.name + " vol " + volume.ToString("0.##"));
		}
	}
}
