/*
 * Runs a theme selection page: on enable the background and buttons animate in and the player's
 * total points are shown. Once the entry timer fires, the city theme is either unlocked or marked
 * with an indicator. ExitAnimation reverses the layout and, when the last button lands, returns to
 * the menu page and deactivates this page. The delay field staggers the tweens and carries its
 * value over between runs.
 */
using UnityEngine;

public class ThemeSelectionHandler : MonoBehaviour {
	[SerializeField]
	private GameObject mg_VillageThemeBtn;
	[SerializeField]
	private GameObject mg_CityThemeBtn;
	[SerializeField]
	private GameObject mg_ThemeBackBtn;
	[SerializeField]
	private GameObject mg_BG;
	[SerializeField]
	private GameObject mg_Title;
	[SerializeField]
	private GameObject mg_AvaliablePoints;
	[SerializeField]
	private GameObject mg_CityIndicator;

	/// <summary>
	/// Points needed to unlock; the integer total it is compared with is promoted to float.
	/// </summary>
	private float unlockLimit = 1000f;

	private float delay = 1f;

	void OnEnable(){
		// Reads delay before EntryAnimation resets it: 1 on the first enable, otherwise the value
		// the last EntryAnimation or ExitAnimation left behind (0.55 or 0.3).
		iTween.FadeTo (mg_BG, iTween.Hash ("a", 0f, "time", 0.01f, "delay", delay, "easetype", iTween.EaseType.linear));
		mg_CityIndicator.SetActive (false);
		EntryAnimation ();
		mg_AvaliablePoints.guiText.text = PlayerPrefs.GetInt (GlobalVariables.g_sTotalPointsScored).ToString();
	}

	private void EntryAnimation(){
		delay = 0.25f;
		iTween.MoveTo (mg_Title, iTween.Hash("position", new Vector3(0.32f, 0.87f, 0f), "time", 0.35f, "delay", 0.1f, "easetype", iTween.EaseType.easeOutBack));
		iTween.FadeTo (mg_BG, iTween.Hash ("a", 1f, "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.linear));
		delay += 0.1f;
		iTween.MoveTo (mg_VillageThemeBtn, iTween.Hash("position", new Vector3(0.1f, 0.34f, 0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));
		delay += 0.1f;
		iTween.MoveTo (mg_CityThemeBtn, iTween.Hash("position", new Vector3(0.52f, 0.34f, 0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));
		delay += 0.1f;
		iTween.MoveTo (mg_ThemeBackBtn, iTween.Hash("position", new Vector3(0.02f, 0.85f, 0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));

		GlobalVariables.g_bIsAnimationAvaliable = true;
		// Fires at 0.55 s, the start time of the back button tween.
		Invoke ("disableTouch", delay);
	}

	private void disableTouch(){
		GlobalVariables.g_bIsAnimationAvaliable = false;
		// Acts only while fewer than g_iTotalThemes themes are enabled. Example: with 800 points
		// the indicator is shown; with 1200 points g_iTotalThemes is stored as the enabled count,
		// so later runs skip both branches.
		if (PlayerPrefs.GetInt (GlobalVariables.g_sEnabledTheme) < GlobalVariables.g_iTotalThemes && PlayerPrefs.GetInt (GlobalVariables.g_sTotalPointsScored) < unlockLimit) {
			mg_CityIndicator.SetActive (true);
		} else if(PlayerPrefs.GetInt (GlobalVariables.g_sEnabledTheme) < GlobalVariables.g_iTotalThemes && PlayerPrefs.GetInt (GlobalVariables.g_sTotalPointsScored) >= unlockLimit) {
			PlayerPrefs.SetInt (GlobalVariables.g_sEnabledTheme,GlobalVariables.g_iTotalThemes);
		}
	}

	public void ExitAnimation(){
		delay = 0f;
		mg_CityIndicator.SetActive (false);
		GlobalVariables.g_bIsAnimationAvaliable = true;
		iTween.FadeTo (mg_BG, iTween.Hash ("a", 0f, "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.linear));
		delay += 0.1f;
		iTween.MoveTo (mg_ThemeBackBtn, iTween.Hash("position", new Vector3(0.02f, 1.1f, 0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInBack));
		delay += 0.1f;
		iTween.MoveTo (mg_CityThemeBtn, iTween.Hash("position", new Vector3(0.52f, -0.42f, 0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInBack));
		delay += 0.1f;
		// The village button and the title both start at 0.3 s, so the callback fires at 0.65 s.
		iTween.MoveTo (mg_VillageThemeBtn, iTween.Hash("position", new Vector3(0.1f, -0.42f, 0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInBack, "oncomplete", "OnExitAnimationComplete", "oncompletetarget", gameObject));
		iTween.MoveTo (mg_Title, iTween.Hash("position", new Vector3(0.32f, 1.25f, 0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInBack));
	}

	public void OnExitAnimationComplete(){
		GoatMenuHandler.Instance.moveToMenuPage ();
		gameObject.SetActive (false);
	}

}
