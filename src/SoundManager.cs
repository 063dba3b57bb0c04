/*
 * Plays background music on this object's AudioSource and plays short effects on temporary
 * GameObjects, each named after its clip plus "_Audio". Start loads the vibrate and volume
 * settings from PlayerPrefs, resets the time scale and picks the first music clip. Update restarts
 * the music source when it stops, picks the next clip once the current clip's length has passed in
 * real time, and applies volumeMusic every frame. The PlaySound variants record when a click sound
 * should end in timeEnd, so that Update can remove the click sound's object after that time.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;

public class SoundManager : MonoBehaviour
{
	public AudioClip clickSound;
	public float volumeSound = 1;
	public float volumeMusic = 1;
	public float vibrate = 1;
	public AudioClip spring;
	public AudioClip flippers;
	public AudioClip score;
	public AudioClip themeMusic;
	public AudioSource aSrc;
	public AudioClip loadingMusic;
	public AudioClip sceneSelection;

	DirectoryInfo MusicFolder;
	public string myPath;
	WWW myClip;
	PluginJava pj;
	int count;
	float wait;
	float timeEnd;
	bool clickSoundPlaying;

	List<AudioClip> listClips = new List<AudioClip> ();
	FileInfo[] listFiles;

	// Use this for initialization
	void Start ()
	{
		

		aSrc = GetComponent<AudioSource> ();
		Time.timeScale = 1;

		if (PlayerPrefs.HasKey ("vibrateOn")) {
			vibrate = PlayerPrefs.GetFloat ("vibrateOn");
		}
		if (PlayerPrefs.HasKey ("volumeMusic")) {
			volumeMusic = PlayerPrefs.GetFloat ("volumeMusic");
		}
		if (PlayerPrefs.HasKey ("volumeSound")) {
			volumeSound = PlayerPrefs.GetFloat ("volumeSound");
		}


		GetClip ();
	}


	void Update ()
	{
		if (!aSrc.isPlaying && aSrc.clip.isReadyToPlay) {
			aSrc.Play ();
		}
		// The wait deadline is set by GetClip to the end of the current clip.
		if (wait <= Time.realtimeSinceStartup) {
			GetClip ();
		}
		aSrc.volume = volumeMusic;

		// GameObject.Find returns a single match, so one click-sound object is removed for each
		// deadline.
		if (timeEnd < Time.realtimeSinceStartup && clickSoundPlaying) {
			GameObject go = GameObject.Find (clickSound.name.ToString () + "_Audio");
			DestroyObject (go);
			clickSoundPlaying = false;
		}
	}

	void GetClip ()
	{
		// When listClips has entries they play in turn, with count cycling 0, 1, ..., Count-1 and
		// wrapping to 0; otherwise themeMusic is set to loop.
		if (listClips.Count > 0) {
			themeMusic = listClips [count];
			count++;
			if (count == listClips.Count) {
				count = 0;
			}
			aSrc.clip = themeMusic;
			aSrc.playOnAwake = true;
		} else {
			aSrc.clip = themeMusic;
			aSrc.playOnAwake = true;
			aSrc.loop = true;
		}
		// The deadline uses unscaled real time, so a time scale of zero does not delay the next
		// clip change.
		wait = Time.realtimeSinceStartup + themeMusic.length;
	}


	public void PlaySound (AudioClip sound, float volume )
	{

		// Looking up the name first makes this variant skip a clip while an object for the same
		// clip still exists, so the same effect cannot overlap itself.
		if (sound && GameObject.Find (sound.name.ToString () + "_Audio") == null) {
			GameObject gameObjectAudio = new GameObject (sound.name.ToString () + "_Audio");
			AudioSource asrc = gameObjectAudio.AddComponent<AudioSource> ();
			asrc.clip = (sound);
			asrc.volume = (volume);
			asrc.Play ();
			if (gameObjectAudio != null) {
				Destroy (gameObjectAudio, sound.length);
			}
			if (sound.name.ToString () == clickSound.name.ToString ()) {
				clickSoundPlaying = true;
				timeEnd = Time.realtimeSinceStartup + sound.length;
			}
		}

	}

	/// <summary>
	/// Works like the two-argument overload, but the object lives for time seconds instead of the
	/// clip length, and click-sound tracking is not updated.
	/// </summary>
	public void PlaySound (AudioClip sound, float volume, float time)
	{
		if (sound && GameObject.Find (sound.name.ToString () + "_Audio") == null) {
			GameObject gameObjectAudio = new GameObject (sound.name.ToString () + "_Audio");
			AudioSource asrc = gameObjectAudio.AddComponent<AudioSource> ();
			asrc.clip = (sound);
			asrc.volume = (volume);
			asrc.Play ();
			if (gameObjectAudio != null) {
				Destroy (gameObjectAudio, time);
			}
		}
	}

	/// <summary>
	/// Unlike PlaySound, this does not look for an existing object, so the same clip can play
	/// several times at once.
	/// </summary>
	public void PlaySoundUnlimit (AudioClip sound, float volume)
	{
		if (sound) {
			GameObject gameObjectAudio = new GameObject (sound.name.ToString () + "_Audio");
			AudioSource asrc = gameObjectAudio.AddComponent<AudioSource> ();
			asrc.clip = (sound);
			asrc.volume = (volume);
			asrc.Play ();
			if (gameObjectAudio != null) {
				Destroy (gameObjectAudio, sound.length);
			}
			if (sound.name.ToString () == clickSound.name.ToString ()) {
				clickSoundPlaying = true;
				timeEnd = Time.realtimeSinceStartup + sound.length;
			}
		}
	}

	public void StopAllMusic ()
	{
		// Pausing, rather than stopping, keeps each source's playback position, including the
		// music source.
		AudioSource[] auds = FindObjectsOfType<AudioSource> ();
		if (auds.Length > 0) {
			for (int i = 0; i < auds.Length; i++) {
				auds [i].Pause ();
			}
		}
	}


}
