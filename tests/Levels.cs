/*
 * Plays Level01 and Level14 through the Game and Host drivers and checks the gameplay scripts by
 * their visible results: dragging and dropping tools, the cloud's nail rain, the character's win
 * or loss, sprite and eye animation, timers and sound volumes. Each test opens a level with
 * Game.Start. It then acts through mouse drags, spawned nails or direct writes to static flags
 * such as CloudRain.boolRain and MainMenu.YouWin. Time is advanced with Game.Wait or Host.Frame
 * before each assert.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class Levels {
	[Fact]
	public void ToolsAreDraggedAndDroppedClearOfTheWallsAndTheLastDropStartsTheRain () {
		Game.Start("Level01");
		Game.Drag(640, 640, 700, 640, true);
		// A drag starting at 640,640 must not log a null reference error.
		Assert.Equal(0, Play.Logged("NullReferenceException: Object reference not set to an instance of an object."));
		var box = GameObject.Find("Box1");
		Game.Drag(160, 240, 360, 440, true);
		// Mid-drag at 360,440, Box1 keeps its name, shows the XBox texture and has no rigidbody
		// yet.
		Assert.Equal("Tools/XBox", box.renderer.material.mainTexture.name);
		Assert.Null(box.rigidbody);
		Game.Drag(360, 440, 640, 520, true);
		// Dropping at 640,520 makes the box a solid body: it is renamed Drop, gets mass 4 and a
		// non-trigger collider, and shows the SBox texture.
		Assert.Equal("Drop", box.name);
		Assert.Equal(4, box.rigidbody.mass);
		Assert.False(box.GetComponent<Collider>().isTrigger);
		Assert.Equal("Tools/SBox", box.renderer.material.mainTexture.name);
		Game.Drag(640, 520, 900, 200, true);
		// A dropped tool no longer follows the mouse: the drag to 900,200 leaves x at 0 while the
		// tool falls below y -3.5.
		Assert.Equal(0, box.transform.position.x, 3);
		Assert.True(box.transform.position.y < -3.5f);
		var rim = GameObject.Find("Rim1");
		Game.Drag(160, 360, 160, 780, true);
		Assert.Equal(-7, rim.transform.position.y);
		// These two drags place the remaining tools, and the last drop arms the rain.
		Game.Drag(160, 680, 1100, 300, true);
		Game.Drag(160, 480, 640, 200, true);
		// Rain must still be off 1.9 s after the last drop and on by 2.1 s.
		Game.Wait(1.9f);
		Assert.False(CloudRain.boolRain);
		Game.Wait(0.2f);
		Assert.True(CloudRain.boolRain);
	}

	[Fact]
	public void TheMouseDragsWhatIsUnderItNoLowerThanMinusOneAndReplacesItOnRelease () {
		Game.Start("Level01");
		// With the last argument false, Box1 is replaced by a Box(Clone) whose y stays at -1
		// although the drag ended lower on screen.
		Game.Drag(160, 240, 400, 450, false);
		Assert.Null(GameObject.Find("Box1"));
		var p = GameObject.Find("Box(Clone)").transform.position;
		Assert.Equal(-6, p.x, 3);
		Assert.Equal(-1, p.y);
	}

	[Fact]
	public void RainCrossesTheSkyAndEndsInAWinWhenTheCharacterIsShielded () {
		Game.Start("Level01");
		PlayerPrefs.SetFloat("Audio", 0.5f);
		Level.Shield();
		Game.Wait(2.5f);
		Assert.Equal(1, Play.Logged("play Rain vol 0.5"));
		// Audio is stored before the tools are dropped, so the rain sound plays at 0.5, and 6 to
		// 10 nails exist 2.5 s in.
		Assert.InRange(Host.objects.Count(o => o.name == "Nail(Clone)"), 6, 10);
		Game.Wait(16);
		// Sixteen seconds later the cloud is past x 24, the rain is off and the shielded character
		// has won.
		Assert.True(GameObject.Find("Cloud").transform.position.x > 24);
		Assert.False(CloudRain.boolRain);
		Assert.True(MainMenu.YouWin);
		Assert.False(MainMenu.YouLose);
		Host.LoadNow("Level14");
		// Called directly on Level14, Rain spawns NailLight clones and no Nail clones.
		Play.Get<ObjectDropHandle>("Main Camera").Rain();
		Game.Wait(2.5f);
		Assert.Contains(Host.objects, o => o.name == "NailLight(Clone)");
		Assert.DoesNotContain(Host.objects, o => o.name == "Nail(Clone)");
	}

	[Fact]
	public void CharacterTurnsUprightInTheRainAndDiesOfANailOrAFall () {
		Game.Start("Level01");
		var character = GameObject.Find("Character");
		var material = character.renderer.material;
		Assert.Equal("CharacterSprite/Sprite-2", material.mainTexture.name);
		// Rain is started by writing the static flag, with no drop.
		CloudRain.boolRain = true;
		Game.Wait(1);
		Assert.InRange(character.transform.rotation.z, 0.01f, 0.05f);
		Assert.Equal("CharacterSprite/Sprite-1", material.mainTexture.name);
		// The sheet holds 27 frames at 10 per second. At Time.time 3.45, (int)34.5 = 34 and 34 %
		// 27 = 7, so the offset is 7/27, and each frame is 1/27 wide.
		Assert.Equal((int)(Time.time * 10) % 27 / 27f, material.mainTextureOffset.x, 5);
		Assert.Equal(1 / 27f, material.mainTextureScale.x, 5);
		// A nail at the character's spot ends the level in a loss with the Sprite-3 texture.
		Level.Nail(0, -3);
		Game.Wait(1);
		Assert.True(MainMenu.YouLose);
		Assert.Equal("CharacterSprite/Sprite-3", material.mainTexture.name);
		Host.LoadNow("Level01");
		Game.Wait(0.1f);
		// Placed at x 20, y -6 in the reloaded level, the character is not lost after 1 s but is
		// lost by 1.5 s.
		GameObject.Find("Character").transform.position = new Vector3(20, -6, 1);
		Game.Wait(1);
		Assert.False(MainMenu.YouLose);
		Game.Wait(0.5f);
		Assert.True(MainMenu.YouLose);
	}

	[Fact]
	public void EyesLookTowardTheCloudOnlyWhileItIsOverTheScene () {
		Game.Start("Level01");
		var eye = GameObject.Find("Eye").transform;
		var cloud = GameObject.Find("Cloud").transform;
		Assert.Equal(new Vector3(0.3f, -5, 1), eye.position);
		cloud.position = new Vector3(0.3f, 9, 1);
		Game.Wait(0.1f);
		// With the cloud above at x 0.3, the eye rises by 0.08. With the cloud at x 23, it returns
		// to y -5.
		Assert.Equal(new Vector3(0.3f, -4.92f, 1), eye.position);
		cloud.position = new Vector3(23, 9, 1);
		Game.Wait(0.1f);
		Assert.Equal(new Vector3(0.3f, -5, 1), eye.position);
	}

	[Fact]
	public void FrameRateShowsTheAverageOrTurnsItselfOffWithoutAText () {
		Game.Start("Level01");
		Game.Wait(0.6f);
		Assert.Equal("60.00", Play.Get<GUIText>("FPS").text);
		// An FPS added to an object with no GUIText disables itself and logs one error.
		var bare = new GameObject("Bare").AddComponent<FPS>();
		Game.Wait(0.1f);
		Assert.False(bare.enabled);
		Assert.Equal(1, Play.Logged("FramesPerSecond needs a GUIText component!"));
	}

	[Fact]
	public void DebrisIsGoneAfterFiveSeconds () {
		Game.Start("Level01");
		Game.Wait(4.9f);
		// Keil must survive 4.9 s and be gone by 5.1 s.
		Assert.NotNull(GameObject.Find("Keil"));
		Game.Wait(0.2f);
		Assert.Null(GameObject.Find("Keil"));
	}

	[Fact]
	public void ToolsHoldTheirRotationAndSwingsHangUntilTheyAreHit () {
		Game.Start("Level01");
		var box = GameObject.Find("Box1").transform;
		var rim = GameObject.Find("Rim1").transform;
		box.rotation = Quaternion.identity;
		rim.rotation = new Quaternion(0.1f, 0.2f, 0.3f, 0.9f);
		Host.Frame();
		// After one frame, the box is back at z 1, which is 180 degrees about z. Rim1 is back at
		// 90 degrees about x, whose w is sqrt(0.5) ≈ 0.707.
		Assert.Equal(1, box.rotation.z, 3);
		Assert.Equal(new Vector3(90, 0, 0), rim.eulerAngles);
		Assert.Equal(Math.Sqrt(0.5), rim.rotation.w, 3);
		var swing = GameObject.Find("Swing").transform;
		var pipe = GameObject.Find("PipeFall").transform;
		Game.Wait(1);
		// Swing and PipeFall hold still for a second, and nails one unit above each knock them
		// down.
		Assert.Equal(new Vector3(9, 5, 1), swing.position);
		Assert.Equal(new Vector3(4, 3, 1), pipe.position);
		Level.Nail(9, 6);
		Level.Nail(4, 4);
		Game.Wait(1);
		Assert.True(swing.position.y < 4);
		Assert.True(pipe.position.y < 2);
	}

	[Fact]
	public void PipesSpinInPlaceUntilTheyAreHit () {
		Game.Start("Level01");
		var one = GameObject.Find("PipeOneTime");
		Level.Nail(-3, 3.8f);
		// Records angular z for 30 frames after the nail: it starts at -7 and reaches 0, and the
		// pipe keeps its position but turns.
		var spins = Enumerable.Range(0, 30).Select(i => { Host.Frame(); return one.rigidbody.angularVelocity.z; }).ToList();
		Assert.Equal(-7, spins[0], 3);
		Assert.Contains(0, spins);
		Assert.Equal(new Vector3(-3, 3, 1), one.transform.position);
		Assert.NotEqual(Quaternion.identity, one.transform.rotation);
		var pipe = GameObject.Find("Pipe").transform;
		Game.Wait(0.7f);
		Assert.Equal(new Vector3(12, -4, 1), pipe.position);
		// Quaternion z is sin(angle/2), so -50·t·π/180 halved gives π/360: Pipe turns at -50
		// degrees per second.
		Assert.Equal(Math.Sin(-50 * Time.time * Math.PI / 360), pipe.rotation.z, 3);
		Assert.Equal(2, Play.Logged("play PipeTurn vol 1"));
		Game.Wait(2);
		Assert.Equal(2, Play.Logged("play PipeTurn vol 1"));
	}

	[Fact]
	public void SoundsLoopAtTheAudioVolumeAndHitToolsGetQuieter () {
		Game.Start("Level01");
		// The box dropped on the character logs BoxHit at full volume, and a nail hitting it then
		// logs BoxHit at 0.75.
		Game.Drag(160, 240, 640, 520, true);
		Game.Wait(1);
		Assert.Equal(1, Play.Logged("play BoxHit vol 1"));
		Level.Nail(0, -2);
		Game.Wait(0.5f);
		Assert.Equal(1, Play.Logged("play BoxHit vol 0.75"));
		PlayerPrefs.SetFloat("Audio", 0.5f);
		Game.Wait(2);
		// Audio changed mid-level is picked up: FanTurn plays at 0.5.
		Assert.Equal(1, Play.Logged("play FanTurn vol 0.5"));
	}
}
