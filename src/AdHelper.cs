/*
 * Holds static entry points for interstitial, icon and wall ads; every method body is empty, so
 * calling any of them, in any order, does nothing.
 */
using UnityEngine;

public class AdHelper : ScriptableObject {

	public static void InitIMobileInterstatial() {
	}
	public static void StartIMobileInterstatial() {
	}
	public static void StopIMobileInterstatial() {
	}

	public static void InitGamefeatIcon() {
	}
	public static void AddGamefeatIcon() {
	}
	public static void StartGamefeatIcon() {
	}
	public static void StopGamefeatIcon() {
	}




	public static void StartGamefeatWall() {
	}


	public static void InitGamefeatInterstatial() {
	}
	public static void StartGamefeatInterstatial() {
	}
	public static void StopGamefeatInterstatial() {
	}

}
