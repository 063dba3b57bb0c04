/*
 * Keeps one object alive across scene loads that fetches server time through EZ_Time each time the
 * application regains focus, and sets the static isInitialized flag once that fetch has finished.
 */
using UnityEngine;
using System.Collections;

public class EZ_TimeInitialize : MonoBehaviour {
	public static bool isInitialized = false;
	public string url = "http://api.timezonedb.com/v2/get-time-zone?key=YOUR_API_KEY&format=xml&by=zone&zone=Europe/London";

	void Awake() {
		DontDestroyOnLoad(gameObject);
	}

	void OnApplicationFocus(bool focusStatus){
		if (focusStatus) {
			// Stops an unfinished fetch, so only the newest Init sets the flag.
			StopAllCoroutines ();
			StartCoroutine (Init ());
		} else {
			isInitialized = false;
		}
	}

	IEnumerator Init() {
		yield return StartCoroutine(EZ_Time.GetServerTime(url));
		Debug.Log("EZ_Time.GetServerTime completed.");
		isInitialized = true;
	}
}
