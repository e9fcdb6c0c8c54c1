/*
 * Plays level 1 (and once, level 2) through the host's commands and checks what the player sees
 * and what gets saved. It covers counters, guns, enemies, shots, reloads, swaps, items, pause, the
 * time limit and completion. Most tests begin with Play(1), which passes Loading and the menus and
 * then waits 0.5 s in the level, so later waits count from there. Aim turns the Spawner's view
 * onto an enemy with a drag. Values given to Saved take effect because Saved restarts MainGame,
 * and a Restart before reading PlayerPrefs checks what reached the file.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : HostTest
{
	[Fact]
	public void ALevelStartsWithItsCountersGunsFirstWaveFullHealthAndBanner()
	{
		// Loaded directly, with no Loading scene first, the level still shows both item counters
		// at the starting 5.
		Engine.LoadScene("Environment1");
		Run("wait 0.5");
		Assert.Equal("5 5", Text("airstrikeCounterText") + " " + Text("healthkitCounterText"));
		// Gun3 is unlocked here so the test can show that an unlocked gun is still not shown: the
		// level starts with gun1 alone.
		Saved(Constants.PLAYER_PREF_GUN3_UNLOCKED, 1);
		Play(1);
		Assert.Same(MainGame.Instance.LevelsDictionary[1], MainGame.Instance.Level);
		Assert.Equal("5 5", Text("airstrikeCounterText") + " " + Text("healthkitCounterText"));
		Assert.True(Active("gun1") && !Active("gun2") && !Active("gun3"));
		Assert.Equal(GunType.Gun1, MainGame.Instance.CurrentGun.Type);
		Assert.False(MainGame.Instance.GunsDictionary[GunType.Gun3].IsLocked);
		// The first wave has two enemies on screen, although the kill counter counts three for the
		// level.
		Assert.Equal(2, Enemies().Count);
		Assert.Equal(100f, Player.health);
		// The banner is checked through the StartAdMob line written to the captured console.
		Assert.Contains("StartAdMob", Output);
	}

	[Fact]
	public void EnemiesTakeFreeSlotsScaleForTheEnvironmentAndFireAtThePlayer()
	{
		Play(1);
		Run("wait 1");
		GameObject[] enemies = Enemies().ToArray();
		// The two enemies must take different slots, and each slot is either depth 20 with scale 2
		// or depth 50 with scale 1.
		Assert.NotEqual(enemies[0].transform.position, enemies[1].transform.position);
		foreach (GameObject enemy in enemies)
		{
			Vector3 at = enemy.transform.position;
			Assert.True(at.z == 20f && enemy.transform.localScale.x == 2f || at.z == 50f && enemy.transform.localScale.x == 1f);
			Assert.Equal(EnemyState.Firing, State(enemy));
		}
		// After 1.5 s in the level, enemy fire has taken between 2 and 6 health from 100, and the
		// shots leave Muzzle clones.
		Assert.InRange(Player.health, 94f, 98f);
		Assert.Contains(Engine.Objects(), go => go.name == "Muzzle(Clone)");
	}

	[Fact]
	public void GameOverComesOnTheHitThatTakesHealthTo0()
	{
		Play(1);
		// From 2 health the next hit ends the game, and health rests at exactly 0.
		Player.health = 2f;
		Run("wait 2");
		Assert.Equal(0f, Player.health);
		Assert.True(Game.isGameOver && Active("GameOverPopup"));
		Run("click HomeButton");
		Assert.Equal("MainMenu", Engine.SceneName);
	}

	[Fact]
	public void DraggingTurnsTheViewWithinItsLimits()
	{
		Play(1);
		// Each drag unit turns the view by 0.3 degrees: 100 across gives a yaw of 30, and 50 gives
		// a pitch of -15, stored in x.
		Run("drag 100 50");
		Assert.Equal(new Vector3(-15f, 30f, 0f).ToString("F3"), Find("Spawner").transform.localEulerAngles.ToString("F3"));
		// From (-15, 30), this drag would reach 285 and 330, so stopping at 60 and 90 shows that
		// both angles are clamped.
		Run("drag 1000 -1000");
		Assert.Equal(new Vector3(60f, 90f, 0f).ToString("F3"), Find("Spawner").transform.localEulerAngles.ToString("F3"));
	}

	[Fact]
	public void ShotsHurtKillAndCountAndTheDeadMakeWayForANewEnemy()
	{
		Play(1);
		GameObject[] enemies = Enemies().ToArray();
		// The touch is split from the wait so the counter and the sound are checked before the
		// bullet lands 0.45 s later.
		Aim(enemies[0], false);
		Run("touch FireButton");
		Assert.Equal("x 7", Text("bulletCountText"));
		Assert.Contains("audio M9Sound", Shown("SoundManager"));
		Run("wait 0.45");
		// A body shot takes half the enemy's health, and the bar's x scale follows it: 50 health
		// gives 0.5.
		Assert.Equal(50f, enemies[0].GetComponent<EnemyHandler>().enemy.Health);
		Assert.Equal(0.5f, enemies[0].GetComponent<EnemyHandler>().healthBar.transform.localScale.x);
		Shoot(enemies[0], false);
		Assert.Equal(EnemyState.Death, State(enemies[0]));
		Assert.Equal("1/3", Text("enemyCounterText"));
		// A head shot kills at once and adds to the saved headshot total as well as the kill
		// total.
		Shoot(enemies[1], true);
		Assert.Equal(EnemyState.Death, State(enemies[1]));
		Assert.Equal(1, PlayerPrefs.GetInt(Constants.PLAYER_PREF_TOTAL_HEADSHOTS));
		Assert.Equal(2, PlayerPrefs.GetInt(Constants.PLAYER_PREF_TOTAL_ENEMIES_KILLED));
		// The dead are gone within 2 s, and one new enemy appears within the next 3 s.
		Run("wait 2");
		Assert.Empty(Enemies());
		Run("wait 3");
		Assert.Single(Enemies());
	}

	[Fact]
	public void TheFireButtonWaitsForTheGunsSpeed()
	{
		Play(1);
		// The second touch and the one 0.3 s later fire nothing, but one 0.4 s after the first
		// shot fires, so the gun's interval lies between 0.3 and 0.4 s.
		Run("touch FireButton", "touch FireButton", "wait 0.3", "touch FireButton");
		Assert.Equal(1, MainGame.Instance.CurrentGun.NumberOfBulletsFired);
		Run("wait 0.1", "touch FireButton");
		Assert.Equal(2, MainGame.Instance.CurrentGun.NumberOfBulletsFired);
	}

	[Fact]
	public void ReloadRefillsTheClipThatEmptiedAndStoppedTheShots()
	{
		Play(1);
		// Nine shots 0.4 s apart: the eighth empties gun1's clip of 8, and the ninth finds it
		// empty.
		for (int shot = 0; shot < 9; shot++)
			Run("touch FireButton", "wait 0.4");
		Assert.Equal("x 0", Text("bulletCountText"));
		Assert.True(Active("reloadText"));
		Run("touch ReloadButton");
		Assert.Contains("audio reloadGunSound", Shown("SoundManager"));
		// One frame after Reload the clip reads 8 and the prompt is gone; a second later the
		// counter's container is back at full scale.
		Run("wait 0.02");
		Assert.Equal("x 8", Text("bulletCountText"));
		Assert.False(Active("reloadText"));
		Run("wait 1");
		Assert.Equal(Vector3.one, Find("bulletsCountContainer").transform.localScale);
	}

	[Fact]
	public void AGunBoughtInTheStoreCanBeSwappedToInALevel()
	{
		Saved(Constants.PLAYER_PREF_COINS, 1600f);
		StartGame();
		Run("click StoreButton", "click GunsButton_StoreMenu", "click Gun2", "click BuyButton", "click YesButton");
		Run("click BackButton", "click BackButton", "click PlayButton", "click 1");
		// The added space lets the enabled sprite's name match at the end of the description,
		// while the space after the name keeps swap_gun_container_disabled from matching.
		Assert.Contains("sprite swap_gun_container ", Shown("SwapGunButton") + " ");
		Run("click SwapGunButton");
		Assert.Equal(GunType.Gun2, MainGame.Instance.CurrentGun.Type);
		Assert.True(Active("gun2") && !Active("gun1") && Active("gun2_icon") && !Active("gun1_icon"));
	}

	[Fact]
	public void SwapWrapsRoundTheUnlockedGunsAndTheM16PlaysItsOwnSound()
	{
		Play(1);
		// With only gun1 unlocked, the button shows its disabled sprite and a swap keeps gun1.
		Assert.Contains("sprite swap_gun_container_disabled", Shown("SwapGunButton"));
		Run("click SwapGunButton");
		Assert.Equal(GunType.Gun1, MainGame.Instance.CurrentGun.Type);
		Saved(Constants.PLAYER_PREF_GUN3_UNLOCKED, 1);
		// With gun2 still locked, one swap skips it to reach gun3 and the next wraps back to gun1.
		Play(1);
		Run("click SwapGunButton", "touch FireButton");
		Assert.True(Active("gun3") && Active("gun3_icon"));
		Assert.Contains("audio M16Sound", Shown("SoundManager"));
		Run("click SwapGunButton");
		Assert.True(Active("gun1") && Active("gun1_icon"));
	}

	[Fact]
	public void AnAirStrikeKillsEveryEnemyWithBlastsAndIsCounted()
	{
		Play(1);
		Run("click AirStrikeButton");
		Assert.All(Enemies(), enemy => Assert.Equal(EnemyState.Death, State(enemy)));
		Assert.Contains("audio AirStrikeSound", Shown("SoundManager"));
		// One strike is used from the starting 5, leaving 4 on screen and in PlayerPrefs, and the
		// strike total becomes 1.
		Assert.Equal("4", Text("airstrikeCounterText"));
		Assert.Equal(4, PlayerPrefs.GetInt(Constants.PLAYER_PREF_AIRSTRIKE_COUNT));
		Assert.Equal(1, PlayerPrefs.GetInt(Constants.PLAYER_PREF_TOTAL_AIRSTRIKES));
		Run("wait 0.8");
		Assert.Equal(7, Engine.Objects().Count(go => go.name == "Blast(Clone)"));
		Assert.Equal("2/3", Text("enemyCounterText"));
	}

	[Fact]
	public void AnAirStrikeJustAfterAKillCountsOnlyTheLiveEnemies()
	{
		Play(1);
		// The shot kills one enemy first, so the strike counts only the one still alive and the
		// counter reads 2, not 3.
		Shoot(Enemies()[0], true);
		Run("click AirStrikeButton", "wait 0.02");
		Assert.Equal("2/3", Text("enemyCounterText"));
		Assert.Equal(2, PlayerPrefs.GetInt(Constants.PLAYER_PREF_TOTAL_ENEMIES_KILLED));
	}

	[Fact]
	public void AHealthKitRestoresFullHealth()
	{
		Play(1);
		Player.health = 40f;
		Run("click HealthKitButton");
		Assert.Equal(100f, Player.health);
		Assert.Equal("4", Text("healthkitCounterText"));
	}

	[Fact]
	public void ItemButtonsDoNothingWithNoneLeft()
	{
		// With both counts saved as 0, neither button kills, blasts or heals, so enemy fire can
		// only lower health from 40.
		Saved(Constants.PLAYER_PREF_AIRSTRIKE_COUNT, 0, Constants.PLAYER_PREF_HELTH_KIT_COUNT, 0);
		Play(1);
		Player.health = 40f;
		Run("click AirStrikeButton", "click HealthKitButton", "wait 0.8");
		Assert.All(Enemies(), enemy => Assert.Equal(EnemyState.Firing, State(enemy)));
		Assert.DoesNotContain(Engine.Objects(), go => go.name == "Blast(Clone)");
		Assert.InRange(Player.health, 35f, 40f);
		Assert.Equal("0 0", Text("airstrikeCounterText") + " " + Text("healthkitCounterText"));
	}

	[Fact]
	public void PauseStopsTimeAndShotsUntilResumed()
	{
		Play(1);
		Run("click PauseButton");
		Assert.True(Game.isGamePaused && Active("GamePausedPopup"));
		// While paused, timeScale is 0 and a touch on FireButton fires nothing.
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("audio PopupSound1", Shown("SoundManager"));
		Run("touch FireButton");
		Assert.Equal(0, MainGame.Instance.CurrentGun.NumberOfBulletsFired);
		Run("click ResumeButton");
		Assert.True(!Game.isGamePaused && !Active("GamePausedPopup"));
		Assert.Equal(1f, Time.timeScale);
		Run("key escape");
		Assert.True(Active("GamePausedPopup"));
	}

	[Fact]
	public void TheLevelTimeRunningOutEndsTheGameAndRetryRestarts()
	{
		Play(1);
		// Play already waited 0.5 s, so the time runs out between 19.8 s and 20.2 s into the
		// level.
		Run("wait 19.3");
		Assert.False(Active("GameOverPopup"));
		Run("wait 0.4");
		Assert.True(Game.isGameOver && Active("GameOverPopup"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("ShowInterstitial", Output);
		Run("click RetryButton");
		Assert.Equal("Environment1", Engine.SceneName);
		Assert.True(!Game.isGameOver && Time.timeScale == 1f);
	}

	[Fact]
	public void APauseHoldsTheLevelTime()
	{
		Play(1);
		// Around the 15 s pause only 19.5 s of level time pass, which is short of the limit; one
		// more second goes past it.
		Run("wait 10", "click PauseButton", "wait 15", "click ResumeButton", "wait 9");
		Assert.False(Game.isGameOver);
		Run("wait 1");
		Assert.True(Game.isGameOver);
	}

	[Fact]
	public void KillingTheLevelsLastEnemyCompletesItUnlocksTheNextAndPaysTheBonus()
	{
		Play(1);
		// The first strike kills the wave of two, and 5.5 s lets the third enemy appear; the
		// second strike kills it and completes the level within 3.1 s.
		Run("click AirStrikeButton", "wait 5.5");
		Assert.False(Active("LevelCompletedPopup"));
		Run("click AirStrikeButton", "wait 3.1");
		Assert.True(Game.isLevelCompleted && Active("LevelCompletedPopup"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(2, PlayerPrefs.GetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED));
		// Coins go from the starting 10 to 15, a bonus of 5, and level 2 is unlocked.
		Assert.Equal(15f, PlayerPrefs.GetFloat(Constants.PLAYER_PREF_COINS));
		Assert.Equal("15", Text("coinsText"));
		Assert.Contains("ShowInterstitial", Output);
		// The flair turns about 10 degrees a second while timeScale is 0, so it runs on unscaled
		// time.
		Assert.Equal(0.7f, Find("flair").GetComponent<Renderer>().material.color.a);
		float turned = Find("flair").transform.localEulerAngles.z;
		Run("wait 1");
		Assert.InRange(Find("flair").transform.localEulerAngles.z - turned, 9f, 11f);
		Run("click ContinueButton");
		Assert.Equal("LevelSelection", Engine.SceneName);
	}

	[Fact]
	public void ReplayingALowerLevelUnlocksNothingMore()
	{
		Saved(Constants.PLAYER_PREF_LEVELS_UNLOCKED, 3);
		Play(1);
		// Completing with 3 levels already unlocked leaves 3 saved, but the bonus is still paid.
		Run("click AirStrikeButton", "wait 5.5", "click AirStrikeButton", "wait 3.1");
		Assert.True(Game.isLevelCompleted);
		Assert.Equal(3, PlayerPrefs.GetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED));
		Assert.Equal(15f, Player.coins);
	}

	[Fact]
	public void HudEffectsRunOnGameTimeOrOnStoppedTime()
	{
		Play(1);
		// The crosshair grows just after a shot and is back at scale 1 about 0.26 s later.
		Run("wait 0.7", "touch FireButton", "wait 0.06");
		Assert.InRange(Find("crosshair").transform.localScale.x, 1.2f, 2f);
		Run("wait 0.2");
		Assert.Equal(1f, Find("crosshair").transform.localScale.x);
		GameObject muzzle = Engine.Objects().First(go => go.name == "Muzzle(Clone)");
		float z = muzzle.transform.position.z;
		Run("wait 0.5");
		Assert.True(muzzle.transform.position.z < z);
		Run("wait 1.6");
		Assert.DoesNotContain(muzzle, Engine.Objects());
		Run("click PauseButton", "wait 1");
		// While paused, the container still reaches x 100 within a second, so it also runs on
		// unscaled time.
		Assert.Equal(100f, Find("container").transform.position.x, 3);
		Run("click ResumeButton", "click AirStrikeButton", "wait 0.8");
		GameObject blast = Engine.Objects().First(go => go.name == "Blast(Clone)");
		Assert.All(blast.GetComponentsInChildren<Renderer>(), r => Assert.Equal(5, r.sortingOrder));
	}
}
