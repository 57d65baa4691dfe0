// Stand-in for the phone's vibrator: prints each call.
using UnityEngine;

public static class Vibration {
	public static void Vibrate(long milliseconds) {
		Engine.log("[vibrate] " + milliseconds + " ms");
	}
}
