/*
 * Checks the Loading, main menu, settings, level selection and stats scenes. It covers what a
 * first run saves, what a later run reads back, and which ad calls each screen writes to the
 * captured console. A Restart before reading PlayerPrefs shows what reached the prefs file.
 */
using UnityEngine;
using Xunit;

public class MenuTests : HostTest
{
	[Fact]
	public void LoadingSavesTheStartingValuesOnAFirstRunAndOpensTheMainMenuAfter3Seconds()
	{
		Engine.LoadScene("Loading");
		// The Loading scene is still showing at 2.9 s and has given way to the main menu by 3.1 s.
		Run("wait 2.9");
		Assert.Equal("Loading", Engine.SceneName);
		Run("wait 0.2");
		Assert.Equal("MainMenu", Engine.SceneName);
		Assert.True(Game.isMusic && Game.isSound);
		Assert.Contains("LoadAdNetworks", Output);
		Restart();
		// A first run saves one unlocked level, music and sound on, 10 coins and 5 of each item.
		Assert.Equal(1, PlayerPrefs.GetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED));
		Assert.Equal(1, PlayerPrefs.GetInt(Constants.PLAYER_PREF_MUSIC) & PlayerPrefs.GetInt(Constants.PLAYER_PREF_SOUND));
		Assert.Equal(10f, PlayerPrefs.GetFloat(Constants.PLAYER_PREF_COINS));
		Assert.Equal(5, PlayerPrefs.GetInt(Constants.PLAYER_PREF_AIRSTRIKE_COUNT));
		Assert.Equal(5, PlayerPrefs.GetInt(Constants.PLAYER_PREF_HELTH_KIT_COUNT));
	}

	[Fact]
	public void ALaterRunKeepsTheSavedValues()
	{
		StartGame();
		// Values saved after a first run are read back on the next, and the health kit count the
		// test left alone stays at 5.
		Saved(Constants.PLAYER_PREF_COINS, 42f, Constants.PLAYER_PREF_MUSIC, 0, Constants.PLAYER_PREF_LEVELS_UNLOCKED, 3);
		StartGame();
		Assert.Equal(42f, Player.coins);
		Assert.False(Game.isMusic);
		Assert.True(Game.isSound);
		Assert.Equal(3, Game.levelsUnlocked);
		Assert.Equal(5, Player.storeItems[ItemType.HealthKit].count);
	}

	[Fact]
	public void RemovedAdsLoadNoAdNetworksBannerOrInterstitial()
	{
		// With ads removed, neither the stats screen nor a level writes any ad call.
		Saved(Constants.PLAYER_PREF_STORE_REMOVE_ADS, 1);
		StartGame();
		Run("click StatsButton");
		Play(1);
		Assert.DoesNotContain("LoadAdNetworks", Output);
		Assert.DoesNotContain("showInterstitial", Output);
		Assert.DoesNotContain("StartAdMob", Output);
	}

	[Fact]
	public void MainMenuButtonsOpenLevelSelectionStoreAndStats()
	{
		// Each pair is a main menu button and the scene it opens; the menu is reloaded before each
		// click.
		foreach (string[] button in new[] { new[] { "PlayButton", "LevelSelection" }, new[] { "StoreButton", "Store" }, new[] { "StatsButton", "Stats" } })
		{
			Engine.LoadScene("MainMenu");
			Run("click " + button[0]);
			Assert.Equal(button[1], Engine.SceneName);
		}
	}

	[Fact]
	public void SettingsFlipSaveAndSwapTheButtonsAndMusicStopsAndStarts()
	{
		StartGame();
		Run("click music_on_button");
		Assert.False(Game.isMusic);
		Assert.Equal(0, PlayerPrefs.GetInt(Constants.PLAYER_PREF_MUSIC));
		Assert.True(Active("music_off_button") && !Active("music_on_button"));
		Assert.False(Find("BackgroundMusic").GetComponent<AudioSource>().isPlaying);
		Run("click music_off_button");
		Assert.True(Game.isMusic && Active("music_on_button"));
		Assert.True(Find("BackgroundMusic").GetComponent<AudioSource>().isPlaying);
		Run("click sound_on_button");
		Assert.False(Game.isSound);
		Assert.Equal(0, PlayerPrefs.GetInt(Constants.PLAYER_PREF_SOUND));
		Assert.True(Active("sound_off_button") && !Active("sound_on_button"));
	}

	[Fact]
	public void RemoveAdsChangesNothingUnpaidAndRemovesAdsOncePaid()
	{
		StartGame();
		// Unpaid, the purchase changes nothing and the button stays. Paid, ads are removed, the
		// button hides, the banner stops and the flag is saved.
		Run("click RemoveAds");
		Assert.Contains("removeads not paid", Output);
		Assert.False(Game.isRemovedAds);
		Assert.True(Active("RemoveAds"));
		StoreScript.PayPurchasesInTest(true);
		Run("click RemoveAds");
		Assert.True(Game.isRemovedAds);
		Assert.False(Active("RemoveAds"));
		Assert.Contains("StopAdMob", Output);
		Restart();
		Assert.Equal(1, PlayerPrefs.GetInt(Constants.PLAYER_PREF_STORE_REMOVE_ADS));
	}

	[Fact]
	public void LevelSelectionUnlocksLevelsAndPlaysTheChosenOneInItsEnvironment()
	{
		Saved(Constants.PLAYER_PREF_LEVELS_UNLOCKED, 2);
		StartGame();
		Run("click PlayButton");
		Assert.Equal("2", Text("levelsCountText"));
		Assert.Equal("10", Text("playerCoinsText"));
		// With 2 levels unlocked, only level 3 shows a lock, and a click on it stays on level
		// selection.
		Assert.True(!Active("lock1") && !Active("lock2") && Active("lock3"));
		Run("click 3");
		Assert.Equal("LevelSelection", Engine.SceneName);
		Run("click 2", "wait 0.1");
		Assert.Equal("Environment2", Engine.SceneName);
		Assert.Equal(2, Game.currenLevel);
		// Level 2 plays in Environment2 and starts with three enemies.
		Assert.Equal(3, Enemies().Count);
	}

	[Fact]
	public void StatsShowTheSavedTotalsAndAnInterstitial()
	{
		Saved(Constants.PLAYER_PREF_LEVELS_UNLOCKED, 3, Constants.PLAYER_PREF_TOTAL_ENEMIES_KILLED, 7, Constants.PLAYER_PREF_COINS, 25f,
			Constants.PLAYER_PREF_TOTAL_HEADSHOTS, 2, Constants.PLAYER_PREF_TOTAL_AIRSTRIKES, 4);
		StartGame();
		Run("click StatsButton");
		// Each saved total shows in its own text, in the order the joined string lists them.
		Assert.Equal("3 7 25 2 4", string.Join(" ", Text("levelsUnlocked"), Text("enemiesKilled"), Text("coins"), Text("headshots"), Text("totalAirstrikes")));
		Assert.Contains("StopAdMob", Output);
		Assert.Contains("showInterstitial Default", Output);
		Run("key escape");
		Assert.Equal("MainMenu", Engine.SceneName);
	}
}
