/*
 * Drives races with scripted input and checks the menus after a pause, a win or a loss: what they
 * show, what they save to PlayerPrefs, which scene they load, and the house ad. Each test starts a
 * race, or finishes one with Win(), then checks the text Play returns and the objects and
 * PlayerPrefs left behind.
 */
using UnityEngine;
using Xunit;

/// <summary>The pause, win and lose menus, the next level and the house ad.</summary>
public class MenuAfterRaceTests : World
{
	/// <summary>
	/// Holds the throttle until the win sound is reported, then lifts the finger and waits 3.1 s;
	/// tests that call it then find Race.ispause true.
	/// </summary>
	void Win()
	{
		StartRace();
		Play("down 1 throttle 0 3");
		PlayUntil("sound win");
		Play("up 1", "wait 3.1");
	}

	[Fact]
	public void PauseStopsTheRaceAndResumeGoesOn()
	{
		StartRace();
		Play("down 1 throttle 0 3", "wait 1");
		Transform ship = GameObject.Find("Ship").transform;
		Play("tap pause", "wait 0.6");
		// Sampled once the pause menu has opened; the next one-second wait must leave both the
		// clock and the ship's z unchanged.
		float clock = Race.gameTime, z = ship.position.z;
		Assert.Equal(1, Race.pause.transform.localScale.x, 3);
		Assert.Equal(1, Race.blackBg.transform.localScale.x);
		Assert.Equal("game_play", Race.pauseImage.image.spriteName);
		Assert.Equal(0, Find<DW_BoatController>("Ship").motosound.volume);
		Play("wait 1");
		Assert.Equal(clock, Race.gameTime);
		Assert.Equal(z, ship.position.z);

		Play("tap resume", "wait 1");
		Assert.Equal(0, Race.pause.transform.localScale.x, 3);
		Assert.Equal(0, Race.blackBg.transform.localScale.x);
		Assert.Equal("game_pause", Race.pauseImage.image.spriteName);
		Assert.Equal(1, Find<DW_BoatController>("Ship").motosound.volume);
		// The clock drops by more than 0.9 s in the one-second wait, so gameTime counts down the
		// time left.
		Assert.True(Race.gameTime < clock - 0.9f);
		Assert.True(ship.position.z > z);
	}

	[Fact]
	public void WinMenuLightsTheStarsSavesThemAndGoesOnToTheNextLevel()
	{
		Win();
		Assert.True(Race.ispause);
		string shown = Play("wait 4");
		Assert.Equal(3, System.Text.RegularExpressions.Regex.Matches(shown, "sound ding").Count);
		Assert.All(Race.winMenu.startlist, s => Assert.Equal(1, s.transform.localScale.x, 3));
		Assert.All(Race.winMenu.buttonlist, b => Assert.Equal(1, b.localScale.x, 3));
		Assert.Equal("Times:0s", Race.winMenu.timeTxt.Text);
		Assert.Equal(3, PlayerPrefs.GetInt("Level1", -1));
		Assert.Equal(0, PlayerPrefs.GetInt("Level2", -1));
		// Pausing over the win menu must not replay the star dings, and the pause panel stays at
		// scale 0.
		string after = Play("tap pause", "wait 1");
		Assert.DoesNotContain("sound ding", after);
		Assert.DoesNotContain("three:", after);
		Assert.Equal(0, Race.pause.transform.localScale.x);

		Assert.Contains("scene loading", Play("tap win_next"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(2, Main.GetSingle().nowlevel);
		Assert.Contains("scene Level2", Play("wait 3.2"));
		Assert.Contains("scene levelselect", Play("tap pause", "wait 0.6", "tap levels"));
		Assert.Equal("level select_star", Find<LevelItem>("level1").stars[2].spriteName);
		Assert.True(Find<LevelItem>("level2").stars[0].gameObject.activeSelf);
		Assert.False(Find<LevelItem>("level3").stars[0].gameObject.activeSelf);
	}

	[Fact]
	public void StarsFollowTheTimeLeftAWorseRunKeepsTheBestAndAWonLevelStaysUnlockedAsItWas()
	{
		StartRace();
		PlayerPrefs.SetInt("Level2", 3);
		// Pairs of time left and expected stars: 4.9 s gives 0, 5 s gives 1, 10 s gives 2, 15 s
		// gives 3; the final 5 s run comes after a three-star run and must keep 3.
		foreach ((float timeLeft, int stars) in new[] { (4.9f, 0), (5f, 1), (10f, 2), (15f, 3), (5f, 3) })
		{
			Race.gameTime = timeLeft;
			Race.winMenu.Show();
			Assert.Equal(stars, PlayerPrefs.GetInt("Level1", -1));
		}
		// Level2 already holds 3, so winning Level1 must not reset it to 0.
		Assert.Equal(3, PlayerPrefs.GetInt("Level2", -1));
	}

	[Fact]
	public void LastLevelGoesOnToTheTitle()
	{
		StartRace();
		// With nowlevel at 20, NextLevel loads the title.
		Main.GetSingle().nowlevel = 20;
		Race.NextLevel();
		Assert.Contains("scene gamecover", Play("wait 0.02"));
	}

	[Fact]
	public void LoseMenuRetriesOrLeavesForTheLevelsOrTheTitle()
	{
		foreach ((string button, string scene) in new[] { ("lose_retry", "loading"), ("lose_levels", "levelselect"), ("lose_home", "gamecover") })
		{
			Restart();
			StartRace();
			// With 0.1 s left, the race runs out within the 1.5 s wait.
			Race.gameTime = 0.1f;
			// The first tap changes nothing; the same tap after 1.2 s more leaves for the expected
			// scene.
			Play("wait 1.5", "tap " + button);
			Assert.Equal("Level1", Application.loadedLevelName);
			Play("wait 1.2", "tap " + button);
			Assert.Equal(scene, Application.loadedLevelName);
			Assert.Equal(1, Time.timeScale);
		}
	}

	[Fact]
	public void HouseAdShowsItsBannerOnceAndATapOpensItsLink()
	{
		Win();
		Play("wait 0.1");
		Assert.NotNull(GameObject.Find("housead"));
		Assert.Equal(300, ((Texture2D)Find<UITexture>("banner").material.mainTexture).width);
		Assert.Equal(250, ((Texture2D)Find<UITexture>("banner").material.mainTexture).height);
		Assert.Contains("open market://details?id=com.example.houseadgame", Play("tap banner", "wait 0.1"));
		// Showing the win menu again must not add a second house ad.
		Race.winMenu.Show();
		Play("wait 0.1");
		Assert.Single(Object.FindObjectsOfType<houseadnew>());
		Assert.Contains("bye ads", Play("wait 4", "tap win_home"));
	}
}
