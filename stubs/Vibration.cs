// Stand-in for the device's vibrator: there is no device here, so a request is printed.
using UnityEngine;

public static class Vibration {
	public static long lastRequest;
	public static void Vibrate (long milliseconds) {
		lastRequest = milliseconds;
		Debug.Log("[vibrate] " + milliseconds + " ms");
	}
}
