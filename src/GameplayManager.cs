using UnityEngine;

/// <summary>
/// Gameplay scene state that the camera and the achievement popup read and set.
/// </summary>
public class GameplayManager : MonoBehaviour {

	public static GameplayManager Instance;

	public eGAME_STATE mGameState = eGAME_STATE.PlayState;
	public eCONTROLLER_TYPE mGameContoller = eCONTROLLER_TYPE.TILT;

	void Awake() {
		Instance = this;
	}
}
