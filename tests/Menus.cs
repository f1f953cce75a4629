/*
 * Drives the intro, main screen, level select, pause, win, lose and settings screens. It taps
 * buttons that Play finds among the GUI elements drawn in the last frame. It then checks loaded
 * scene names, stored PlayerPrefs keys, drawn rectangles and texts, and logged sounds and movies.
 * Scene changes from most menu buttons are checked after waits of about 1.5 s, while Retry, Next
 * and Restart are checked right after the press. Win and loss are forced by setting
 * MainMenu.YouWin or MainMenu.YouLose directly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Menus {
	[Fact]
	public void IntroPlaysItsMovieAndAnyTapGoesToTheMainMenu () {
		Game.Start();
		Assert.Equal(1, Play.Logged("movie SMW_1.mp4"));
		// The intro draws one button covering the whole 1280x800 screen.
		Assert.Equal("0,0 1280x800", Play.Gui("button").rect.ToString());
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void MainScreenOpensPlaysItsMovieAndTapOnPlayGoesToLevelSelect () {
		Game.Start("MainMenu");
		PlayerPrefs.SetFloat("Music", 0.2f);
		// After 1.5 s the shutter is open: its sound has played, Shut1 is no longer drawn, and
		// BgMusic plays at the stored Music level of 0.2.
		Game.Wait(1.5f);
		Assert.Equal(1, Play.Logged("movie SMW_3.mp4"));
		Assert.Equal(1, Play.Logged("play Sounds/shutter_Open vol 1"));
		Assert.Null(Play.Gui("Levels/Shut1"));
		Assert.Equal(0.2f, GameObject.Find("BgMusic").audio.volume);
		Game.Tap(640, 400);
		Assert.Equal(1, Play.Logged("play Sounds/MenuSelect vol 1"));
		// MenuSelect plays at once, but the scene is still MainMenu at 0.5 s and becomes GamePlay
		// by 1.5 s.
		Game.Wait(0.5f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Game.Wait(1);
		Assert.Equal("GamePlay", Application.loadedLevelName);
	}

	[Fact]
	public void ShutterEasesThroughItsSmallBounce () {
		Game.Start("MainMenu");
		Game.Wait(1.5f);
		Game.Tap(640, 400);
		var screen = Play.Get<MainPlayScreen>("Play");
		var stages = new System.Collections.Generic.List<(int stage, float y)>();
		// Steps one frame at a time while colCount climbs to 5, recording the shutter's y. Stage 3
		// must last more than one frame, and from stage 3 on y may move at most 1 unit per frame.
		while (screen.colCount < 5) {
			var stage = screen.colCount;
			Host.Frame();
			stages.Add((stage, screen.shutY1));
		}
		Assert.True(stages.Count(s => s.stage == 3) > 1);
		for (int i = 1; i < stages.Count; i++)
			if (stages[i].stage >= 3) Assert.InRange(System.Math.Abs(stages[i].y - stages[i - 1].y), 0, 1);
	}

	[Fact]
	public void QuitDialogStopsThePlayButtonAndQuits () {
		Game.Start("MainMenu");
		// Escape draws QuitNow, and a tap at the screen centre while it is up leaves boolShut
		// true. PlayOn then removes the dialog, and a second Escape followed by QuitNow sets
		// Host.quit.
		Game.Key(KeyCode.Escape);
		Assert.NotNull(Play.Gui("QuitNow"));
		Game.Tap(640, 400);
		Assert.True(Play.Get<MainPlayScreen>("Play").boolShut);
		Play.Press("PlayOn");
		Game.Wait(0.1f);
		Assert.Null(Play.Gui("QuitNow"));
		Game.Key(KeyCode.Escape);
		Play.Press("QuitNow");
		Assert.True(Host.quit);
	}

	[Fact]
	public void LevelSelectOpensOnlyUnlockedLevels () {
		Game.Start("GamePlay");
		Game.Wait(1.5f);
		Assert.NotNull(Play.Gui("Stars0", "1"));
		// Pressing a locked slot only plays its sound and keeps GamePlay loaded. Level 1, drawn as
		// Stars0 with text 1, loads Level01.
		Play.Press("Locked");
		Assert.Equal(1, Play.Logged("play Sounds/ClickingLockedLevel vol 1"));
		Game.Wait(1.5f);
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Play.Press("Stars0", "1");
		Game.Wait(1.5f);
		Assert.Equal("Level01", Application.loadedLevelName);
	}

	[Fact]
	public void ArrowsSlideBetweenThePages () {
		Game.Start("GamePlay");
		// Level11 is opened and GamePlay reloaded. Page one then draws no Left arrow and no level
		// 11.
		PlayerPrefs.SetString("Level11", "Open");
		Host.LoadNow("GamePlay");
		Game.Wait(1.5f);
		Assert.Null(Play.Gui("Left"));
		Assert.Null(Play.Gui("Stars0", "11"));
		Play.Press("Right");
		Game.Wait(1.5f);
		Assert.Null(Play.Gui("Right"));
		// After Right, level 11 sits at x 40, where level 1 sat on page one, and Right is hidden.
		// Left brings level 1 back to x 40.
		Assert.Equal(40, Play.Gui("Stars0", "11").rect.x, 0);
		Play.Press("Left");
		Game.Wait(1.5f);
		Assert.Null(Play.Gui("Left"));
		Assert.Equal(40, Play.Gui("Stars0", "1").rect.x, 0);
	}

	[Fact]
	public void BackAndEscapeReturnToTheMainScreen () {
		Game.Start("GamePlay");
		Game.Wait(1.5f);
		Play.Press("Back");
		Game.Wait(1.5f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Game.Wait(0.1f);
		Assert.Equal(1, Play.Logged("movie SMW_3.mp4"));
		Host.LoadNow("GamePlay");
		Game.Key(KeyCode.Escape);
		// Escape from level select stores ShowVideo as no at once. The key reads yes again after
		// the main screen has run 0.1 s.
		Assert.Equal("no", PlayerPrefs.GetString("ShowVideo", "yes"));
		Game.Wait(1.5f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Game.Wait(0.1f);
		Assert.Equal(1, Play.Logged("movie SMW_3.mp4"));
		Assert.Equal("yes", PlayerPrefs.GetString("ShowVideo", "yes"));
	}

	[Fact]
	public void ScoreCountsDownAndFreezesAtAPauseOrAnEnd () {
		Game.Start("Level01");
		PlayerPrefs.SetInt("TotalScore", 1234);
		Game.Wait(2.5f);
		// After 2.5 s the score reads 0990, padded to four digits, and TotalScore is shown as
		// stored. The score stays at 0990 while paused.
		Assert.Equal("得分了: 0990", Play.Gui("Score").text);
		Assert.Equal("总 : 1234", Play.Gui("Total").text);
		Play.Press("Pause");
		Game.Wait(1);
		Assert.Equal("得分了: 0990", Play.Gui("Score").text);
		Play.Press("Resume");
		MainMenu.YouLose = true;
		Game.Wait(1);
		// Once YouLose is set, the score stays at 990.
		Assert.Equal(990, Play.Get<MainMenu>("Main Camera").Score, 0);
	}

	[Fact]
	public void PauseResumesRestartsOrLeavesTheLevel () {
		Game.Start("Level01");
		Play.Press("Pause");
		// Pause sets timeScale to 0, and Resume sets it back to 1.
		Assert.Equal(0, Time.timeScale);
		Play.Press("Resume");
		Assert.Equal(1, Time.timeScale);
		Assert.NotNull(Play.Gui("Pause"));
		var menu = Play.Get<MainMenu>("Main Camera");
		Play.Press("Pause");
		Play.Press("Restart");
		// Restart reloads the level, so Main Camera carries a new MainMenu.
		Assert.NotSame(menu, Play.Get<MainMenu>("Main Camera"));
		Play.Press("Pause");
		Play.Press("Menu");
		Game.Wait(1.5f);
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Host.LoadNow("Level01");
		Game.Wait(0.1f);
		Play.Press("Pause");
		// Escape while paused leaves for GamePlay, as the Menu button does.
		Game.Key(KeyCode.Escape);
		Game.Wait(1.5f);
		Assert.Equal("GamePlay", Application.loadedLevelName);
	}

	[Fact]
	public void WinSavesUnlocksAndOffersTheNextLevel () {
		Game.Start("Level05");
		PlayerPrefs.SetInt("TotalScore", 2000);
		PlayerPrefs.SetInt("SLevel05", 500);
		Game.Wait(1);
		MainMenu.YouWin = true;
		Game.Wait(1);
		Assert.Equal(1, Play.Logged("play Sounds/level_success vol 1"));
		Assert.Equal("Open", PlayerPrefs.GetString("Level06", "Locked"));
		var score = (int)Play.Get<MainMenu>("Main Camera").Score;
		Assert.Equal(score, PlayerPrefs.GetInt("SLevel05", 0));
		// The old SLevel05 share of 500 leaves the total of 2000, giving 1500 + score. SLevel05
		// becomes the new score.
		Assert.Equal(1500 + score, PlayerPrefs.GetInt("TotalScore", 0));
		Assert.NotNull(Play.Gui("LevelCleared/Star3"));
		// The two LableText labels show the score first and then the new total.
		Assert.Equal(new[] { "你的分数: " + score, "总 : " + (1500 + score) }, GUI.drawn.Where(d => d.name == "LableText").Select(d => d.text));
		Play.Press("Retry");
		Assert.Equal("Level05", Application.loadedLevelName);
		MainMenu.YouWin = true;
		Game.Wait(0.1f);
		Play.Press("Next");
		Assert.Equal("Level06", Application.loadedLevelName);
	}

	[Fact]
	public void WinOnTheLastLevelShowsComingSoon () {
		Game.Start("Level20");
		MainMenu.YouWin = true;
		Game.Wait(0.1f);
		// Level20 draws no Next button, and ComingSoon leads to GamePlay.
		Assert.Null(Play.Gui("Next"));
		Play.Press("ComingSoon");
		Game.Wait(1.5f);
		Assert.Equal("GamePlay", Application.loadedLevelName);
	}

	[Fact]
	public void LoseShowsZeroAndOffersLevelsOrRetry () {
		Game.Start("Level01");
		PlayerPrefs.SetInt("TotalScore", 700);
		MainMenu.YouLose = true;
		Game.Wait(1);
		Assert.Equal(1, Play.Logged("play Sounds/level_failure vol 1"));
		// A loss shows a score of 0 and the unchanged total of 700.
		Assert.Equal(new[] { "你的分数: 0", "总: 700" }, GUI.drawn.Where(d => d.name == "LableText").Select(d => d.text));
		Play.Press("Retry");
		Assert.Equal("Level01", Application.loadedLevelName);
		MainMenu.YouLose = true;
		Game.Wait(0.1f);
		Play.Press("Levels");
		Game.Wait(1.5f);
		Assert.Equal("GamePlay", Application.loadedLevelName);
	}

	[Fact]
	public void SettingsSwitchSoundAndMusicShowHelpAndGoBack () {
		Game.Start("MainMenu");
		Play.Press("SettingButton");
		Assert.Equal(1, Play.Logged("play Sounds/help_menu vol 1"));
		Game.Wait(0.3f);
		// At 0.3 s the slide menu is 300 to 350 pixels tall. Its buttons are pressed after 1.5 s
		// in total.
		Assert.InRange(Play.Gui("SettingsButton/slide_menu").rect.height, 300, 350);
		Game.Wait(1.2f);
		Play.Press("AudioOn");
		// AudioOn and AudioOff store 0 and 1 under Audio. MusicOn mutes BgMusic, and MusicOff
		// stores 0.11 under Music.
		Assert.Equal(0, PlayerPrefs.GetFloat("Audio", 1));
		Play.Press("AudioOff");
		Assert.Equal(1, PlayerPrefs.GetFloat("Audio", 0));
		Play.Press("MusicOn");
		Assert.Equal(0, GameObject.Find("BgMusic").audio.volume);
		Play.Press("MusicOff");
		Assert.Equal(0.11f, PlayerPrefs.GetFloat("Music", 0));
		Play.Press("Help");
		Assert.NotNull(Play.Gui("help/3"));
		// A tap at 1200,100 closes the help page.
		Game.Tap(1200, 100);
		Assert.Null(Play.Gui("help/3"));
		Play.Press("Back");
		Assert.True(MainPlayScreen.quit_Boolean);
		// Back from settings goes one step up: from GamePlay to MainMenu, and from Level01 to
		// GamePlay.
		foreach (var scene in new[] { "GamePlay", "Level01" }) {
			Host.LoadNow(scene);
			Game.Wait(0.1f);
			Play.Press("SettingButton");
			Game.Wait(1.5f);
			Play.Press("Back");
			Game.Wait(1.5f);
			Assert.Equal(scene == "GamePlay" ? "MainMenu" : "GamePlay", Application.loadedLevelName);
		}
		// Two presses open and close the settings menu, so Help is not drawn after 1 s.
		Play.Press("SettingButton");
		Play.Press("SettingButton");
		Game.Wait(1);
		Assert.Null(Play.Gui("Help"));
	}
}
