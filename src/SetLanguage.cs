/*
 * Fills LanguageDictionary from the device language in Awake, ahead of the Start lookups done by
 * TranslateText.
 */
using UnityEngine;

public class SetLanguage : MonoBehaviour {

	void Awake(){
		LanguageDictionary.SetLanguage (Application.systemLanguage);
		Debug.Log ("Language set: " + Application.systemLanguage);
	}
}
