/*
 * Handles menu buttons that share the game as plain text on Android, open the store rating page,
 * and open the store download pages for Android and iOS. Start caches the scene's SoundManager,
 * which the share and rate handlers use for the click sound, so those handlers rely on Start
 * having run first. Sharing runs as a coroutine that waits for the end of the frame. It then
 * builds an ACTION_SEND intent carrying subject and body, wraps it in a system chooser and starts
 * it from the current Unity activity.
 */
using UnityEngine;
using System.Collections;

public class ShareAndRate : MonoBehaviour
{
	private SoundManager sm;
	string subject = "Pinball Flipper Classic. This game is good!";
	string body = "https://play.google.com/store/apps/details?id=pinball.flipper.classic";
	string appID = "pinball.flipper.classic";

	// Use this for initialization
	void Start ()
	{
		sm = FindObjectOfType<SoundManager> ();
	}


	public void OnTextSharingClick ()
	{

		sm.PlaySoundUnlimit (sm.clickSound, sm.volumeSound);

		StartCoroutine (ShareAndroidText ());

	}

	IEnumerator ShareAndroidText ()
	{
		// The intent is built only after the current frame has finished rendering, one frame after
		// the click.
		yield return new WaitForEndOfFrame ();
		AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");
		intentObject.Call<AndroidJavaObject> ("setAction", intentClass.GetStatic<string> ("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject> ("setType", "text/plain");
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_SUBJECT"), subject);
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TEXT"), body);
		AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("currentActivity");
		AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject> ("createChooser", intentObject, "Share Via");
		currentActivity.Call ("startActivity", jChooser);

	} 

	void OniOSTextSharingClick ()
	{
	} 




	public void RateUs ()
	{

		sm.PlaySoundUnlimit (sm.clickSound, sm.volumeSound);

		// The market: scheme opens the store app directly, with appID appended as the id query
		// value.
		Application.OpenURL ("market://details?id=" + appID); 

	}

	public void GetOnAndroid ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=pinball.flipper.classic"); 
	}

	public void GetOnIOS ()
	{
		Application.OpenURL ("http://itunes.apple.com/app/id1198371748");
	}
}
