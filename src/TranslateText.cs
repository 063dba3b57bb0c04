/*
 * Once, at Start, replaces a UI Text's trimmed content with its table entry, then sets done.
 */
using UnityEngine;
using UnityEngine.UI;

public class TranslateText : MonoBehaviour {
	private Text textComponent;
	private string text;
	public bool 			done;
	// Use this for initialization
	void Start () {
		textComponent = GetComponent<Text> ();
		text = textComponent.text.Trim ();
		try{
			// A missing key throws; the catch logs it and the label keeps its typed text.
			textComponent.text = LanguageDictionary.stringList [text];
		}catch{
			Debug.Log ("Error key: " + text);
		}
		done = true;

	}
}
