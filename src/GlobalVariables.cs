using UnityEngine;

public enum eGAME_THEME {Village,City}
public enum eGAMEPLAY_MODE {FREE_ROAM,TIME_TRIAL}
public enum eGAME_STATE {PlayState,AchievementAnimation}
public enum eCONTROLLER_TYPE {TILT,TOUCH}

/// <summary>
/// State shared across scenes, and the PlayerPrefs key names. Static, so it outlives a level load.
/// </summary>
public class GlobalVariables
{
	public static bool g_bIsAnimationAvaliable = false;
	public static bool g_bIsMoveBack = false;

	public static eGAME_THEME mGameTheme = eGAME_THEME.Village;
	public static eGAMEPLAY_MODE mGamePlayMode = eGAMEPLAY_MODE.FREE_ROAM;
	public static int g_iCurrentGoatSelected = 1;
	public static string g_sSceneToBeLoaded = string.Empty;

	public static int g_iTotalGoatCharacters = 5;
	public static int g_iTotalThemes = 2;

	// PlayerPrefs keys; the achievement ones take the achievement ID after them.
	public static string g_sTotalPointsScored = "TotalPointsScored";
	public static string g_sCurrentScore = "CurrentScore";
	public static string g_sEnabledGoat = "EnabledGoat";
	public static string g_sEnabledTheme = "EnabledTheme";
	public static string g_sAchievementBool = "AchievementBool";
	public static string g_sAchievementCurVal = "AchievementCurVal";
	public static string g_sAchievementTarget = "AchievementTarget";
}
