using UnityEngine;

/// <summary>
/// Settings page; slides its buttons in on enable and out on request, then returns to the menu.
/// </summary>
public class SettingsPageHandler : MonoBehaviour {
	[SerializeField]
	private GameObject mg_SoundBtn;
	[SerializeField]
	private GameObject mg_MoreGamesBtn;
	[SerializeField]
	private GameObject mg_PromoBtn;
	[SerializeField]
	private GameObject mg_CloseBtn;

	/// <summary>
	/// This is shared by the entry and exit animations, and each one resets it to 0 before
	/// staggering.
	/// </summary>
	private float delay = 0f;

	void OnEnable(){
		EntryAnimation ();
	}

	private void EntryAnimation(){
		// Sound starts at 0, more games 0.1, promo 0.2, close 0.3; disableTouch runs at 0.3 s.
		delay = 0f;
		iTween.MoveTo (mg_SoundBtn, iTween.Hash("position", new Vector3(0.1f, 0.4f, 0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));
		delay += 0.1f;
		iTween.MoveTo (mg_MoreGamesBtn, iTween.Hash("position", new Vector3(0.4f, 0.4f, 0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));
		delay += 0.1f;
		iTween.MoveTo (mg_PromoBtn, iTween.Hash("position", new Vector3(0.7f, 0.4f, 0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));
		delay += 0.1f;
		iTween.MoveTo (mg_CloseBtn, iTween.Hash("position", new Vector3(0.02f, 0.85f, 0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));

		GlobalVariables.g_bIsAnimationAvaliable = true;
		// This runs at 0.3 s, while the close button still has 0.35 s of its move left.
		Invoke ("disableTouch", delay);
	}

	private void disableTouch(){
		GlobalVariables.g_bIsAnimationAvaliable = false;
	}

	public void ExitAniamtion(){
		GlobalVariables.g_bIsAnimationAvaliable = true;
		// Without this reset, an exit run after an entry would start its stagger at 0.3 s instead
		// of 0.
		delay = 0f;
		iTween.MoveTo (mg_CloseBtn, iTween.Hash("position", new Vector3(0.02f, 1.1f, 0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInBack));
		delay += 0.1f;
		iTween.MoveTo (mg_PromoBtn, iTween.Hash("position", new Vector3(0.7f, -0.4f, 0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInBack));
		delay += 0.1f;
		iTween.MoveTo (mg_MoreGamesBtn, iTween.Hash("position", new Vector3(0.4f, -0.4f, 0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInBack));
		delay += 0.1f;
		// Sound moves last, so its callback fires at 0.65 s, when every button is out.
		iTween.MoveTo (mg_SoundBtn, iTween.Hash("position", new Vector3(0.1f, -0.4f, 0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInBack, "oncomplete", "OnExitAnimationComplete", "oncompletetarget", gameObject));
	}

	public void OnExitAnimationComplete(){
		GoatMenuHandler.Instance.moveToMenuPage ();
		// Deactivating here means the next time the page is enabled, OnEnable plays the entry
		// again from the out places.
		gameObject.SetActive (false);
	}
}
