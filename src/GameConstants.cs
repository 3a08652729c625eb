/*
 * Static flags and an environment number (default 1) that outlive scene loads.
 */
using UnityEngine;

public static class GameConstants {
	public static bool animalPicked;

	public static bool soomlaInit=false;
	public static int enviormentNo=1;
}
