/*
 * Holds the PlayerPrefs key names under which the game saves progress, settings, unlocks and
 * totals, plus a few shared statics. MainGame reads these keys when it restores saved data, so a
 * value reads back only if it was saved under the same field.
 */
using UnityEngine;

public class Constants : MonoBehaviour {

	/// <summary>
	/// This is a process-wide flag, separate from the field of the same name on the Game object
	/// that MainGame builds.
	/// </summary>
	public static bool mainMenuAdDisplayed;

	public static string PLAYER_PREF_PLAYING_FIRST_TIME="playing_first_time";

	public static string PLAYER_PREF_SHARED_ON_FACEBOOK="shared_on_facebook";
	public static string PLAYER_PREF_MAX_SCORE="max_score";

	public static string PLAYER_PREF_SOUND="sound";
	public static string PLAYER_PREF_MUSIC="music";
	public static string PLAYER_PREF_COINS="coins";
	public static string PLAYER_PREF_LEVELS="levels";

	public static string PLAYER_PREF_STORE_REMOVE_ADS = "remove_ads";
	public static string PLAYER_PREF_HELTH_KIT_COUNT = "health_kit_count";
	public static string PLAYER_PREF_AIRSTRIKE_COUNT = "air_strike_count";
	
	public static string PLAYER_PREF_GUN2_UNLOCKED="gun2_unlocked";
	public static string PLAYER_PREF_GUN3_UNLOCKED="gun3_unlocked";
	
	public static string PLAYER_PREF_LEVELS_UNLOCKED="levels_unlocked";
	
	public static string PLAYER_PREF_TOTAL_AIRSTRIKES="total_airstrikes";
	public static string PLAYER_PREF_TOTAL_ENEMIES_KILLED="total_enemies_killed";
	public static string PLAYER_PREF_TOTAL_HEADSHOTS="total_headshots";

	public static string GAME_PACKAGE_NAME="com.examplestudio.citycop.snipershooter";

	public static string FLURRY_API_KEY="YOUR_FLURRY_API_KEY";

	/// <summary>
	/// The level currently chosen starts at 1. As a static it outlives scene loads but not an app
	/// restart.
	/// </summary>
	public static int selectedLevel=1;
}
