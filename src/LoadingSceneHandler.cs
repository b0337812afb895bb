using UnityEngine;

/// <summary>
/// The one script of LoadingScene: loads the theme scene that the menu chose.
/// </summary>
public class LoadingSceneHandler : MonoBehaviour {

	void Start(){
		Application.LoadLevel (GlobalVariables.g_sSceneToBeLoaded);
	}
}
