// Stand-in for the ad SDK (gameConfigs, GameConfigs2015): no ad network is reached; each call prints
// what ad it would show. The scene's ad object is gameConfigs.mee. NoAdsDone is "true" only once the
// no-ads purchase is made, which no purchase here is; only a test's own call may set it.
using UnityEngine;

public class gameConfigs : MonoBehaviour {
	public static gameConfigs mee;
	public static string MENU_page = "MENU_page";
	public static string NoAdsDone = "false";

	void Awake() {
		mee = this;
	}

	public void runActions(string page) {
		Debug.Log("Ad SDK: actions for " + page);
	}
}

public static class GameConfigs2015 {
	public static void ShowVideoAd() {
		Debug.Log("Ad SDK: video ad");
	}
}
