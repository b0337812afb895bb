using UnityEngine;

/// <summary>
/// Counts seconds since the scene started or since the last ResetTimer; the menu's video ad waits on it.
/// </summary>
public class TestTimer : MonoBehaviour {

	public static TestTimer instance;
	public static float time1;

	void Awake() {
		instance = this;
		time1 = 0f;
	}

	void Update() {
		time1 += Time.deltaTime;
	}

	public void ResetTimer() {
		time1 = 0f;
	}
}
