using UnityEngine;

/// <summary>
/// Holds the store's product IDs, set in the scene; the store's buy buttons use them by index.
/// </summary>
public class IGamesInApps : MonoBehaviour {

	public static IGamesInApps Instance;

	public string[] allSkus;

	void Awake() {
		Instance = this;
	}
}
