/*
 * Holds the game's shared model as a lazily created singleton: the player, the game flags, the
 * current level, the gun and level tables, and the store. The constructor fills everything with
 * built-in defaults and reads no saved data. InitializeGame_FromPlayerPrefernces must be called
 * afterwards to lay saved progress from PlayerPrefs over those same objects. HUD scripts read
 * CurrentGun and Level from Instance every frame, so SetCurrentGun must run before they do.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainGame {

	[HideInInspector]
	private Dictionary<GunType, Gun> _gunsDictionary;
	private Store _store;
	private Player _player;
	private Gun _currentGun;
	private Game _game;
	private Stats _stats;
	private Level _level;

	private Dictionary<int, Level> _levelsDictionary;
	
	private static MainGame _instance;
	
	public MainGame ()
	{
		_stats = new Stats();
		// _level starts as an empty Level, not an entry of LevelsDictionary, so its fields hold
		// Level's defaults until Level is assigned.
		_level = new Level();
		
		// None of these steps reads another's result, but all of them must finish before
		// InitializeGame_FromPlayerPrefernces, which indexes the gun table and the player's items.
		InitializePlayer();
		InitializeGame();
		InitializeLevels();
		InitializeGuns();
		InitializeStore();
	}

	public static MainGame Instance
	{
		get
		{
			// Created on first access; until then no model exists and no saved data has been
			// applied.
			if(_instance == null)
			{
				_instance = new MainGame();
			}
			return _instance;
		}
	}

	public Dictionary<int, Level> LevelsDictionary
	{
		get
		{
			return _levelsDictionary;
		}
	}

	public Game Game
	{
		get 
		{
			return _game;
		}
		set 
		{
			_game = value;
		}
	}

	public Level Level
	{
		get 
		{
			return _level;
		}
		set 
		{
			_level = value;
		}
	}

	public Dictionary<GunType, Gun> GunsDictionary
	{
		get 
		{
			return _gunsDictionary;
		}
		set 
		{
			_gunsDictionary = value;
		}
	}

	public Store Store
	{
		get 
		{
			return _store;
		}
		set 
		{
			_store = value;
		}
	}

	public Player Player
	{
		get 
		{
			return _player;
		}
		set 
		{
			_player = value;
		}
	}


	public Gun CurrentGun
	{
		get 
		{
			return _currentGun;
		}
	}

	public void SetCurrentGun(GunType gunType)
	{
		// Throws KeyNotFoundException for a type that InitializeGuns did not add.
		_currentGun = _gunsDictionary[gunType];
	}

	public void UpdateCurrentGun()
	{
		// Fetches the gun of the same type again, so once the table is rebuilt or replaced,
		// CurrentGun points at the new object. Throws NullReferenceException if no gun was set
		// yet.
		_currentGun = _gunsDictionary[_currentGun.Type];
	}

	public Stats Stats
	{
		get 
		{
			return _stats;
		}
		set 
		{
			_stats = value;
		}
	}

	private void InitializePlayer()
	{
		Dictionary<ItemType, StoreItem> storeItems = new Dictionary<ItemType, StoreItem>();
		// Starting inventory. Loading saved progress overwrites these counts with the saved ones,
		// and keeps them when nothing is saved.
		storeItems.Add(ItemType.Airstrike, new StoreItem(){item = ItemType.Airstrike, count = 5, isEnabled = true});
		storeItems.Add(ItemType.HealthKit, new StoreItem(){item = ItemType.HealthKit, count = 5, isEnabled = true});

		// These are the defaults a fresh install starts with: 10 coins and full health of 100.
		_player = new Player(){ coins = 10, health = 100, totalHealth = 100, isDead = false, score = 0, storeItems = storeItems };
	}

	private void InitializeStore()
	{
		Dictionary<ItemType, StoreItem> storeItems = new Dictionary<ItemType, StoreItem>();
		// These StoreItem objects are separate from the player's, so changing a count in one
		// dictionary does not show in the other.
		storeItems.Add(ItemType.Airstrike, new StoreItem(){item = ItemType.Airstrike, count = 2, price = 5, isEnabled = true});
		storeItems.Add(ItemType.HealthKit, new StoreItem(){item = ItemType.HealthKit, count = 2, price = 5, isEnabled = true});

		_store = new Store();
		_store.storeItems = new Dictionary<ItemType, StoreItem>();
		_store.storeItems = storeItems;
	}
		
	public void InitializeGuns()
	{
		// Calling this again builds a new table in which Gun2 and Gun3 are locked. The saved
		// unlocks must then be read again, and UpdateCurrentGun called so CurrentGun stops
		// pointing at the old object.
		_gunsDictionary = new Dictionary<GunType, Gun>();
		// Only Gun1 starts unlocked. Gun2 and Gun3 open only through the saved flags read in
		// InitializeGame_FromPlayerPrefernces.
		_gunsDictionary.Add(GunType.Gun1, new Gun(){Type = GunType.Gun1, GunName = "M9", Speed = 0.4f , IsLocked = false, Price = 200, ClipSize = 8, Damage = 50 ,RecoileStabilty = 90 ,Accuracy = 92 , Range = 1000 , ReloadSpeed = 1.2f});
		_gunsDictionary.Add(GunType.Gun2, new Gun(){Type = GunType.Gun2, GunName = "AK47", Speed = 0.2f , IsLocked = true, Price = 1500, ClipSize = 15, Damage = 100 ,RecoileStabilty = 95 ,Accuracy = 95 , Range = 2000 , ReloadSpeed = 1});
		_gunsDictionary.Add(GunType.Gun3, new Gun(){Type = GunType.Gun3, GunName = "M16", Speed = 0.2f , IsLocked = true, Price = 2500, ClipSize = 20, Damage = 100 ,RecoileStabilty = 98 ,Accuracy = 99 , Range = 3000 , ReloadSpeed = 0.8f});
	}

	private void InitializeLevels ()
	{
		_levelsDictionary = new Dictionary<int, Level>();
		// Keys run from 1 to 10 and match LevelNumber, so a level is looked up by its number, and
		// every level is TimeBased.
		_levelsDictionary.Add(1, new Level(){LevelNumber= 1, EnviromentType = LevelEnvironment.Environment1, LevelType = LevelType.TimeBased , LevelTime = 20, NumberOfEnemies =3 , MaxNumberOfEnemiesAtATime =2, TargetText = "Eliminate 3 shooters.", bonus = 5});
		_levelsDictionary.Add(2, new Level(){LevelNumber= 2, EnviromentType = LevelEnvironment.Environment2, LevelType = LevelType.TimeBased , LevelTime = 45, NumberOfEnemies =12 , MaxNumberOfEnemiesAtATime =3, TargetText = "Kill all enemies in 45 sec.", bonus = 10});
		_levelsDictionary.Add(3, new Level(){LevelNumber= 3, EnviromentType = LevelEnvironment.Environment3, LevelType = LevelType.TimeBased , LevelTime = 45, NumberOfEnemies =15 , MaxNumberOfEnemiesAtATime =3, TargetText = "Clear the area in 45 sec.", bonus = 10});
		_levelsDictionary.Add(4, new Level(){LevelNumber= 4, EnviromentType = LevelEnvironment.Environment1, LevelType = LevelType.TimeBased , LevelTime = 60, NumberOfEnemies =30 , MaxNumberOfEnemiesAtATime =4, TargetText = "Eliminate all enemies in 60 sec", bonus = 15});
		_levelsDictionary.Add(5, new Level(){LevelNumber= 5, EnviromentType = LevelEnvironment.Environment2, LevelType = LevelType.TimeBased , LevelTime = 60, NumberOfEnemies =30 , MaxNumberOfEnemiesAtATime =4, TargetText = "Clear the area in 60 sec", bonus = 15});
		_levelsDictionary.Add(6, new Level(){LevelNumber= 6, EnviromentType = LevelEnvironment.Environment3, LevelType = LevelType.TimeBased , LevelTime = 60, NumberOfEnemies =30 , MaxNumberOfEnemiesAtATime =4, TargetText = "Kill them all.", bonus = 15});
		_levelsDictionary.Add(7, new Level(){LevelNumber= 7, EnviromentType = LevelEnvironment.Environment1, LevelType = LevelType.TimeBased , LevelTime = 60, NumberOfEnemies =45 , MaxNumberOfEnemiesAtATime =5, TargetText = "Eliminate all enemies in 60 sec", bonus = 20});
		_levelsDictionary.Add(8, new Level(){LevelNumber= 8, EnviromentType = LevelEnvironment.Environment2, LevelType = LevelType.TimeBased , LevelTime = 60, NumberOfEnemies =45 , MaxNumberOfEnemiesAtATime =5, TargetText = "Clear the area in 60 sec", bonus = 20});
		_levelsDictionary.Add(9, new Level(){LevelNumber= 9, EnviromentType = LevelEnvironment.Environment3, LevelType = LevelType.TimeBased , LevelTime = 60, NumberOfEnemies =45 , MaxNumberOfEnemiesAtATime =5, TargetText = "Kill all enemies in 60 secs", bonus = 20});
		_levelsDictionary.Add(10, new Level(){LevelNumber= 10, EnviromentType = LevelEnvironment.Environment3, LevelType = LevelType.TimeBased , LevelTime = 90, NumberOfEnemies =60 , MaxNumberOfEnemiesAtATime =5, TargetText = "Destroy them all.", bonus = 30});
	}


	private void InitializeGame()
	{
		// isPlayingFirstTime starts false, and mainMenuAdDisplayed here belongs to this Game
		// object, apart from the static in Constants.
		_game = new Game(){ levelsUnlocked = 1, currenLevel = 1, isMusic = true, isSound = true ,isSharedOnFacebook = false, isPlayingFirstTime = false, isGamePaused = false, isGameOver = false, isLevelCompleted = false, mainMenuAdDisplayed = false, isRemovedAds = false};
	}

	public void InitializeGame_FromPlayerPrefernces()
	{
		// A value not saved yet keeps the one it has, so with no saved data levelsUnlocked stays 1
		// and music and sound stay on.
		_game.levelsUnlocked = PlayerPrefs.GetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED, _game.levelsUnlocked);
		// Stored as 1 or 0; any other saved integer reads as false.
		_game.isMusic = PlayerPrefs.GetInt(Constants.PLAYER_PREF_MUSIC, _game.isMusic ? 1 : 0) == 1 ? true : false;
		_game.isSound = PlayerPrefs.GetInt(Constants.PLAYER_PREF_SOUND, _game.isSound ? 1 : 0) == 1 ? true : false;
		// These three reads have no default, so a missing key reads as 0 and turns the flag false,
		// even if it was true before the call.
		_game.isSharedOnFacebook = PlayerPrefs.GetInt(Constants.PLAYER_PREF_SHARED_ON_FACEBOOK) == 1 ? true : false;
		_game.isPlayingFirstTime = PlayerPrefs.GetInt(Constants.PLAYER_PREF_PLAYING_FIRST_TIME) == 1 ? true : false;
		_game.isRemovedAds = PlayerPrefs.GetInt(Constants.PLAYER_PREF_STORE_REMOVE_ADS) == 1 ? true : false;

		// A saved 1 unlocks the gun, while anything else leaves the lock as InitializeGuns set it,
		// so this call never locks a gun again.
		if(PlayerPrefs.GetInt(Constants.PLAYER_PREF_GUN2_UNLOCKED) == 1)
		{
			_gunsDictionary[GunType.Gun2].IsLocked = false;
		}
		if(PlayerPrefs.GetInt(Constants.PLAYER_PREF_GUN3_UNLOCKED) == 1)
		{
			_gunsDictionary[GunType.Gun3].IsLocked = false;
		}

		// Read as a float; with nothing saved, coins keeps the 10 set by InitializePlayer.
		_player.coins = PlayerPrefs.GetFloat(Constants.PLAYER_PREF_COINS, _player.coins);

		// Both lookups assume the player's storeItems holds Airstrike and HealthKit entries, as
		// InitializePlayer makes; a Player assigned without them throws KeyNotFoundException.
		_player.storeItems[ItemType.Airstrike].count = PlayerPrefs.GetInt(Constants.PLAYER_PREF_AIRSTRIKE_COUNT, _player.storeItems[ItemType.Airstrike].count);
		_player.storeItems[ItemType.HealthKit].count = PlayerPrefs.GetInt(Constants.PLAYER_PREF_HELTH_KIT_COUNT, _player.storeItems[ItemType.HealthKit].count);
	}
}
