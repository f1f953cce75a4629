/*
 * Calls MainMenu and LevelSelection methods directly, without buttons. It checks score and star
 * bookkeeping in SaveScore, unlocking and loading the next level, and how level selection turns
 * stored keys into its arrays.
 */
using UnityEngine;
using Xunit;

public class Rules {
	/// <summary>
	/// By these rows, stars are 3 above 800, 2 above 600, 1 above 100 and 0 otherwise.
	/// </summary>
	[Theory]
	[InlineData("Level05", 801, 3, "05")]
	[InlineData("Level05", 800, 2, "05")]
	[InlineData("Level12", 601, 2, "12")]
	[InlineData("Level12", 600, 1, "12")]
	[InlineData("Level05", 101, 1, "05")]
	[InlineData("Level12", 100, 0, "12")]
	public void SaveScoreReplacesTheLevelsShareAndCountsStars (string level, float score, int stars, string key) {
		Game.Start(level);
		PlayerPrefs.SetInt("TotalScore", 2500);
		PlayerPrefs.SetInt("SLevel" + key, 700);
		var menu = Play.Get<MainMenu>("Main Camera");
		menu.Score = score;
		menu.SaveScore();
		// The level's old share leaves the total: for the first row, 2500 - 700 + 801 = 2601.
		Assert.Equal(2500 - 700 + (int)score, PlayerPrefs.GetInt("TotalScore", 0));
		Assert.Equal((int)score, PlayerPrefs.GetInt("SLevel" + key, 0));
		Assert.Equal(stars, PlayerPrefs.GetInt("StarLevel" + key, -1));
	}

	[Fact]
	public void Level09OpensAndLoadsLevel10 () {
		Game.Start("Level09");
		var menu = Play.Get<MainMenu>("Main Camera");
		menu.LevelUnlocked();
		// LevelUnlocked stores Level10 as Open, and LoadNextLevel has loaded Level10 after one
		// frame.
		menu.LoadNextLevel();
		Host.Frame();
		Assert.Equal("Open", PlayerPrefs.GetString("Level10", "Locked"));
		Assert.Equal("Level10", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectionShowsOpenLevelsWithStarsAndLockedOnesBlank () {
		Game.Start("Intro");
		PlayerPrefs.SetString("Level03", "Open");
		PlayerPrefs.SetInt("StarLevel03", 2);
		Host.LoadNow("GamePlay");
		var select = Play.Get<LevelSelection>("Main Camera");
		// Level01 counts as open with no stored key. A locked level gets 4 in bOpen and an empty
		// label, while an open one gets its stored stars and its number.
		Assert.Equal(new[] { true, false, true }, select.levelLock[..3]);
		Assert.Equal(new[] { 0, 4, 2 }, select.bOpen[..3]);
		Assert.Equal(new[] { "1", "", "3" }, select.levelNum[..3]);
	}
}
