/*
 * Static hook for showing an ad; LoadShowGoodAd has an empty body and does nothing.
 */
using UnityEngine;

public class GoodAdHelper {

	public static void LoadShowGoodAd() {
	}
}
