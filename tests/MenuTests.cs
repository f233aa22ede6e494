/*
 * Drives the menu scenes with scripted taps, waits and device settings, then checks the text Play
 * returns for scene loads, sounds, banners and opened links, along with saved settings, page
 * positions, locks and stars. Restart begins a fresh game inside a test to show which settings
 * persist.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The title, settings, how-to-play, level select and loading screens.</summary>
public class MenuTests : World
{
	[Fact]
	public void TitlePlaysMusicShowsThePhoneBannerAndOpensEachScreen()
	{
		string shown = Play("wait 0.02");
		Assert.Contains("sound music", shown);
		Assert.Contains("banner BANNER", shown);
		Assert.Contains("open market://search?q=pub:WelbeVel", Play("tap moregames"));
		Assert.Contains("scene levelselect", Play("tap start"));
		Assert.Contains("scene gamecover", Play("tap back"));
		Assert.Contains("scene gamesetting", Play("tap setting"));
		Assert.Contains("scene gamecover", Play("tap back"));
		Assert.Contains("scene howtoplay", Play("tap help"));
	}

	[Fact]
	public void TitleOnATabletShowsTheLargeBanner()
	{
		// The device command runs before the title's first frame and makes it ask for the 300x250
		// banner instead of BANNER.
		Assert.Contains("banner PORTRAIT_300X250", Play("device 0 2", "wait 0.02"));
	}

	[Fact]
	public void SettingsSwitchesAreSavedAsTextAndHoldAfterARestart()
	{
		Play("tap setting", "wait 0.1");
		SoundButton music = Find<SoundButton>("music");
		Assert.True(music.isOn);
		Assert.Contains("stop all", Play("tap music", "wait 0.6"));
		// Switching off turns the ring to 180 degrees and moves the handle to x 5.
		Assert.Equal(180, music.huan.localRotation.eulerAngles.z, 1);
		Assert.Equal(5, music.handl.localPosition.x, 3);
		Play("tap sound");
		// The settings file holds one name=value text line per switch.
		Assert.Equal(new[] { "isMusicOn=False", "isSoundOn=False" }, File.ReadAllLines(PlayerPrefs.file));
		Assert.DoesNotContain("sound music", Play("tap back"));

		Restart();
		Play("tap setting", "wait 0.1");
		Assert.False(Find<SoundButton>("music").isOn);
		Assert.False(Find<SoundButton>("sound").isOn);
		Assert.Equal(5, Find<SoundButton>("sound").handl.localPosition.x, 3);
		// After Restart both switches read back off, and turning music on plays it at once.
		Assert.Contains("music music", Play("tap music"));
		Assert.True(Main.GetSingle().isMusicOn);
	}

	[Fact]
	public void HelpPagesStopAtTheFirstAndTheLastPage()
	{
		// Tapping left on the first page keeps page 0 at offset 0.
		Play("tap help", "tap left", "wait 0.6");
		LevelSelectCtrl pager = Find<LevelSelectCtrl>("help");
		Assert.Equal(0, pager.nowPage);
		Assert.Equal(0, pager.level.position.x);
		// Four right taps stop at page 3, the last, at -120, which is 40 per page; only the
		// current page's point drops the trailing 1.
		Play("tap right", "tap right", "tap right", "tap right", "wait 0.6");
		Assert.Equal(3, pager.nowPage);
		Assert.Equal(-120, pager.level.position.x, 1);
		Assert.Equal(new[] { "how to paly_Point1", "how to paly_Point1", "how to paly_Point1", "how to paly_Point" }, System.Array.ConvertAll(pager.plist, p => p.spriteName));
		Play("tap left");
		Assert.Equal("how to paly_Point", pager.plist[2].spriteName);
		Assert.Contains("scene gamecover", Play("tap back"));
	}

	[Fact]
	public void LevelSelectShowsLocksAndStarsAndStartsOnlyUnlockedLevels()
	{
		// Level7 gets 2 stars before the level select opens, so it shows unlocked with two lit
		// stars.
		PlayerPrefs.SetInt("Level7", 2);
		Play("tap start");
		// Opening the level select stores 0 for Level1, which unlocks the first level.
		Assert.Equal(0, PlayerPrefs.GetInt("Level1", -1));
		LevelItem first = Find<LevelItem>("level1"), locked = Find<LevelItem>("level3"), won = Find<LevelItem>("level7");
		Assert.Equal("1", first.numbertxt.Text);
		Assert.Equal("7", won.numbertxt.Text);
		Assert.True(first.stars[0].gameObject.activeSelf);
		Assert.Equal("level select_nostar", first.stars[0].spriteName);
		Assert.False(locked.stars[0].gameObject.activeSelf);
		Assert.True(locked.levellock.gameObject.activeSelf);
		Assert.False(won.levellock.gameObject.activeSelf);
		Assert.Equal(new[] { "level select_star", "level select_star", "level select_nostar" }, System.Array.ConvertAll(won.stars, s => s.spriteName));

		// Level3 is locked, so the tap keeps the scene.
		Play("tap level3");
		Assert.Equal("levelselect", Application.loadedLevelName);
		Play("tap right", "wait 0.6");
		Assert.Equal(-40, Find<LevelSelectCtrl>("levelselect").level.position.x, 1);
		Assert.Equal("how to paly_Point", Find<tk2dSprite>("point2").spriteName);
		Assert.Contains("scene loading", Play("tap level7"));
		Assert.Equal(7, Main.GetSingle().nowlevel);
	}

	[Fact]
	public void LoadingShowsTheInterstitialThenLoadsTheLevelAfterThreeSeconds()
	{
		Assert.Contains("interstitial", Play("tap start", "tap level1"));
		Loading loading = Find<Loading>("loading");
		// At 2.98 s no load has begun; by 3.02 s it shows 25% with a bar 43 wide.
		Play("wait 2.98");
		Assert.Null(loading.loadingdata);
		Play("wait 0.04");
		Assert.Equal("25%", loading.loadingtxt.Text);
		Assert.Equal(43, loading.loadingbar.dimensions.x);
		Assert.Contains("scene Level1", Play("wait 0.1"));
	}
}
