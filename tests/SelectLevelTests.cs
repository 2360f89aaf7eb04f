/*
 * Checks the level select screen reached from the splash: locks, stars and scores read from
 * PlayerPrefs, which levels can start, the sliding panels and their arrows, the back buttons, the
 * return from play, and the loading bar that leads into play.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SelectLevelTests : Game
{
	[Fact]
	public void FirstRunUnlocksLevelOneAndShowsLocksStarsAndScores()
	{
		// Values stored before opening the screen show on level 1 only; level 2 has no texture and
		// an empty score.
		PlayerPrefs.SetInt("StarScore1", 2);
		PlayerPrefs.SetInt("HighScore1", 963);
		Do("click splash play");
		Assert.Equal(1, PlayerPrefs.GetInt("unlockLevel"));
		Assert.False(Get<RawImage>("LockImg1").enabled);
		Assert.True(Get<RawImage>("LockImg2").enabled);
		Assert.Equal("StarSetImg3", Get<RawImage>("StarImg1").texture.name);
		Assert.Null(Get<RawImage>("StarImg2").texture);
		Assert.Equal("963", Get<Text>("HighScore1").text);
		Assert.Equal("", Get<Text>("HighScore2").text);
	}

	[Fact]
	public void ComingBackFromPlayReappliesTheSoundStateOnce()
	{
		ToLevel(1);
		BGSound sound = Get<BGSound>("forSound");
		// Returning from play starts the background music, stops the play music and resets
		// SelectLevel to 0.
		Do("click MainCamera choose_level");
		Assert.Equal("select_level", Scene);
		Assert.True(sound.BackGroundSound.isPlaying);
		Assert.False(sound.playarea1.isPlaying);
		Assert.Equal(0, PlayerPrefs.GetInt("SelectLevel"));
	}

	[Fact]
	public void LevelsStartOnlyWhenUnlocked()
	{
		// A locked level leaves the screen open and ParkingPlace unset; after unlocking, the same
		// click starts loading.
		Do("click splash play", "click select_level Level2");
		Assert.Equal("select_level", Scene);
		Assert.Equal(0, PlayerPrefs.GetInt("ParkingPlace"));
		PlayerPrefs.SetInt("unlockLevel", 2);
		Do("click select_level Level2");
		Assert.Equal("LoadingCanvas", Scene);
		Assert.Equal(2, PlayerPrefs.GetInt("ParkingPlace"));
	}

	[Fact]
	public void NextOpensLoadingWithTheStoredLevel()
	{
		PlayerPrefs.SetInt("ParkingPlace", 1);
		Do("click splash play", "click select_level next");
		Assert.Equal("LoadingCanvas", Scene);
	}

	[Fact]
	public void PanelsSlideBothWaysWithTheArrowsDisabledForASecond()
	{
		// next1 slides both panels left and disables the arrows; Right is still off at 0.9 seconds
		// and back on at 1.0, and the two previous1 clicks set Panel1Right then Panel2Left.
		Do("click splash play", "click select_level next1");
		Assert.Equal("Panel1Left", Get<Animation>("Panel1").clip);
		Assert.Equal("Panel2Left", Get<Animation>("Panel2").clip);
		Assert.False(Get<Button>("Left").interactable);
		Do("wait 0.9");
		Assert.False(Get<Button>("Right").interactable);
		Do("wait 0.1");
		Assert.True(Get<Button>("Right").interactable);
		Do("click select_level previous1");
		Assert.Equal("Panel1Right", Get<Animation>("Panel1").clip);
		Do("click select_level previous1");
		Assert.Equal("Panel2Left", Get<Animation>("Panel2").clip);
	}

	[Fact]
	public void BackOpensTheSplashAndTheCarChoiceIsAskedFor()
	{
		Do("click splash play", "click select_level SelectLevelBackClick");
		// Loading choosecar only prints a load failure, so the screen stays.
		Assert.Contains("Scene 'choosecar' couldn't be loaded", output.ToString());
		Assert.Equal("select_level", Scene);
		Do("click select_level back");
		Assert.Equal("splash", Scene);
	}

	[Fact]
	public void LoadingBarFillsOnePercentATenthAndOpensPlayAtFull()
	{
		// The bar gains one percent each 0.1 seconds: 5% at 0.5, 99% at 9.98, 100% at 10.0, and
		// play opens at 10.02.
		Do("click splash play", "click select_level Level1", "wait 0.5");
		Assert.Equal("5%", Get<Text>("countertxt").text);
		Assert.Equal(0.05f, Get<Image>("LevelSCR").fillAmount, 3);
		Do("wait 9.48");
		Assert.Equal("99%", Get<Text>("countertxt").text);
		Do("wait 0.02");
		Assert.Equal("100%", Get<Text>("countertxt").text);
		Do("wait 0.02");
		Assert.Equal("MainCamera", Scene);
	}
}
