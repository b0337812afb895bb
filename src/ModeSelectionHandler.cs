using UnityEngine;

/// <summary>
/// Mode picker; slides its buttons in on enable and out on request, then hands back to
/// GoatMenuHandler, which goes on by the button that was pressed.
/// </summary>
public class ModeSelectionHandler : MonoBehaviour {
	[SerializeField]
	private GameObject mg_FreeRoamBtn;
	[SerializeField]
	private GameObject mg_TimeTrialBtn;
	[SerializeField]
	private GameObject mg_CloseBtn;

	private float delay = 0f;

	void OnEnable(){
		EntryAnimation ();
	}

	private void EntryAnimation(){
		// Free roam starts at 0.1 s, time trial 0.2, close 0.3; disableTouch runs at 0.3 s.
		delay = 0.1f;
		iTween.MoveTo (mg_FreeRoamBtn, iTween.Hash("position", new Vector3(0.1f, 0.34f, 0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));
		delay += 0.1f;
		iTween.MoveTo (mg_TimeTrialBtn, iTween.Hash("position", new Vector3(0.52f, 0.34f, 0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));
		delay += 0.1f;
		iTween.MoveTo (mg_CloseBtn, iTween.Hash("position", new Vector3(0.02f, 0.85f, 0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));

		GlobalVariables.g_bIsAnimationAvaliable = true;
		Invoke ("disableTouch", delay);
	}

	private void disableTouch(){
		GlobalVariables.g_bIsAnimationAvaliable = false;
	}

	public void ExitAnimation(){
		GlobalVariables.g_bIsAnimationAvaliable = true;
		delay = 0f;
		iTween.MoveTo (mg_CloseBtn, iTween.Hash("position", new Vector3(0.02f, 1.1f, 0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInBack));
		delay += 0.1f;
		iTween.MoveTo (mg_TimeTrialBtn, iTween.Hash("position", new Vector3(0.52f, -0.42f, 0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInBack));
		delay += 0.1f;
		// Free roam moves last, so its callback fires at 0.55 s, when every button is out.
		iTween.MoveTo (mg_FreeRoamBtn, iTween.Hash("position", new Vector3(0.1f, -0.42f, 0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInBack, "oncomplete", "OnExitAnimationComplete", "oncompletetarget", gameObject));
	}

	public void OnExitAnimationComplete(){
		GoatMenuHandler.Instance.ModeSelectionCloseCallBack ();
		gameObject.SetActive (false);
	}
}
