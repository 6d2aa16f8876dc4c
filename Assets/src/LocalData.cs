/*
 * Thin static wrapper over PlayerPrefs, with short string keys for saved login tokens, audio and
 * auto-fire settings, and a first-play marker.
 */
using UnityEngine;

public class LocalData
{
	public const string LAST_LOGIN_ACCOUNT_TYPE = "0.1";

	public const string FIRST_PLAY = "4";

	public const string QQ_OPEN_ID = "5.1";
	public const string QQ_ACCESS_TOKEN = "5.2";
	public const string QQ_EXP_DATE_TIME = "5.3";

	public const string WX_ACCESS_TOKEN = "5.51";
	public const string WX_REFRESH_TOKEN = "5.52";
	public const string WX_EXP_DATE_TIME = "5.53";
	public const string WX_OPEN_ID = "5.54";
	public const string WX_REFRESH_EXP_TIME = "5.55";

	public const string MUSIC_BACKGROUND_PLAY = "6.1";
	public const string MUSIC_GAME_PLAY = "6.2";
	public const string AUTO_FIRE = "6.3";

	static LocalData ()
	{
	}
	/// <summary>
	/// Reading has a side effect: the first read writes the marker and returns true, and every
	/// later read returns false, so callers should read it once and keep the result.
	/// </summary>
	public static bool isFirstPlay {
		get { 
			Debug.Log("first play:" + !hasKey(FIRST_PLAY));
			if (!hasKey(FIRST_PLAY)) {
				setInt(FIRST_PLAY, 1);	
				return true;
			}
			return false;
		}
	}
	public static bool hasKey(string key) {
		return PlayerPrefs.HasKey(key);
	}

	public static void setInt(string key, int value) {
		PlayerPrefs.SetInt(key, value);
	}

	public static void setFloat(string key, float value) {
		PlayerPrefs.SetFloat(key, value);
	}

	public static void setString(string key, string value) {
		PlayerPrefs.SetString(key, value);
	}

	/// <summary>
	/// PlayerPrefs returns 0, an empty string or 0f for a missing key, so hasKey is needed to tell
	/// an unset value from a stored default.
	/// </summary>
	public static int getInt(string key) {
		return PlayerPrefs.GetInt(key);
	}

	public static string getString(string key) {
		return PlayerPrefs.GetString(key);
	}

	public static float getFloat(string key) {
		return PlayerPrefs.GetFloat(key);
	}

	public static void deleteKey(string key) {
		PlayerPrefs.DeleteKey(key);
	}
}
