using UnityEngine;

/// <summary>
/// Lazily created like MainGame. On a first run it saves the values MainGame starts with, so that
/// InitializeGame_FromPlayerPrefernces reads them; a value already saved is never overwritten.
/// </summary>
public class PlayerPreferences {

	private static PlayerPreferences _instance;

	public static PlayerPreferences Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = new PlayerPreferences();
			}
			return _instance;
		}
	}

	public void SetPlayerPrefernces()
	{
		// A new MainGame holds the starting values, whatever the shared one has loaded since.
		MainGame startingValues = new MainGame();
		Game game = startingValues.Game;
		Player player = startingValues.Player;

		SetIntIfMissing(Constants.PLAYER_PREF_LEVELS_UNLOCKED, game.levelsUnlocked);
		SetIntIfMissing(Constants.PLAYER_PREF_MUSIC, game.isMusic ? 1 : 0);
		SetIntIfMissing(Constants.PLAYER_PREF_SOUND, game.isSound ? 1 : 0);
		SetIntIfMissing(Constants.PLAYER_PREF_AIRSTRIKE_COUNT, player.storeItems[ItemType.Airstrike].count);
		SetIntIfMissing(Constants.PLAYER_PREF_HELTH_KIT_COUNT, player.storeItems[ItemType.HealthKit].count);
		if(!PlayerPrefs.HasKey(Constants.PLAYER_PREF_COINS))
		{
			PlayerPrefs.SetFloat(Constants.PLAYER_PREF_COINS, player.coins);
		}
		PlayerPrefs.Save();
	}

	private void SetIntIfMissing(string key, int value)
	{
		if(!PlayerPrefs.HasKey(key))
		{
			PlayerPrefs.SetInt(key, value);
		}
	}
}
