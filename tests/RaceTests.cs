/*
 * Drives the first race through scripted touches, taps and waits, then checks the race controller,
 * the boat, the pickups, the cameras and the lines the program printed. Each test begins with
 * StartRace, and World gives each test a fresh world. Control touches take a finger number, a
 * control name and two coordinates. The Race property reaches the shared race controller, and Find
 * reaches named objects. PlayUntil advances the game in 0.02 second frames until a printed line
 * shows up.
 */
using UnityEngine;
using Xunit;

/// <summary>The race: controls, boat, pickups, boundaries, the clock and the door.</summary>
public class RaceTests : World
{
	[Fact]
	public void ThrottleGivesTheDirectionByTheFingersHeightAndViewFlips()
	{
		StartRace();
		PowerCtrl power = Race.motodir;
		// A finger above the throttle gives direction 1 and one below gives -1, while 0.5 is near
		// enough to the middle to give 0.
		Play("down 1 throttle 0 3");
		Assert.Equal(1, power.dir);
		Assert.Equal("game_Handle", power.image.spriteName);
		Assert.True(Find<ShipCtrlor>("throttle").isPress);
		Play("move 1 throttle 0 -3");
		Assert.Equal(-1, power.dir);
		Assert.Equal("game_Handle2", power.image.spriteName);
		Play("move 1 throttle 0 0.5");
		Assert.Equal(0, power.dir);
		Assert.Equal("game_Handle1", power.image.spriteName);
		// Lifting the finger returns the handle to neutral, even from the forward position.
		Play("move 1 throttle 0 3", "up 1");
		Assert.Equal(0, power.dir);
		Assert.Equal("game_Handle1", power.image.spriteName);
		Assert.False(Find<ShipCtrlor>("throttle").isPress);
		Play("tap view");
		Assert.True(Race.isFristCamera);
		Play("tap view");
		Assert.False(Race.isFristCamera);
	}

	[Fact]
	public void WheelTurnsByTheAngleSweptClampedAndSpringsBack()
	{
		StartRace();
		PanCtrl wheel = Race.shipdir;
		// Finger 3 starts at (30,0), which leaves the wheel at 0, so only finger 2 steers.
		Play("down 3 wheel 30 0", "move 3 wheel 30 30");
		Assert.Equal(0, wheel.angle);
		// Sweeping from (4,-4) to (4,4) turns the point from -45 to +45 degrees, giving 90 degrees
		// and a direction value of 1.
		Play("down 2 wheel 4 -4", "move 2 wheel 4 4");
		Assert.Equal(90, wheel.angle, 2);
		Assert.Equal(1, wheel.dirvalue, 3);
		Assert.Equal(90, wheel.transform.eulerAngles.z, 2);
		// Moving to (1,4) sweeps about 31 more degrees, but the wheel stays clamped at 90 and that
		// extra is lost. The next move back to (4,-4) sweeps about -121 degrees, which leaves -31.
		Play("move 2 wheel 1 4");
		Assert.Equal(90, wheel.angle, 2);
		Play("move 2 wheel 4 -4");
		Assert.Equal(-31, wheel.angle, 0);
		Play("up 2", "wait 1");
		Assert.InRange(wheel.angle, -1, 1);
	}

	[Fact]
	public void BoatSpeedsUpBrakesCoastsAndTurnsOnlyAboveThirty()
	{
		Assert.Contains("play motor", StartRace());
		DW_BoatController boat = Find<DW_BoatController>("Ship");
		Track track = Find<Track>("Track");
		// The wheel is held at full turn, yet the boat keeps a yaw of 0 until its speed passes
		// thirty.
		Play("down 1 wheel 4 -4", "move 1 wheel 4 4", "down 2 throttle 0 3", "wait 0.9");
		Assert.InRange(boat.MovementSpeed, 25, 30);
		Assert.Equal(0, boat.transform.eulerAngles.y);
		Play("wait 0.5");
		Assert.InRange(boat.transform.eulerAngles.y, 180, 359.9f);
		Assert.InRange(boat.MovementSpeed, 40, 45);
		// The track speed follows the boat's speed as a fraction of its maximum, times two.
		Assert.Equal(boat.MovementSpeed / boat.movementSpeedMax * 2, track.speed, 1);
		Play("move 2 throttle 0 -3", "wait 0.5");
		Assert.InRange(boat.MovementSpeed, 25, 30);
		Play("up 2", "wait 0.5");
		Assert.InRange(boat.MovementSpeed, 17, 22);
		Vector3 behind = boat.transform.position - Find<ShipCamera>("shipcamera").transform.position;
		// The horizontal distance from the camera to the boat must be between 5 and 20, compared
		// as squares.
		Assert.InRange(behind.z * behind.z + behind.x * behind.x, 25, 400);
	}

