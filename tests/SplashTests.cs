/*
 * Checks the splash screen and what its choices carry into later screens and launches: sound
 * defaults on first run, the banner after a tenth of a second, music and effects switches, the
 * settings panel, play, exit and store links, and prefs that survive a restart.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SplashTests : Game
{
	[Fact]
	public void OpeningAppliesTheSoundDefaultsShowsTheBannerAfterATenthAndRunsTime()
	{
		// A fresh prefs file gets FCheck 50 and sound1 0, so music starts on.
		Assert.Equal(50, PlayerPrefs.GetInt("FCheck"));
		Assert.Equal(0, PlayerPrefs.GetInt("sound1"));
		Assert.True(Get<BGSound>("forSound").BackGroundSound.isPlaying);
		Assert.True(Get<RawImage>("music_on").enabled);
		Assert.Equal(1f, Time.timeScale);
		Assert.DoesNotContain("BANNER_AD_UNIT_ID shown", output.ToString());
		Do("wait 0.1");
		Assert.Contains("banner YOUR_BANNER_AD_UNIT_ID shown", output.ToString());
	}

	[Fact]
	public void MusicSwitchStopsAndRestartsTheMusicOnBothScreens()
	{
		BGSound sound = Get<BGSound>("forSound");
		// Music off stores sound1 1, so level 1 stays silent until the play screen's own switch
		// turns it on and stores soundImage 0.
		Do("click splash musicOnOff");
		Assert.False(sound.BackGroundSound.isPlaying);
		Assert.True(Get<RawImage>("music_off").enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("sound1"));
		ToLevel(1);
		Assert.False(sound.playarea1.isPlaying);
		Do("click MainCamera musicOnOff");
		Assert.True(sound.playarea1.isPlaying);
		Assert.True(Get<RawImage>("MainCamera/music_on").enabled);
		Assert.Equal(0, PlayerPrefs.GetInt("soundImage"));
	}

	[Fact]
	public void EffectsSwitchMutesClicksCheckpointsCameraAndEngine()
	{
		BGSound sound = Get<BGSound>("forSound");
		Do("click splash musicOnOff1");
		Assert.True(Get<RawImage>("sound_off").enabled);
		// Stopped by hand, BTSound can only be playing later if a click restarts it, which muted
		// effects prevent.
		sound.BTSound.Stop();
		Do("click splash play");
		Assert.False(sound.BTSound.isPlaying);
		Do("click select_level Level1", "wait 10.2");
		// With effects off the idle engine, camera click and checkpoint sound stay silent until
		// musicOnOff1 restores them.
		Assert.False(sound.BusIdle.isPlaying);
		Do("click MainCamera CamClick", "enter Truck_1 Level1/CheckPoint");
		Assert.False(sound.BTSound.isPlaying);
		Assert.False(sound.PointCollect.isPlaying);
		Do("click MainCamera musicOnOff1");
		Assert.True(sound.BusIdle.isPlaying);
		Assert.Equal(0, PlayerPrefs.GetInt("sound2"));
	}

	[Fact]
	public void SettingsPanelStopsTheAnimationUntilOk()
	{
		// The settings canvas stops the splash animation until ok closes it.
		Do("click splash setting");
		Assert.True(Get<Canvas>("setting_canvas").enabled);
		Assert.False(Get<Animation>("SplashAnim").isPlaying);
		Do("click splash ok");
		Assert.False(Get<Canvas>("setting_canvas").enabled);
		Assert.True(Get<Animation>("SplashAnim").isPlaying);
	}

	[Fact]
	public void PlayOpensTheLevelSelect()
	{
		Do("click splash play");
		Assert.Equal("select_level", Scene);
	}

	[Fact]
	public void ExitEndsTheGame()
	{
		Do("click splash exit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void LinksOpenTheStoreFromBothScreens()
	{
		// Each link opens once from each screen, so each store address appears twice.
		Do("click splash RateUS", "click splash MoreGame");
		ToLevel(1);
		Do("click MainCamera rateus", "click MainCamera RateYesClick");
		Assert.False(Play.RateUs_Alert.enabled);
		Do("click MainCamera MoreGame", "click MainCamera RateNoClick");
		string text = output.ToString();
		Assert.Equal(2, text.Split("OpenURL https://play.google.com/store/apps/details?id=YOUR_PACKAGE_NAME").Length - 1);
		Assert.Equal(2, text.Split("OpenURL https://play.google.com/store/apps/developer?id=Zenrofen+Studios").Length - 1);
	}

	[Fact]
	public void LaterLaunchesKeepTheStoredChoicesAndTheSensitivity()
	{
		Do("click splash musicOnOff", "click splash musicOnOff1");
		// Restart keeps the same PlayerPrefs file, so both switches stay off, and Sensivity 2
		// lights bar 2 in play.
		Restart(("Sensivity", 2), ("FirstTimeSensivity", 50));
		Assert.False(Get<BGSound>("forSound").BackGroundSound.isPlaying);
		Assert.True(Get<RawImage>("music_off").enabled);
		Assert.True(Get<RawImage>("sound_off").enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("sound1"));
		ToLevel(1);
		Assert.Equal(Play.SensivityOnT, Play.SensivityR[2].texture);
		Assert.NotEqual(Play.SensivityOnT, Play.SensivityR[3].texture);
		Assert.Equal(2, PlayerPrefs.GetInt("Sensivity"));
	}
}
