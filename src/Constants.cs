/*
 * Shared static values. They include the PlayerPrefs key names that MainGame reads when loading
 * saved progress, and a few app-wide settings and identifiers.
 */
using UnityEngine;

public class Constants : MonoBehaviour {

	/// <summary>
	/// A mutable static flag that any script can read or set. Its value is not saved and resets to
	/// false at startup.
	/// </summary>
	public static bool mainMenuAdDisplayed=false;
	/// <summary>
	/// These strings are the storage keys for PlayerPrefs. Changing one means data saved under the
	/// old key is no longer found and reads as the default.
	/// </summary>
	public static string PLAYER_PREF_PLAYING_FIRST_TIME = "playing_first_time";
	public static string PLAYER_PREF_SHARED_ON_FACEBOOK = "shared_on_facebook";
	public static string PLAYER_PREF_MAX_SCORE = "max_score";
	public static string PLAYER_PREF_SOUND = "sound";
	public static string PLAYER_PREF_MUSIC = "music";
	public static string PLAYER_PREF_COINS = "coins";
	public static string PLAYER_PREF_LEVELS = "levels";
	public static string PLAYER_PREF_STORE_REMOVE_ADS = "remove_ads";
	public static string PLAYER_PREF_HELTH_KIT_COUNT = "health_kit_count";
	public static string PLAYER_PREF_AIRSTRIKE_COUNT = "air_strike_count";
	public static string PLAYER_PREF_GUN2_UNLOCKED = "gun2_unlocked";
	public static string PLAYER_PREF_GUN3_UNLOCKED = "gun3_unlocked";
	public static string PLAYER_PREF_LEVELS_UNLOCKED = "levels_unlocked";
	public static string PLAYER_PREF_TOTAL_AIRSTRIKES = "total_airstrikes";
	public static string PLAYER_PREF_TOTAL_ENEMIES_KILLED = "total_enemies_killed";
	public static string PLAYER_PREF_TOTAL_HEADSHOTS = "total_headshots";
	
	public static string GAME_PACKAGE_NAME = "com.example.citycop.snipershooter";
	public static string FLURRY_API_KEY = "YOUR_FLURRY_API_KEY";

	/// <summary>
	/// Defaults to 1, which is the first key in MainGame's levels dictionary.
	/// </summary>
	public static int selectedLevel = 1;
}
