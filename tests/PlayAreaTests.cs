/*
 * Drives levels through the host's commands and checks the play screen: truck and checkpoint
 * set-up, pedals and gears, three steering modes, sensitivity, parking, stored results, crashes,
 * pause, dialogs, camera, engine pitch and wheel meshes. Each test inherits a fresh game from
 * Game, usually enters a level with ToLevel, then mixes Do commands such as press, release, speed,
 * key, wait and ground with reads of the playarea script on MainCamera.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayAreaTests : Game
{
	/// <summary>
	/// Trucks are one-based in scene paths but zero-based in playarea.UserTruck, so level 2's
	/// Truck_2 is UserTruck[1].
	/// </summary>
	static CarDriver Driver(int truck) { return Get<CarDriver>("Truck_" + truck); }
	static WheelCollider Wheel(string name) { return Get<WheelCollider>("Truck_1/" + name); }

	[Fact]
	public void LevelSetUpShowsItsTruckSpotCheckpointTimerControlsAndSound()
	{
		ToLevel(2);
		playarea pa = Play;
		// Only the second of four trucks is active on level 2, placed at x 10 and turned 15
		// degrees about y.
		Assert.Equal(new[] { false, true, false, false }, Array.ConvertAll(pa.UserTruck, t => t.activeSelf));
		Assert.Equal(new Vector3(10, 0, 0), pa.UserTruck[1].transform.position);
		Assert.Equal(15, pa.UserTruck[1].transform.eulerAngles.y, 3);
		Assert.Equal(100, pa.targetTime);
		Assert.Equal(new[] { true, false }, pa.LevelPoints.ConvertAll(p => p.gameObject.activeSelf));
		Assert.True(Player.Find("ParkingPlace/Level2").activeSelf);
		Assert.False(Player.Find("ParkingPlace/Level1").activeSelf);
		Assert.Equal("LevelT2", pa.LevelImg.texture.name);
		Assert.True(pa.SteeringImg.enabled);
		Assert.False(pa.LeftImg.enabled);
		Assert.Equal("SteeringT1", pa.SteeringB.texture.name);
		// Bar 6 is lit and bar 7 is not, so a fresh game starts at sensitivity 6.
		Assert.Equal(pa.SensivityOnT, pa.SensivityR[6].texture);
		Assert.NotEqual(pa.SensivityOnT, pa.SensivityR[7].texture);
		BGSound sound = Get<BGSound>("forSound");
		Assert.True(sound.playarea1.isPlaying && sound.BusIdle.isPlaying && !sound.BackGroundSound.isPlaying);
		Assert.Equal(300, sound.MAXSPEED);
		// After 2.1 seconds the clock shows two whole seconds and the level score reads 198.
		Do("wait 2.1");
		Assert.Equal("00:02", pa.Timer.text);
		Assert.Equal(198, pa.ScoreL);
	}

	[Fact]
	public void SavedSensitivityReachesThisLevelsTruck()
	{
		// Restart writes into the same PlayerPrefs file before starting again, so Truck_2 gets
		// tilt 45 and the steering limit 252, while the unused UserTruck[0] keeps 50.
		Restart(("Sensivity", 0), ("FirstTimeSensivity", 50), ("UserTruck", 0));
		ToLevel(2);
		Assert.Equal(45, Driver(2).tiltangle);
		Assert.Equal(50, Play.UserTruck[0].GetComponent<CarDriver>().tiltangle);
		Assert.Equal(252, Get<SteeringWheel>("MainCamera").maximumSteeringAngle);
	}

	[Fact]
	public void PedalDrivesForwardInGearOneAndBackInGearThreeOnly()
	{
		ToLevel(1);
		// GearClick cycles four states: at first the pedal only brakes at 30, after one click it
		// drives with 300 torque and a forward force of 300, after two reverse is 2 and it brakes,
		// after three it drives backward at -150, and a fourth returns reverse to 0.
		Do("press UI_Element");
		Assert.Equal(0, Wheel("RearLeftWheel").motorTorque);
		Assert.Equal(30, Wheel("RearLeftWheel").brakeTorque);
		Do("release UI_Element", "click MainCamera GearClick", "press UI_Element");
		Assert.Equal(300, Wheel("RearLeftWheel").motorTorque);
		Assert.Equal(0, Driver(1).rb.force.x);
		Assert.Equal(300, Driver(1).rb.force.z);
		Do("release UI_Element", "click MainCamera GearClick", "press UI_Element");
		Assert.Equal(2, Driver(1).reverse);
		Assert.Equal(0, Wheel("RearLeftWheel").motorTorque);
		Assert.Equal(30, Wheel("RearLeftWheel").brakeTorque);
		Do("release UI_Element", "click MainCamera GearClick", "press UI_Element");
		Assert.Equal(-150, Wheel("FrontRightWheel").motorTorque);
		Do("press UI_Element1");
		Assert.Equal(50, Wheel("FrontRightWheel").brakeTorque);
		Do("release UI_Element1", "release UI_Element", "click MainCamera GearClick", "key up down");
		Assert.Equal(0, Driver(1).reverse);
		Assert.Equal(300, Wheel("RearRightWheel").motorTorque);
	}

	[Fact]
	public void DirectionChangesBrakeTheRearFirstAndTopSpeedCutsTheDrive()
	{
		ToLevel(1);
		// Pressing against the direction of travel, down at 20 or up at -20, brakes only the rear
		// wheels at 50 with no drive.
		Do("speed Truck_1 20", "key down down");
		Assert.Equal(50, Wheel("RearLeftWheel").brakeTorque);
		Assert.Equal(0, Wheel("FrontLeftWheel").brakeTorque);
		Assert.Equal(0, Wheel("RearLeftWheel").motorTorque);
		Do("key down up", "speed Truck_1 -20", "key up down");
		Assert.Equal(50, Wheel("RearRightWheel").brakeTorque);
		Assert.Equal(0, Wheel("RearRightWheel").motorTorque);
		// At 301 the drive is cut and 30 brake holds; at 299 full torque returns, and releasing
		// the key leaves 30 brake.
		Do("speed Truck_1 301");
		Assert.Equal(0, Wheel("RearRightWheel").motorTorque);
		Assert.Equal(30, Wheel("FrontRightWheel").brakeTorque);
		Do("speed Truck_1 299");
		Assert.Equal(300, Wheel("RearRightWheel").motorTorque);
		Do("key up up");
		Assert.Equal(0, Wheel("RearRightWheel").motorTorque);
		Assert.Equal(30, Wheel("RearRightWheel").brakeTorque);
	}

	[Fact]
	public void SteeringWheelTurnsTheFrontWheelsWithinItsLimitAndReturns()
	{
		ToLevel(1);
		// Dragging 140 left turns the wheel image to 140 about z and the front wheels to -22; the
		// wait lets the update apply the drag.
		Do("press SteeringImg", "drag SteeringImg -140 0", "wait 0.04");
		Assert.Equal(-22, Wheel("FrontLeftWheel").steerAngle, 3);
		Assert.Equal(140, Play.SteeringImg.transform.localEulerAngles.z, 3);
		// A 2000 drag passes the limit, so the expected angle is 268 over 280 times 44, about
		// 42.1, not proportional to 2000.
		Do("drag SteeringImg 2000 0", "wait 0.04");
		Assert.Equal(268 * 44f / 280, Wheel("FrontRightWheel").steerAngle, 3);
		Do("release SteeringImg", "wait 0.3");
		Assert.Equal(0, Wheel("FrontRightWheel").steerAngle);
		// button switches to left and right buttons and stearing switches back, storing Controller
		// 0; released steering returned to 0 within 0.3 seconds.
		Do("click MainCamera button");
		Assert.True(Play.LeftImg.enabled && Play.RightImg.enabled && !Play.SteeringImg.enabled);
		Assert.Equal("ButtonT1", Play.ButtonB.texture.name);
		Do("click MainCamera stearing");
		Assert.Equal(0, PlayerPrefs.GetInt("Controller"));
		Assert.True(Play.SteeringImg.enabled);
	}

	[Fact]
	public void ButtonsSteerBySpeedAndTiltSteersByTheAngleOfThePhone()
	{
		ToLevel(1);
		// From standstill LeftImg reaches -38 within 0.02 seconds, but at speed 400 the right key
		// gives only 10.
		Do("click MainCamera button", "press LeftImg", "wait 0.02");
		Assert.Equal(-38, Wheel("FrontLeftWheel").steerAngle);
		Do("release LeftImg", "speed Truck_1 400", "key right down");
		Assert.Equal(10, Wheel("FrontLeftWheel").steerAngle);
		// In tilt mode neither steering control is enabled, and a tilt of -0.5 steers to -24.5.
		Do("key right up", "click MainCamera tile", "tilt -0.5", "wait 0.04");
		Assert.False(Play.LeftImg.enabled || Play.SteeringImg.enabled);
		Assert.Equal("TiltT1", Play.TiltB.texture.name);
		Assert.Equal(-24.5f, Wheel("FrontRightWheel").steerAngle);
	}

	[Fact]
	public void SensitivityDialogPausesAndSetsTheSteering()
	{
		ToLevel(1);
		// The dialog pauses time at scale 0; one right click moves sensitivity from 6 to 7, lights
		// bar 7 and sets the limit 270, while tilt stays 50.
		Do("click MainCamera sensitivity");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Play.Sensitivity_Alert.enabled);
		Do("click MainCamera RightClickSensivity");
		Assert.Equal(Play.SensivityOnT, Play.SensivityR[7].texture);
		Assert.Equal(7, PlayerPrefs.GetInt("Sensivity"));
		Assert.Equal(270, Get<SteeringWheel>("MainCamera").maximumSteeringAngle);
		Assert.Equal(50, Driver(1).tiltangle);
		Do("click MainCamera close");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Play.Sensitivity_Alert.enabled);
	}

	[Fact]
	public void SensitivityStaysBetweenTheFirstAndLastBar()
	{
		ToLevel(1);
		// From 6, eight left clicks would reach -2 but stop at 0 with limit 252; eleven right
		// clicks from 0 would reach 11 but stop at 9 with limit 280.
		for (int i = 0; i < 8; i++)
			Do("click MainCamera LeftClickSensivity");
		Assert.Equal(0, PlayerPrefs.GetInt("Sensivity"));
		Assert.Equal(Play.SensivityOnT, Play.SensivityR[0].texture);
		Assert.Equal(252, Get<SteeringWheel>("MainCamera").maximumSteeringAngle);
		for (int i = 0; i < 11; i++)
			Do("click MainCamera RightClickSensivity");
		Assert.Equal(9, PlayerPrefs.GetInt("Sensivity"));
		Assert.Equal(280, Get<SteeringWheel>("MainCamera").maximumSteeringAngle);
	}

	[Fact]
	public void CheckpointsAreTakenInOrderWithASound()
	{
		ToLevel(1);
		// The first checkpoint hides, the second shows, the index becomes 1 and the collect sound
		// plays.
		Do("enter Truck_1 Level1/CheckPoint");
		Assert.Equal(new[] { false, true }, Play.LevelPoints.ConvertAll(p => p.gameObject.activeSelf));
		Assert.Equal(1, Play.IndexOfCheckPoints);
		Assert.True(Get<BGSound>("forSound").PointCollect.isPlaying);
		Do("enter Truck_1 Level1/CheckPoint");
		Assert.Equal(new[] { false, false }, Play.LevelPoints.ConvertAll(p => p.gameObject.activeSelf));
		Assert.Equal(2, Play.IndexOfCheckPoints);
	}

	[Fact]
	public void ParkingAfterTheCheckpointsCompletesTheLevel()
	{
		ToLevel(1);
		Do("click MainCamera GearClick", "press UI_Element", "speed Truck_1 20", "wait 1", "release UI_Element");
		TakeCheckPoints("Truck_1", 1);
		Do("speed Truck_1 0", "ground Truck_1 ParkingPlace/Level1", "wait 1");
		// One second on the place fills the bar half way, so it fills over two seconds; the bar
		// then hides, and the completed alert with an interstitial follows 1.5 seconds later.
		Assert.True(Play.ParkingBarShow.activeSelf);
		Assert.Equal(0.5f, Play.ParkingBar.fillAmount, 2);
		Do("wait 1");
		Assert.False(Play.ParkingBarShow.activeSelf);
		Assert.False(Play.LevelCompletedAlert.enabled);
		Do("wait 1.5");
		Assert.True(Play.LevelCompletedAlert.enabled);
		Assert.Contains("interstitial YOUR_INTERSTITIAL_AD_UNIT_ID shown", output.ToString());
		Do("wait 5");
		// The result stores 3 stars and a best time of 3, unlocks level 2, points ParkingPlace at
		// it, and stops the camera script and time.
		Assert.Equal("00:03", Get<Text>("LevelCompletedAlert/YourTime").text);
		Assert.Equal("01:40", Get<Text>("LevelCompletedAlert/TargetTime").text);
		Assert.Equal(3, PlayerPrefs.GetInt("StarScore1"));
		Assert.Equal(3, PlayerPrefs.GetInt("BestTime1"));
		Assert.Equal(2, PlayerPrefs.GetInt("unlockLevel"));
		Assert.Equal(2, PlayerPrefs.GetInt("ParkingPlace"));
		Assert.False(Get<CarCamera>("MainCamera").enabled);
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void ResultKeepsTheBestTimeScoreAndStarsOfEachLevel()
	{
		ToLevel(1);
		// Each tuple is the time and score fed to gameover, then the stored values expected.
		GameOver over = Get<GameOver>("MainCamera");
		(int time, int score, int stars, int bestTime, int highScore, int bestStars)[] runs =
		{
			(113, 4, 1, 113, 963, 1), (112, 1, 2, 112, 963, 2), (75, 100, 3, 75, 24075, 3), (80, 3, 2, 75, 24075, 3),
		};
		// Stars keeps each run's own rating while the per-level keys keep the best: the fourth run
		// earns 2 stars in 80 seconds, yet 3, 75 and 24075 stay.
		foreach (var run in runs)
		{
			Play.TimeS = run.time;
			Play.ScoreL = run.score;
			over.gameover();
			Assert.Equal(run.stars, PlayerPrefs.GetInt("Stars"));
			Assert.Equal(run.bestTime, PlayerPrefs.GetInt("BestTime1"));
			Assert.Equal(run.highScore, PlayerPrefs.GetInt("HighScore1"));
			Assert.Equal(run.bestStars, PlayerPrefs.GetInt("StarScore1"));
		}
		Play.ScoreL = 2;
		over.gameover();
		Assert.Equal(24075, PlayerPrefs.GetInt("HighScore1"));
	}

	[Fact]
	public void RetryReplaysTheLevelJustWonAndTheLastLevelKeepsItsPlace()
	{
		ToLevel(19);
		TakeCheckPoints("Truck_3", 19);
		Park("Truck_3", 19);
		// Winning level 19 points ParkingPlace at 20 and retry puts it back to 19 with Truck_3;
		// the last level leaves both keys at 20 and retry replays it with a reset clock.
		Assert.Equal(20, PlayerPrefs.GetInt("ParkingPlace"));
		Do("click MainCamera RetryClick", "wait 0.02");
		Assert.Equal(19, PlayerPrefs.GetInt("ParkingPlace"));
		Assert.True(Play.UserTruck[2].activeSelf);
		Do("click MainCamera home");
		ToLevel(20);
		TakeCheckPoints("Truck_4", 20);
		Park("Truck_4", 20);
		Assert.Equal(20, PlayerPrefs.GetInt("ParkingPlace"));
		Assert.Equal(20, PlayerPrefs.GetInt("unlockLevel"));
		Do("click MainCamera RetryClick", "wait 0.02");
		Assert.Equal(20, PlayerPrefs.GetInt("ParkingPlace"));
		Assert.True(Play.UserTruck[3].activeSelf);
		Assert.Equal(0, Play.TimeS);
	}

	[Fact]
	public void ParkingBeforeTheCheckpointsFailsTheLevel()
	{
		ToLevel(1);
		// Reaching the place with no checkpoints shows the clear-all alert for two seconds instead
		// of the bar, then fails without unlocking; the texts show 01:40, 00:00 and 71.
		Do("wait 1", "ground Truck_1 ParkingPlace/Level1");
		Assert.True(Play.ClearAllChecPoints.enabled);
		Assert.False(Play.ParkingBarShow.activeSelf);
		Do("wait 2");
		Assert.False(Play.ClearAllChecPoints.enabled);
		Assert.True(Play.LevelFailedAlert.enabled);
		Do("wait 1");
		Assert.Equal("01:40", Get<Text>("MainCamera/TargetTime").text);
		Assert.Equal("00:00", Get<Text>("MainCamera/BestTime").text);
		Assert.Equal("71", Get<Text>("MainCamera/Score").text);
		Assert.Equal(1, PlayerPrefs.GetInt("unlockLevel"));
	}

	[Fact]
	public void CrashShowsTheEffectAndBannerThenFailsOnce()
	{
		ToLevel(2);
		// A hit at speed 30 spawns one Collide clone where Truck_2 stands, stops it and plays the
		// crashed banner; a second hit adds none, and after two seconds the level fails and the
		// pedal no longer drives.
		Do("speed Truck_2 30", "hit Truck_2 Obstacle");
		GameObject effect = Player.Find("Collide(Clone)");
		Assert.Equal(new Vector3(10, 0, 0), effect.transform.position);
		Assert.Equal(Vector3.zero, Driver(2).rb.velocity);
		Assert.True(Play.Crashed.enabled && Play.Crashed.GetComponent<Animation>().isPlaying);
		Do("hit Truck_2 Obstacle");
		Assert.Single(Engine.objects.FindAll(go => go.name == "Collide(Clone)"));
		Do("wait 2");
		Assert.False(Play.Crashed.enabled);
		Assert.True(Play.LevelFailedAlert.enabled);
		Do("click MainCamera GearClick", "press UI_Element");
		Assert.Equal(0, Wheel("RearLeftWheel").motorTorque);
	}

	[Fact]
	public void PauseFreezesTimeUntilResume()
	{
		ToLevel(1);
		// Paused, two seconds pass without the clock moving; after resume one second counts.
		Do("click MainCamera pause", "wait 2");
		Assert.True(Play.Pause_Alert.enabled);
		Assert.Equal(0, Play.TimeS);
		Do("click MainCamera Resume", "wait 1");
		Assert.False(Play.Pause_Alert.enabled);
		Assert.Equal(1, Play.TimeS);
	}

	[Fact]
	public void SoundAndRateDialogsReplaceEachOther()
	{
		ToLevel(1);
		Do("click MainCamera sound");
		Assert.True(Play.Sound_Alert.enabled);
		Do("click MainCamera rateus");
		Assert.True(Play.RateUs_Alert.enabled && !Play.Sound_Alert.enabled);
		Do("click MainCamera closeall");
		Assert.False(Play.RateUs_Alert.enabled || Play.Sound_Alert.enabled);
	}

	[Fact]
	public void LeavingOrReplayingOpensTheChosenScreen()
	{
		ToLevel(1);
		Do("click MainCamera home");
		Assert.Contains("interstitial YOUR_INTERSTITIAL_AD_UNIT_ID shown", output.ToString());
		Assert.Equal("splash", Scene);
		ToLevel(1);
		// restart resets the clock; after a won level 1, restart opens level 2 with its truck,
		// while RetryClick replays level 1 and sets ParkingPlace back to 1.
		Do("wait 1.1", "click MainCamera restart");
		Assert.Equal(0, Play.TimeS);
		TakeCheckPoints("Truck_1", 1);
		Park("Truck_1", 1);
		Do("click MainCamera restart");
		Assert.True(Play.UserTruck[1].activeSelf);
		Do("click MainCamera RetryClick");
		Assert.True(Play.UserTruck[0].activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("ParkingPlace"));
	}

	[Fact]
	public void CameraFollowsBehindTurnsWhenReversingAndWidensWithSpeed()
	{
		ToLevel(1);
		Do("wait 1");
		Transform cam = Player.Find("MainCamera").transform;
		// At rest the camera sits 6.4 behind at 1.4 high; after reversing at -36 for three seconds
		// it is in front facing 180, and the field of view has widened from 60 to 65.
		Assert.Equal(-6.4f, cam.position.z, 2);
		Assert.Equal(1.4f, cam.position.y, 2);
		Do("speed Truck_1 -36", "wait 3");
		Assert.Equal(6.4f, cam.position.z, 1);
		Assert.Equal(180, cam.eulerAngles.y, 0);
		Assert.Equal(65, Get<Camera>("MainCamera").fieldOfView, 3);
		// One CamClick gives distance 1 and height 0.5 with a click sound; four clicks in all end
		// at 0.8.
		Do("click MainCamera CamClick");
		Assert.Equal(1f, Get<CarCamera>("MainCamera").distance);
		Assert.Equal(0.5f, Get<CarCamera>("MainCamera").height);
		Assert.True(Get<BGSound>("forSound").BTSound.isPlaying);
		Do("click MainCamera CamClick", "click MainCamera CamClick", "click MainCamera CamClick");
		Assert.Equal(0.8f, Get<CarCamera>("MainCamera").distance);
	}

	[Fact]
	public void EnginePitchFollowsTheSpeed()
	{
		ToLevel(1);
		// Both expected pitches equal the speed over 300: 150 gives 0.5, 60 gives 0.2.
		Do("speed Truck_1 150", "wait 0.02");
		Assert.Equal(0.5f, Get<BGSound>("forSound").EngineSound.pitch, 3);
		Do("speed Truck_1 60", "wait 0.02");
		Assert.Equal(0.2f, Get<BGSound>("forSound").EngineSound.pitch, 3);
	}

	[Fact]
	public void WheelMeshesSteerAndSpinWithTheirColliders()
	{
		ToLevel(1);
		// The front-left mesh follows the collider's -38 steer, read as 322 since Euler angles
		// wrap into 0 to 360.
		Do("click MainCamera button", "press LeftImg", "wait 0.04");
		Assert.Equal(322, Get<WheelAlignment>("Truck_1/FL").transform.eulerAngles.y, 2);
		Do("speed Truck_1 36");
		// The expected spin is 10 / (2π × 0.5) × 60 × 6 × 0.02, about 22.92, where 0.5 is the
		// collider's default radius.
		Assert.Equal(10 / (2 * Math.PI * 0.5) * 60 * 6 * 0.02, Get<WheelAlignment>("Truck_1/RR").rotationValue, 2);
	}

	[Fact]
	public void ButtonsKeepTheirSizeAgainstTheLayout()
	{
		ToLevel(1);
		Assert.Equal(new Vector2(150, 120), Play.GearMiddle.rectTransform.sizeDelta);
	}
}
