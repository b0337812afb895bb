using UnityEngine;
using System.Collections;

/// <summary>
/// Slides the menu page buttons in on enable and out on request, blocking taps while they come in.
/// </summary>
public class MenuButtonsHandler : MonoBehaviour {
	[SerializeField]
	private GameObject[] mArr_Buttons;
	[SerializeField]
	private Vector3[] mArr_InPositions;
	[SerializeField]
	private Vector3[] mArr_OutPositions;

	private float delay = 0f;

	void OnEnable(){
		// Buttons start 0.1 s apart; disableTouch runs 0.1 s after the last one begins its move.
		delay = 0f;
		for (int i = 0; i < mArr_Buttons.Length; i++) {
			iTween.MoveTo (mArr_Buttons [i], iTween.Hash ("position", mArr_InPositions [i], "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));
			delay += 0.1f;
		}
		GlobalVariables.g_bIsAnimationAvaliable = true;
		Invoke ("disableTouch", delay);
	}

	private void disableTouch(){
		GlobalVariables.g_bIsAnimationAvaliable = false;
	}

	public void AnimateButtonAndDisable(){
		GlobalVariables.g_bIsAnimationAvaliable = true;
		delay = 0f;
		for (int i = 0; i < mArr_Buttons.Length; i++) {
			Hashtable hash = iTween.Hash ("position", mArr_OutPositions [i], "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInBack);
			// The last button out reports back.
			if (i == mArr_Buttons.Length - 1) {
				hash.Add ("oncomplete", "OnExitAnimationComplete");
				hash.Add ("oncompletetarget", gameObject);
			}
			iTween.MoveTo (mArr_Buttons [i], hash);
			delay += 0.1f;
		}
	}

	public void OnExitAnimationComplete(){
		GoatMenuHandler.Instance.MenuPageCloseCallBack ();
		gameObject.SetActive (false);
	}

	/// <summary>
	/// Drops the buttons' entry tweens and puts them in place at once, when the intro is cut short.
	/// </summary>
	public void removeItweenAndResetWithNew(){
		for (int i = 0; i < mArr_Buttons.Length; i++) {
			foreach (iTween tween in mArr_Buttons [i].GetComponents<iTween> ()) {
				DestroyImmediate (tween);
			}
			mArr_Buttons [i].transform.position = mArr_InPositions [i];
		}
	}
}
