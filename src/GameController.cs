/*
 * Runs one level. Start resets the pause and end flags, reads saved store counts, collects the
 * unlocked guns, equips the first one and spawns the first wave, then starts the level clock.
 * Static EventBroadcaster events drive shooting, reloading, swaps, kills, pauses, store items and
 * player hits. The level is completed once kills reach NumberOfEnemies, and ends in game over when
 * the clock runs out first or player health falls to 0. Both endings set Time.timeScale to 0;
 * completion also saves unlocks and coins to PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;



public class GameController : MonoBehaviour {
    
    public GameObject[] guns;

    public GameObject enemy_Prefab;

    private List<GunType> availableGuns;

    /// <summary>
    /// Index into availableGuns of the equipped gun; it wraps to 0 on a swap.
    /// </summary>
    private int availableGunIndex = 0;

    private int enemyKilledCount = 0;

    /// <summary>
    /// Enemies spawned so far, first wave included; spawning stops once this reaches
    /// NumberOfEnemies.
    /// </summary>
    private int enemiesGeneratedCount = 0;

    /// <summary>
    /// Starts far in the past so the first shot always passes the Speed check.
    /// </summary>
    private float lastShotTime = -100f;

    public TextMesh airstrikeCounterText;

    public TextMesh healthkitCounterText;

    [HideInInspector]
    public GameObject gun;

	// Use this for initialization
	void Start () {

        // timeScale is global and survives scene loads, so a level entered after a pause or an
        // ending would otherwise stay frozen.
        Time.timeScale = 1f;
        MainGame.Instance.Game.isGamePaused = false;
        // Level must be set before the coroutines below, which read it.
        MainGame.Instance.Level = MainGame.Instance.LevelsDictionary[MainGame.Instance.Game.currenLevel];
        // InitializeGameValues yields only at its end, so all its setup finishes inside this call,
        // before the clock starts.
        StartCoroutine(InitializeGameValues());
        StartCoroutine(LevelTimeCoroutine());
        ManageAds();
	}

    void ManageAds(){
        // Ads start only for players who have not removed them.
        if (MainGame.Instance.Game.isRemovedAds == false) {
            AdMob.StartAdMob ();
        }
    }
	
	void Awake(){ 

	}

	void OnEnable(){
		EventBroadcaster.SwapGun_Click_Event += HandleSwapGun_Click_Event;
		EventBroadcaster.Fire_Button_Click_Event += HandleFire_Button_Click_Event;
		EventBroadcaster.BulletHitEnemy_Event += HandleBulletHitEnemy_Event;
		EventBroadcaster.Firing_Event += HandleFiring_Event;
		EventBroadcaster.Reload_ButtonClickedEvent += HandleReload_ButtonClickedEvent;
		EventBroadcaster.Enemy_killed_Event += HandleEnemy_killed_Event;
		EventBroadcaster.GamePaused_Event += HandleGamePaused_Event;
		EventBroadcaster.GameResumed_Event += HandleGameResumed_Event;
        EventBroadcaster.AirStrikeButtonClicked_Event += HandleAirStrikeButtonClicked_Event;
        EventBroadcaster.HealthPackButtonClicked_Event += HandleHealthPackButtonClicked_Event;
        EventBroadcaster.Enemy_Bullet_HitPlayerEvent += HandleEnemy_Bullet_HitPlayerEvent;
        EventBroadcaster.GameTimeOver_Event += HandleGameTimeOver_Event;
        EventBroadcaster.Headshot_Event += HandleHeadshot_Event;

	}

    void HandleHeadshot_Event()
    {
        int headshotsCount = PlayerPrefs.GetInt(Constants.PLAYER_PREF_TOTAL_HEADSHOTS) + 1;
        PlayerPrefs.SetInt(Constants.PLAYER_PREF_TOTAL_HEADSHOTS, headshotsCount);
        PlayerPrefs.Save();
    }

	void OnDisable(){
		EventBroadcaster.SwapGun_Click_Event -= HandleSwapGun_Click_Event;
		EventBroadcaster.Fire_Button_Click_Event -= HandleFire_Button_Click_Event;
		EventBroadcaster.BulletHitEnemy_Event -= HandleBulletHitEnemy_Event;
		EventBroadcaster.Firing_Event -= HandleFiring_Event;
		EventBroadcaster.Reload_ButtonClickedEvent -= HandleReload_ButtonClickedEvent;
		EventBroadcaster.Enemy_killed_Event -= HandleEnemy_killed_Event;
		EventBroadcaster.GamePaused_Event -= HandleGamePaused_Event;
		EventBroadcaster.GameResumed_Event -= HandleGameResumed_Event;
        EventBroadcaster.AirStrikeButtonClicked_Event -= HandleAirStrikeButtonClicked_Event;
        EventBroadcaster.HealthPackButtonClicked_Event -= HandleHealthPackButtonClicked_Event;
        EventBroadcaster.Enemy_Bullet_HitPlayerEvent -= HandleEnemy_Bullet_HitPlayerEvent;
        EventBroadcaster.GameTimeOver_Event -= HandleGameTimeOver_Event;
        EventBroadcaster.Headshot_Event -= HandleHeadshot_Event;
	}

    // The level's time runs in scaled time, so a pause stops it.
    IEnumerator LevelTimeCoroutine()
    {
        yield return new WaitForSeconds(MainGame.Instance.Level.LevelTime);
        // With NumberOfEnemies 10 and only 7 kills when time runs out, the game is over; with all
        // 10 killed, nothing happens here.
        if (enemyKilledCount < MainGame.Instance.Level.NumberOfEnemies)
        {
            GameObject.Find("EventBroadcaster").GetComponent<EventBroadcaster>().GameTimeOver();
        }
    }

    void HandleGameTimeOver_Event()
    {
        GameOver();
    }

    void HandleEnemy_Bullet_HitPlayerEvent()
    {
        // Checked after every enemy shot; health can drop below 0, because enemies subtract from
        // it without clamping.
        if (MainGame.Instance.Player.health <= 0)
        {
            MainGame.Instance.Game.isGameOver = true;
            GameOver();
        }
    }

    void GameOver(){
        //pause game
        Time.timeScale = 0f;
        MainGame.Instance.Game.isGameOver = true;
        GameObject.Find("EventBroadcaster").GetComponent<EventBroadcaster>().GameOver();

        if (MainGame.Instance.Game.isRemovedAds == false)
        {
            AdMob.ShowInterstitial();
        }

    }

    void LevelCompleted(){
        // Waits 3 seconds of scaled time before the result is shown and saved.
        StartCoroutine(LevelCompletedCoroutine(3));
    }

    IEnumerator LevelCompletedCoroutine(float delay){
        yield return new WaitForSeconds(delay);
        GameObject.Find("EventBroadcaster").GetComponent<EventBroadcaster>().LevelCompleted(); 
        MainGame.Instance.Game.isLevelCompleted = true;
        Time.timeScale = 0f;

        //unlocking next level
        if (MainGame.Instance.Game.currenLevel == MainGame.Instance.Game.levelsUnlocked)
        {
            MainGame.Instance.Game.levelsUnlocked += 1;
            PlayerPrefs.SetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED, MainGame.Instance.Game.levelsUnlocked);
        }

        //setting new coins with level bonus
        MainGame.Instance.Player.coins +=  MainGame.Instance.Level.bonus;
        PlayerPrefs.SetFloat(Constants.PLAYER_PREF_COINS, MainGame.Instance.Player.coins);
        PlayerPrefs.SetFloat(Constants.PLAYER_PREF_COINS, MainGame.Instance.Player.coins);
        PlayerPrefs.Save();

        if (MainGame.Instance.Game.isRemovedAds == false) {
            AdMob.ShowInterstitial ();
        }
    }

    void HandleAirStrikeButtonClicked_Event()
    {
        // Each air strike spends one from the stock and adds one to the lifetime total;
        // SetPlayerAssets then reads the new count back and refreshes the counter text.
        MainGame.Instance.Player.storeItems[ItemType.Airstrike].count -= 1;
        PlayerPrefs.SetInt(Constants.PLAYER_PREF_AIRSTRIKE_COUNT, MainGame.Instance.Player.storeItems[ItemType.Airstrike].count);
        int count = PlayerPrefs.GetInt(Constants.PLAYER_PREF_TOTAL_AIRSTRIKES) + 1;
        PlayerPrefs.SetInt(Constants.PLAYER_PREF_TOTAL_AIRSTRIKES, count);
        PlayerPrefs.Save();
        SetPlayerAssets();
    }

    void HandleHealthPackButtonClicked_Event()
    {
        // Refills health to totalHealth and stores the new stock count.
        MainGame.Instance.Player.storeItems[ItemType.HealthKit].count -= 1;
        MainGame.Instance.Player.health = MainGame.Instance.Player.totalHealth;
        PlayerPrefs.SetInt(Constants.PLAYER_PREF_HELTH_KIT_COUNT, MainGame.Instance.Player.storeItems[ItemType.HealthKit].count);
        SetPlayerAssets();
    }

	void HandleGameResumed_Event(){
		MainGame.Instance.Game.isGamePaused = false;
		Time.timeScale = 1;		
	}

	void HandleGamePaused_Event(){
		MainGame.Instance.Game.isGamePaused = true;

		Time.timeScale = 0;
	}

	void HandleEnemy_killed_Event(){
		// With MaxNumberOfEnemiesAtATime 3 and NumberOfEnemies 5, three enemies spawn at start.
		// Kills one and two each queue one more, making five; kills three and four queue none, and
		// kill five completes the level.
		enemyKilledCount += 1;

        int enemiesKilled = PlayerPrefs.GetInt(Constants.PLAYER_PREF_TOTAL_ENEMIES_KILLED) + 1;
        PlayerPrefs.SetInt(Constants.PLAYER_PREF_TOTAL_ENEMIES_KILLED, enemiesKilled);
		//check if level should be completed
		if (enemyKilledCount == MainGame.Instance.Level.NumberOfEnemies) {
			LevelCompleted();
		}

		//generate new enemy only if generated enemies are < NumberOfEnemies
		if (enemiesGeneratedCount < MainGame.Instance.Level.NumberOfEnemies){
			enemiesGeneratedCount += 1;
			StartCoroutine(InitializeNewEnemy());
		}

	}

	IEnumerator InitializeNewEnemy(){
		// The 5 second wait is in scaled time, so it stalls while paused. The new enemy appears at
		// the origin and moves itself to a free slot in its Start.
		yield return new WaitForSeconds (5f);
		Instantiate (enemy_Prefab, Vector3.zero, transform.rotation);
	}

	void HandleReload_ButtonClickedEvent(){

		// Reload is skipped when nothing has been fired. The count is written to the
		// GunsDictionary entry while the fire check reads CurrentGun, and UpdateCurrentGun follows
		// each such write.
		if (MainGame.Instance.GunsDictionary [MainGame.Instance.CurrentGun.Type].NumberOfBulletsFired != 0) {
			MainGame.Instance.GunsDictionary [MainGame.Instance.CurrentGun.Type].NumberOfBulletsFired = 0;
			MainGame.Instance.UpdateCurrentGun ();
			//notify observers that gun has been reloaded
			GameObject.Find("EventBroadcaster").GetComponent<EventBroadcaster>().GunReloadEvent();
		}
	}
	
	// A shot only with rounds left in the clip and once the gun's Speed, in seconds, has passed
	// since the last one.
	void HandleFire_Button_Click_Event(){
		// With Speed 0.5 and the last shot at 10.0 seconds, a click at 10.3 is ignored and one at
		// 10.5 fires; with ClipSize 6, the seventh shot waits for a reload.
		if (MainGame.Instance.CurrentGun.NumberOfBulletsFired < MainGame.Instance.CurrentGun.ClipSize && Time.time - lastShotTime >= MainGame.Instance.CurrentGun.Speed) {
			lastShotTime = Time.time;
			GameObject.Find("EventBroadcaster").GetComponent<EventBroadcaster>().FiringEvent();
		}
	}

	//handle firing event
	void HandleFiring_Event(){
		// Counts one bullet for every shot broadcast, whether it hits or misses.
		MainGame.Instance.GunsDictionary [MainGame.Instance.CurrentGun.Type].NumberOfBulletsFired += 1;
		MainGame.Instance.UpdateCurrentGun ();
	}

	//handle bulllet hit enemy event
	void HandleBulletHitEnemy_Event(){
		
	}

	//private method to set current gun given gun type

	void SetCurrentGun(GunType currentGun){
		MainGame.Instance.SetCurrentGun (currentGun);
				
		//initialize guns
		if (guns != null) {
			// Every gun is switched off, and the one whose tag equals the GunType name is kept and
			// switched back on; a gun object's tag must spell its type exactly, or gun keeps its
			// previous value.
			for (int i = 0; i < guns.Length; i++) {
				//set the rest of the guns to not active
				guns [i].SetActive (false);
				if (guns [i].transform.tag == MainGame.Instance.CurrentGun.Type.ToString ()) {
					gun = guns [i];
				}
			}
			gun.SetActive (true);
		}

	}

	void HandleSwapGun_Click_Event(){

		//swap to the next available gun or wrap around to the first gun if current index goes out of range
		availableGunIndex++;
		// With three available guns, index 2 steps to 3 and wraps back to 0.
		if (availableGunIndex >= availableGuns.Count) {
			availableGunIndex = 0;
		}
		SetCurrentGun (availableGuns [availableGunIndex]);
		//notify observers that gun has been swapped
		GameObject.Find("EventBroadcaster").GetComponent<EventBroadcaster>().SwapGun();
	}

    IEnumerator InitializeGameValues(){
        MainGame.Instance.Game.isGamePaused = false;
        MainGame.Instance.Game.isGameOver = false;
        MainGame.Instance.Game.isLevelCompleted = false;

        SetPlayerAssets();

        // The first unlocked gun becomes the equipped one, so at least one gun must be unlocked or
        // availableGuns[0] throws.
        InitializeAvailableGuns();
        
        //set current gun
        SetCurrentGun(availableGuns [0]);
        //initialize enemies
        InitializeEnemies();
        //set player infos
        MainGame.Instance.Player.health = MainGame.Instance.Player.totalHealth;   

        yield return null;

    }

    void SetPlayerAssets()
    {
        // The saved PlayerPrefs count wins; the in-memory count is only the default when no value
        // is saved.
        MainGame.Instance.Player.storeItems[ItemType.Airstrike].count = PlayerPrefs.GetInt(Constants.PLAYER_PREF_AIRSTRIKE_COUNT, MainGame.Instance.Player.storeItems[ItemType.Airstrike].count);
        MainGame.Instance.Player.storeItems[ItemType.HealthKit].count = PlayerPrefs.GetInt(Constants.PLAYER_PREF_HELTH_KIT_COUNT, MainGame.Instance.Player.storeItems[ItemType.HealthKit].count);
        
        airstrikeCounterText.text = MainGame.Instance.Player.storeItems[ItemType.Airstrike].count.ToString();
        healthkitCounterText.text = MainGame.Instance.Player.storeItems[ItemType.HealthKit].count.ToString();

    }

	void InitializeEnemies(){
		// The first wave counts toward enemiesGeneratedCount, so replacements stop at the level's
		// total.
		for (int i = 0; i < MainGame.Instance.Level.MaxNumberOfEnemiesAtATime; i++) {
			enemiesGeneratedCount += 1;
			Instantiate (enemy_Prefab, Vector3.zero, transform.rotation);
		}


	}

	void InitializeAvailableGuns(){
		MainGame.Instance.InitializeGuns ();
		// Rebuilding the guns drops their unlocks, so the saved ones, bought guns among them, are
		// read again.
		MainGame.Instance.InitializeGame_FromPlayerPrefernces ();
		availableGuns = new List<GunType> ();
		// Only unlocked guns join the swap cycle, in the dictionary's enumeration order.
		if ((MainGame.Instance.GunsDictionary != null) && (MainGame.Instance.GunsDictionary.Count > 0)) {
			foreach (KeyValuePair<GunType, Gun> entry in MainGame.Instance.GunsDictionary) {
				if (entry.Value.IsLocked == false) {
					availableGuns.Add (entry.Value.Type);
				}
			}
		}
	}




	
	// Update is called once per frame
	void Update () {
		// Pausing an ended game would let Resume run it again.
		if(Input.GetKeyDown(KeyCode.Escape) && !MainGame.Instance.Game.isGameOver && !MainGame.Instance.Game.isLevelCompleted)
		{
			GameObject.Find("EventBroadcaster").GetComponent<EventBroadcaster>().GamePaused();
		}
	}
}
