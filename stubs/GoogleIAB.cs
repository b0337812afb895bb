// Stand-in for the GoogleIAB billing plug-in (Google Play in-app billing): no store is reached, and
// every purchase is answered unpaid.
using UnityEngine;

public class GoogleIAB {
	public static void purchaseProduct(string sku) {
		Debug.Log("GoogleIAB: purchase of " + sku + " failed: not paid");
	}
}
