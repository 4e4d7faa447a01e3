/*
 * Holds the PlayerPrefs key names and movement values shared across scenes, plus static wrappers
 * over PlayerPrefs that store booleans as the ints 1 and 0.
 */
using UnityEngine;

public class MyConstants
{
	public static readonly string KEY_SOUND = "keysound";
	public static readonly string SFX_KEY_SOUND = "SfxKeySound";
	public static readonly string KEY_IS_APP_LAUNCHED_FIRST_TIME = "isapplaunchedfirsttime";
	public static readonly string KEY_NO_ADS = "NoAds";
	public static readonly string LEVEL = "Level";
	public static readonly string SELECTED_CHARACTER = "SelectedCharacter";
	public static readonly string SELECTED_LEVEL = "SelectedLevel";
	public static readonly string PLAYED_ONCE = "PlayedOnce";
	public static readonly string AMBULANCE_CURRENT_POINT = "AmbulanceCurrentPoint";
	public static readonly float moveBackSpeed = 0.2f;
	public static readonly float moveBackSpeedMain = 0.2f;

	/// <summary>
	/// Unlike the other members this field is writable and lives only in memory; it is not saved to
	/// PlayerPrefs.
	/// </summary>
	public static bool GamePlay1 = false;

	public static readonly string RATE_CLICKED = "RateClicked";

	public static readonly string CHAACTER_1 = "Character1";
	public static readonly string CHAACTER_2 = "Character2";
	public static readonly string CHAACTER_3 = "Character3";
}



public class MyUtils : MonoBehaviour {

	public static void SetInt(string key,int value)
	{
		PlayerPrefs.SetInt (key, value);
	}

	/// <summary>
	/// PlayerPrefs returns 0 for a key that was never set, so unset ints read as 0.
	/// </summary>
	public static int GetInt(string key)
	{
		return PlayerPrefs.GetInt (key);
	}

	public static void SetString(string key,string value)
	{
		PlayerPrefs.SetString (key, value);
	}

	public static string GetString(string key)
	{
		return PlayerPrefs.GetString (key);
	}

	public static void SetBool(string key,bool value) 
	{
		if (value) {
			PlayerPrefs.SetInt (key, 1);
		} else {
			PlayerPrefs.SetInt (key, 0);

		}
	}

	/// <summary>
	/// Only a stored 1 reads as true. A missing key reads as 0, and 0 or any other int gives false,
	/// which matches SetBool writing 1 or 0.
	/// </summary>
	public static bool GetBool(string key) {

		int val = PlayerPrefs.GetInt(key);

		if(val == 1)
		{
			return true;
		}

		return false;
	}



}
