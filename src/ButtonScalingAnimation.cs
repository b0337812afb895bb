using UnityEngine;

/// <summary>
/// Press animation of a button: shrinks it a little and back, then calls ButtonClickAnimationComplete
/// on the object that handed in the click.
/// </summary>
public class ButtonScalingAnimation : MonoBehaviour {

	private GameObject mg_ClickTarget;
	private Vector3 mScale;

	void Awake(){
		mScale = transform.localScale;
	}

	public void OnButtonClick(GameObject _target){
		mg_ClickTarget = _target;
		iTween.ScaleTo (gameObject, iTween.Hash ("scale", mScale * 0.9f, "time", 0.1f, "easetype", iTween.EaseType.linear, "oncomplete", "OnScaleDownComplete"));
	}

	public void OnScaleDownComplete(){
		iTween.ScaleTo (gameObject, iTween.Hash ("scale", mScale, "time", 0.1f, "easetype", iTween.EaseType.linear, "oncomplete", "OnScaleUpComplete"));
	}

	public void OnScaleUpComplete(){
		mg_ClickTarget.SendMessage ("ButtonClickAnimationComplete");
	}
}