	[Fact]
	public void FullThrottleTakesEachPickupOnceAndWinsAtTheDoor()
	{
		StartRace();
		DW_BoatController boat = Find<DW_BoatController>("Ship");
		Play("down 1 throttle 0 3");
		string run = PlayUntil("sound boost");
		Assert.Equal(250, boat.movementSpeedMax);
		Assert.True(Find<ItemCtrl>("boost").isover);
		// The boost pickup is marked over at once, and its object is gone about a second later.
		Play("wait 1.1");
		Assert.Null(GameObject.Find("boost"));
		run += Play("wait 2");
		Assert.Equal(150, boat.movementSpeedMax);
		run += PlayUntil("sound slowtime");
		Assert.Equal(80, boat.movementSpeedMax);
		float clock = Race.gameTime;
		run += PlayUntil("sound dolphin");
		Assert.InRange(Race.gameTime - clock, 4, 5);
		run += PlayUntil("sound win");
		Assert.Contains("sound hit", run);
		Assert.Contains("sound dead", run);
		// The boost sound appearing once shows that the pickup cannot be taken twice.
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(run, "sound boost"));

		clock = Race.gameTime;
		Assert.True(clock > 0);
		// After the win the race clock stops. The black background grows only between 2.9 and 3.1
		// seconds after that, and then time is paused.
		Play("wait 2.9");
		Assert.Equal(clock, Race.gameTime);
		Transform winCamera = GameObject.Find("WinCamera").transform;
		Vector3 toShip = boat.transform.position - winCamera.position, forward = winCamera.forward;
		Assert.True(winCamera.camera.enabled);
		// The cosine between the win camera's forward direction and the direction to the boat is
		// 1, so the camera looks straight at the boat.
		Assert.Equal(1, (toShip.x * forward.x + toShip.y * forward.y + toShip.z * forward.z) / System.MathF.Sqrt(toShip.x * toShip.x + toShip.y * toShip.y + toShip.z * toShip.z), 3);
		Assert.Equal(0, Find<BlackBg>("blackbg").transform.localScale.x);
		Play("wait 0.2");
		Assert.Equal(1, Find<BlackBg>("blackbg").transform.localScale.x);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void DoorIsNoWinAfterALoss()
	{
		StartRace();
		// With the loss set first, touching the door must not count as a win.
		Race.isLose = true;
		Find<DW_BoatController>("Ship").transform.position = GameObject.Find("door").transform.position;
		Assert.DoesNotContain("sound win", Play("wait 0.1"));
		Assert.False(Race.iswin);
	}

	[Fact]
	public void RunningOutCutsTheClockToThreeAndWarnsOnce()
	{
		StartRace();
		Play("down 1 wheel 4 -4", "move 1 wheel 4 4", "down 2 throttle 0 3");
		PlayUntil("play Warmming");
		// Running out cuts the clock to about three seconds. The warning hangs from the
		// tk2dCamera, and only one Des object exists a second later.
		Assert.InRange(Race.gameTime, 2.9f, 3);
		Transform warning = GameObject.Find("Warmming").transform;
		Assert.Equal("tk2dCamera", warning.parent.name);
		Assert.Equal(10, warning.localPosition.y, 3);
		Play("wait 1");
		Assert.Single(Object.FindObjectsOfType<Des>());
	}

	[Fact]
	public void ClockCountsDownAndTheLoseMenuShowsTwoSecondsAfterTheLoss()
	{
		StartRace();
		Play("wait 1");
		// The clock text shows whole seconds, cut down with a cast.
		Assert.Equal("Times:" + (int)Race.gameTime + "s", Race.timeTxt.Text);
		Play("wait 18.9");
		Assert.True(Race.isLose);
		Assert.Equal("Times:0s", Race.timeTxt.Text);
		Play("wait 1.9");
		Assert.Equal(0, Race.lose.transform.localScale.x);
		// The lose menu is still at scale 0 at 1.9 seconds after the loss and at full scale by 2.7
		// seconds.
		Play("wait 0.2", "wait 0.6");
		Assert.Equal(1, Race.blackBg.transform.localScale.x);
		Assert.Equal(1, Race.lose.transform.localScale.x, 3);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void RaceTakesTheBannerDownAndOnAPhoneOnceMoreAfterEightSeconds()
	{
		StartRace();
		AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.BANNER, AdmobAd.AdLayout.BottomCenter, false);
		// An ordinary banner is taken down between 7.7 and 8 seconds into the race.
		Assert.DoesNotContain("banner gone", Play("wait 7.7"));
		Assert.Contains("banner gone", Play("wait 0.3"));
		// After the device command, a 300x250 banner is still up 8.1 seconds after it loads.
		Play("device 0 2", "wait 8");
		AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.PORTRAIT_300X250, AdmobAd.AdLayout.BottomCenter, false);
		Assert.DoesNotContain("banner gone", Play("wait 8.1"));
	}
}
