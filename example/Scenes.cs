// The scenes, skins and inspector values that the Unity editor would hold, built in code. Every
// level has one layout; world units are 40 px on the 1280x800 screen, the camera at the centre.
using System.Linq;
using UnityEngine;

public static class Scenes {
	/// <summary>
	/// Every name that starts with "Level" gets the same layout, and a name that matches no branch
	/// builds nothing.
	/// </summary>
	public static void Build (string name) {
		if (name == "Intro") Camera().AddComponent<introMovie>().guiSkin = Skin("button");
		else if (name == "MainMenu") {
			Camera();
			new GameObject("BgMusic").AddComponent<AudioSource>();
			var play = Solid("Play", 0, 0, 4, 2);
			play.AddComponent<AudioSource>();
			play.AddComponent<MainPlayScreen>().guiSkin = Skin("QuitNow", "PlayOn");
			Settings();
		} else if (name == "GamePlay") {
			var camera = Camera();
			camera.AddComponent<AudioSource>();
			camera.AddComponent<LevelSelection>().LevelSkin = Skin("Stars0", "Stars1", "Stars2", "Stars3", "Locked", "Left", "Right", "Back");
			new GameObject("BgMusic").AddComponent<AudioSource>();
			Settings();
		} else if (name.StartsWith("Level")) Level();
	}

	/// <summary>
	/// The button style is always named "button", and customStyles keeps the given order. GetStyle
	/// finds a style by its name and gives null for a name that was not given, so Skin("QuitNow",
	/// "PlayOn").GetStyle("Help") is null.
	/// </summary>
	static GUISkin Skin (params string[] styles) {
		return new GUISkin { button = new GUIStyle { name = "button" }, customStyles = styles.Select(s => new GUIStyle { name = s }).ToArray() };
	}

	static GameObject Camera () {
		// At z -10 the camera sits in front of the boxes at z 1, so a click ray from it along +z
		// reaches them: a box of depth 1 begins at z 0.5, which is 10.5 units on.
		var camera = Place(new GameObject("Main Camera"), 0, 0, -10, 1, 1);
		camera.AddComponent<Camera>();
		return camera;
	}

	static void Settings () {
		var settings = new GameObject("Settings");
		settings.AddComponent<AudioSource>();
		settings.AddComponent<SettingButtons>().guiSkin = Skin("Unused", "AudioOn", "MusicOn", "Help", "Back", "AudioOff", "MusicOff", "HelpOff", "BackOff", "SettingButton");
	}

	/// <summary>
	/// localScale doubles as the box size, so width and height are in world units: Play, 4 by 2 at
	/// the origin, covers 160 by 80 px at the screen centre.
	/// </summary>
	static GameObject Place (GameObject o, float x, float y, float z, float width, float height) {
		o.transform.position = new Vector3(x, y, z);
		o.transform.localScale = new Vector3(width, height, 1);
		return o;
	}

	// A box at z 1 with a renderer and a solid collider.
	static GameObject Solid (string name, float x, float y, float width, float height) {
		var o = Place(new GameObject(name), x, y, 1, width, height);
		o.AddComponent<Renderer>();
		o.AddComponent<Collider>();
		return o;
	}

	static GameObject Body (string name, float x, float y, float width, float height, bool gravity) {
		var o = Solid(name, x, y, width, height);
		o.AddComponent<Rigidbody>().useGravity = gravity;
		return o;
	}

	static AudioClip Clip (string name, float length) {
		return new AudioClip { name = name, length = length };
	}

	static GameObject Tool (string name, float x, float y, float width, float height, string texture) {
		var tool = Solid(name, x, y, width, height);
		// Triggers are left out of the physics step, so bodies pass through the tool, yet a mouse
		// raycast still hits it.
		tool.GetComponent<Collider>().isTrigger = true;
		tool.renderer.material.mainTexture = Resources.Load("Tools/" + texture) as Texture;
		return tool;
	}

	static GameObject Prefab (string name) {
		var nail = Body(name, 0, 0, 0.2f, 0.5f, true);
		// Once out of Host.objects, the template gets no Start, no updates and no physics, and
		// Find misses it; only copies made by Instantiate join the scene.
		Host.objects.Remove(nail);
		return nail;
	}

