using UnityEngine;

/// <summary>
/// The menu scene's camera: flies to the menu pose on start, turns toward each page and slides
/// sideways from goat to goat.
/// </summary>
public class MenuPageCameraScript : MonoBehaviour {

	public static MenuPageCameraScript mInstance;

	[SerializeField] private GameObject mg_MenuPagePos;
	[SerializeField] private float mf_GoatDistance = 3f;

	void Awake(){
		mInstance = this;
	}

	void Start(){
		// The fly-in ends within the 5 s that GoatMenuHandler allows for cutting it short.
		iTween.MoveTo (gameObject, iTween.Hash ("position", mg_MenuPagePos.transform.position, "time", 4f, "easetype", iTween.EaseType.easeInOutExpo));
	}

	public void rotateCameraBasedOnButtonClick(Vector3 _angle, eCURRENTPAGE _page){
		iTween.RotateBy (gameObject, iTween.Hash ("amount", _angle, "time", 0.5f, "easetype", iTween.EaseType.easeInOutExpo));
		// Every page is seen from the menu pose's place, which is goat 1's, so a goat slide ends here.
		iTween.MoveTo (gameObject, iTween.Hash ("position", mg_MenuPagePos.transform.position, "time", 0.5f, "easetype", iTween.EaseType.easeInOutExpo));
	}

	public void moveCameraOnGoatChange(int _fromGoat, int _toGoat){
		iTween.MoveTo (gameObject, iTween.Hash ("position", transform.position + new Vector3 ((_toGoat - _fromGoat) * mf_GoatDistance, 0f, 0f), "time", 0.5f, "easetype", iTween.EaseType.easeInOutExpo, "oncomplete", "OnGoatChangeComplete"));
	}

	/// <summary>
	/// Reopens the taps that SetSelectedGoatId blocked.
	/// </summary>
	public void OnGoatChangeComplete(){
		GlobalVariables.g_bIsAnimationAvaliable = false;
	}
}
