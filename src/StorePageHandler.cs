/*
 * Drives a store page: on enable six page elements slide in one after another, and ExitAnimation
 * slides them off before handing control back to the menu and deactivating the page. Both
 * sequences stagger their tweens by 0.1 s through the shared delay field. The entry sequence also
 * holds GlobalVariables.g_bIsAnimationAvaliable true until its timer fires. While the page is
 * active, Update turns left clicks on three buy textures into purchase requests for the matching
 * SKU.
 */
using UnityEngine;

public class StorePageHandler : MonoBehaviour {
	[SerializeField]
	private GameObject mg_Title;
	[SerializeField]
	private GameObject mg_NoAds;
	[SerializeField]
	private GameObject mg_BuyAllGoats;
	[SerializeField]
	private GameObject mg_BuyAll;
	[SerializeField]
	private GameObject mg_HomeBtn;
	[SerializeField]
	private GameObject mg_MoreGamesBtn;

	public GUITexture buybtn1;
	public GUITexture buybtn2;
	public GUITexture buybtn3;

	/// <summary>
	/// Working offset shared by both sequences; each one sets it to 0 before staggering, so the
	/// initial 1 is replaced before it is ever read.
	/// </summary>
	private float delay = 1f;

	void OnEnable(){
		EntryAnimation ();
	}

	private void EntryAnimation(){
		delay = 0;
		iTween.MoveTo (mg_Title, iTween.Hash("position", new Vector3(0.33f, 0.86f, 0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));
		delay += 0.1f;
		iTween.MoveTo (mg_NoAds, iTween.Hash("position", new Vector3(0.025f, 0.3f, 0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));
		delay += 0.1f;
		iTween.MoveTo (mg_BuyAllGoats, iTween.Hash("position", new Vector3(0.35f, 0.3f, 0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));
		delay += 0.1f;
		iTween.MoveTo (mg_BuyAll, iTween.Hash("position", new Vector3(0.66f, 0.3f, 0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));
		delay += 0.1f;
		iTween.MoveTo (mg_HomeBtn, iTween.Hash("position", new Vector3(0.25f, 0.1f, 0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));
		delay += 0.1f;
		iTween.MoveTo (mg_MoreGamesBtn, iTween.Hash("position", new Vector3(0.6f, 0.1f, 0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));
		// After six steps delay is 0.6, so the flag is cleared 0.6 s in, while the last tween,
		// started at 0.5 s, still has 0.35 s to run.
		delay += 0.1f;

		GlobalVariables.g_bIsAnimationAvaliable = true;
		Invoke ("disableTouch", delay);
	}

	private void disableTouch(){
		GlobalVariables.g_bIsAnimationAvaliable = false;
	}

	public void ExitAnimation(){
		delay = 0;
		iTween.MoveTo (mg_MoreGamesBtn, iTween.Hash("position", new Vector3(0.6f, -0.3f, 0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInBack));
		delay += 0.1f;
		iTween.MoveTo (mg_HomeBtn, iTween.Hash("position", new Vector3(0.25f, -0.3f, 0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInBack));
		delay += 0.1f;
		iTween.MoveTo (mg_BuyAll, iTween.Hash("position", new Vector3(0.66f, -0.5f, 0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInBack));
		delay += 0.1f;
		iTween.MoveTo (mg_BuyAllGoats, iTween.Hash("position", new Vector3(0.35f, -0.5f, 0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInBack));
		delay += 0.1f;
		// Only this tween carries the completion callback; the title shares its 0.4 s start and
		// 0.35 s length, so both finish at 0.75 s, when OnExitAnimationComplete runs.
		iTween.MoveTo (mg_NoAds, iTween.Hash("position", new Vector3(0.025f, -0.5f, 0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInBack, "oncomplete", "OnExitAnimationComplete", "oncompletetarget", gameObject));
		iTween.MoveTo (mg_Title, iTween.Hash("position", new Vector3(0.33f, 1.1f, 0f), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInBack));
	}

	/// <summary>
	/// Called by iTween through the oncomplete message; it opens the menu page first and then
	/// deactivates this page, which also stops Update from running.
	/// </summary>
	public void OnExitAnimationComplete(){
		GoatMenuHandler.Instance.moveToMenuPage ();
		gameObject.SetActive (false);
	}

	/// <summary>
	/// Each button is tested on its own, so a click inside overlapping rectangles requests every
	/// matching product; allSkus needs at least three entries.
	/// </summary>
	void Update(){
		if (Input.GetMouseButtonDown (0)) {
			if (buybtn1.GetScreenRect ().Contains (Input.mousePosition)) {
				Debug.Log ("buy1");
				GoogleIAB.purchaseProduct (IGamesInApps.Instance.allSkus [0]);
			}
			if (buybtn2.GetScreenRect ().Contains (Input.mousePosition)) {
				Debug.Log ("buy2");
				GoogleIAB.purchaseProduct (IGamesInApps.Instance.allSkus [1]);
			}
			if (buybtn3.GetScreenRect ().Contains (Input.mousePosition)) {
				Debug.Log ("buy3");
				GoogleIAB.purchaseProduct (IGamesInApps.Instance.allSkus [2]);
			}
		}
	}
}