	// The tool's prefab for Resources.Load("Prefab/Box") and the like: a copy outside the scene.
	static void ToolPrefab (GameObject tool) {
		var prefab = (GameObject)Object.Instantiate(tool, tool.transform.position, tool.transform.rotation);
		// "Box1(Clone)" becomes "Box", so Resources.Load("Prefab/Box") finds it in loaded. Each
		// level build replaces the entry, since Host's Clear leaves loaded alone.
		prefab.name = tool.name.Substring(0, 3);
		Host.objects.Remove(prefab);
		Resources.loaded["Prefab/" + prefab.name] = prefab;
	}

	static void Level () {
		var camera = Camera();
		camera.AddComponent<MainMenu>().guiSkin = Skin("Pause", "Next", "Retry", "Restart", "Menu", "Resume", "Levels", "ComingSoon", "Score", "Total", "LableText");
		var drop = camera.AddComponent<ObjectDropHandle>();
		drop.countTool = 3;
		drop.Delay = 2;
		camera.AddComponent<ObjectDropHandle1>();
		new GameObject("BgMusicGamePlay").AddComponent<AudioSource>();

		// The Box and Rim scripts go on before ToolPrefab runs, so the prefabs carry them.
		var box = Tool("Box1", -12, 4, 4, 1, "TBox");
		box.AddComponent<Box>();
		box.AddComponent<AudioSource>();
		box.AddComponent<CollisionSounds>().Source = Clip("BoxHit", 0.5f);
		var rim = Tool("Rim1", -12, 1, 3, 1, "TRim");
		rim.AddComponent<Rim>();
		foreach (var tool in new[] { box, rim, Tool("Drum1", -12, -2, 2, 2, "TDrum") }) ToolPrefab(tool);

		// At x -24 the cloud starts 8 units past the left screen edge, which is at -16 (1280 px at
		// 40 px a unit).
		var cloud = Place(new GameObject("Cloud"), -24, 9, 1, 4, 1);
		cloud.AddComponent<AudioSource>();
		var rain = cloud.AddComponent<CloudRain>();
		rain.Nail = Prefab("Nail");
		rain.NailLight = Prefab("NailLight");
		rain.SoundClip = Clip("Rain", 1);

		var character = Body("Character", 0, -6, 2, 3, true);
		// This turns the character about 23 degrees about z, which is twice asin 0.2.
		character.transform.rotation = new Quaternion(0, 0, 0.2f, 0.98f);
		character.AddComponent<CharacterHit>();
		character.AddComponent<SpriteTexture>();
		Place(new GameObject("Eye"), 0.3f, -5, 1, 0.2f, 0.2f).AddComponent<Eyes>();
		// The ground's top at y -7.5 meets the character's bottom (-6 less half of 3), so the
		// first physics step stops its fall almost at once.
		Solid("Ground", 0, -8, 10, 1);
		Solid("wall1", -7, -3, 1, 6);
		Solid("wall2", 7, -3, 1, 6);
		Place(new GameObject("Limit"), 0, -9, 1, 1, 1);

		Body("WoodStik", 12, 8, 3, 0.5f, true);
		var pipe = Solid("Pipe", 12, -4, 1, 1);
		pipe.AddComponent<AudioSource>();
		pipe.AddComponent<PipeRotation>().Sound = Clip("PipeTurn", 1);
		// Without gravity, these bodies stay put until something sets their velocity or turns
		// gravity on.
		Body("PipeOneTime", -3, 3, 2, 0.5f, false).AddComponent<PipeRotationOneTime>();
		Body("PipeFall", 4, 3, 2, 0.5f, false).AddComponent<PipeCollider>();
		Body("Swing", 9, 5, 2, 0.5f, false).AddComponent<ToolSwing>();
		var fan = Place(new GameObject("Fan"), -14, -8, 1, 1, 1);
		fan.AddComponent<AudioSource>();
		fan.AddComponent<RotatingObjectSound>().Sound = Clip("FanTurn", 2);
		var debris = Place(new GameObject("Keil"), 2, -7, 1, 0.5f, 0.5f);
		debris.AddComponent<Renderer>();
		debris.AddComponent<KeilDestroy>();
		var fps = new GameObject("FPS");
		fps.AddComponent<GUIText>();
		fps.AddComponent<FPS>();
		Settings();
	}
}
