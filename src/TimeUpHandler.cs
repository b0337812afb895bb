/*
 * Shows a time-up results screen: score panels fade in, both score texts slide into place, and the
 * share, retry, home and MG buttons move in one by one, 0.2 s apart. Awake hides the elements that
 * fade. OnEnable places the score texts at x 1.48 and fills them from PlayerPrefs. AniamteButtons
 * then schedules the tweens plus two timers: one shifts the score texts back, and the other clears
 * GlobalVariables.g_bIsAnimationAvaliable.
 */
using UnityEngine;

public class TimeUpHandler : MonoBehaviour {
	[SerializeField]
	private GameObject mg_BG;
	[SerializeField]
	private GameObject mg_ScoreBase;
	[SerializeField]
	private GameObject mg_TotalScoreBase;
	[SerializeField]
	private GameObject mg_Score;
	[SerializeField]
	private GameObject mg_TotalScore;
	[SerializeField]
	private GameObject mg_FB;
	[SerializeField]
	private GameObject mg_Messanger;
	[SerializeField]
	private GameObject mg_Twitter;
	[SerializeField]
	private GameObject mg_WhatsApp;
	[SerializeField]
	private GameObject mg_Home;
	[SerializeField]
	private GameObject mg_Retry;
	[SerializeField]
	private GameObject mg_MG;

	/// <summary>
	/// Stagger offset for the tweens; it is 0 when Awake reads it, so those fades start at once,
	/// and AniamteButtons resets it to 0.1 on each enable.
	/// </summary>
	private float f_delay;

	void Awake(){
		iTween.FadeTo (mg_BG, iTween.Hash ("a", 0, "time", 0.01f, "delay", f_delay, "easetype", iTween.EaseType.linear));
		iTween.FadeTo (mg_ScoreBase, iTween.Hash ("a", 0, "time", 0.01f, "delay", f_delay, "easetype", iTween.EaseType.linear));
		iTween.FadeTo (mg_TotalScoreBase, iTween.Hash ("a", 0, "time", 0.01f, "delay", f_delay, "easetype", iTween.EaseType.linear));
		iTween.FadeTo (mg_Score, iTween.Hash ("a", 0, "time", 0.01f, "delay", f_delay, "easetype", iTween.EaseType.linear));
		iTween.FadeTo (mg_TotalScore, iTween.Hash ("a", 0, "time", 0.01f, "delay", f_delay, "easetype", iTween.EaseType.linear));
	}

	void Start(){
		f_delay = 2f;
	}

	void OnEnable(){
		// Both texts start at x 1.48, and invokeChangePos moves them left by 1 to x 0.48 after 0.1
		// s.
		mg_Score.transform.position = new Vector3 (1.48f, 0.66f, 4f);
		mg_TotalScore.transform.position = new Vector3 (1.48f, 0.52f, 4f);
		AniamteButtons ();
		mg_Score.guiText.text = PlayerPrefs.GetInt (GlobalVariables.g_sCurrentScore).ToString ();
		mg_TotalScore.guiText.text = PlayerPrefs.GetInt (GlobalVariables.g_sTotalPointsScored).ToString ();
	}

	/// <summary>
	/// Start times run 0.1, 0.3, 0.5 and so on up to 2.3 s for MG: five fades, then seven moves,
	/// each 0.2 s after the previous one.
	/// </summary>
	private void AniamteButtons(){
		f_delay = 0.1f;
		iTween.FadeTo (mg_BG, iTween.Hash ("a", 1, "time", 0.5f, "delay", f_delay, "easetype", iTween.EaseType.linear));
		f_delay += 0.2f;
		iTween.FadeTo (mg_ScoreBase, iTween.Hash ("a", 1f, "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.linear));
		f_delay += 0.2f;
		iTween.FadeTo (mg_TotalScoreBase, iTween.Hash ("a", 1f, "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.linear));
		f_delay += 0.2f;
		iTween.FadeTo (mg_Score, iTween.Hash ("a", 1f, "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.linear));
		f_delay += 0.2f;
		iTween.FadeTo (mg_TotalScore, iTween.Hash ("a", 1f, "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.linear));
		f_delay += 0.2f;

		iTween.MoveTo (mg_FB, iTween.Hash("position", new Vector3(0.315f, 0.32f, 3f), "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.easeOutBack));
		f_delay += 0.2f;
		iTween.MoveTo (mg_Twitter, iTween.Hash("position", new Vector3(0.40f, 0.32f, 3f), "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.easeOutBack));
		f_delay += 0.2f;
		iTween.MoveTo (mg_Messanger, iTween.Hash("position", new Vector3(0.49f, 0.32f, 3f), "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.easeOutBack));
		f_delay += 0.2f;
		iTween.MoveTo (mg_WhatsApp, iTween.Hash("position", new Vector3(0.575f, 0.32f, 3f), "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.easeOutBack));
		f_delay += 0.2f;
		iTween.MoveTo (mg_Retry, iTween.Hash("position", new Vector3(0.41f, 0.20f, 3f), "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.easeOutBack));
		f_delay += 0.2f;
		iTween.MoveTo (mg_Home, iTween.Hash("position", new Vector3(0.25f, 0.07f, 3f), "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.easeOutBack));
		f_delay += 0.2f;
		iTween.MoveTo (mg_MG, iTween.Hash("position", new Vector3(0.55f, 0.07f, 3f), "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.easeOutBack));

		GlobalVariables.g_bIsAnimationAvaliable = true;
		// f_delay is 2.3 here, the start time of the MG button tween, so the flag is cleared as
		// the last button begins to move.
		Invoke ("disableTouch", f_delay);
		Invoke ("invokeChangePos", 0.1f);
	}

	/// <summary>
	/// Subtracts rather than sets, so each call moves the texts another unit left; the reset in
	/// OnEnable keeps the result at 0.48.
	/// </summary>
	private void invokeChangePos(){
		mg_Score.transform.position -= new Vector3(1f, 0f, 0f);
		mg_TotalScore.transform.position -= new Vector3(1f, 0f, 0f);
	}

	private void disableTouch(){
		GlobalVariables.g_bIsAnimationAvaliable = false;
	}
}
