/*
 * Runs an invader-mode trigger. A ball entering it while the mode is on and the cooldown has run
 * out plays a sound, asks RandomInvaders to add invaders and starts a cooldown of timedelay
 * seconds, during which isInvadering stays true. Update counts the cooldown down in the optional
 * text and, once it ends, stops the invaders' horizontal movement. Accepted hits feed a tiered
 * achievement ladder keyed on the invader-mode IDs.
 */
using UnityEngine;
using UnityEngine.UI;
public class GenInvader : MonoBehaviour {

	private RandomInvaders rd;

	SoundManager sm;
	public Text time;
	float timeCount;
	public float timedelay = 10F;
	public AudioClip sound;
	bool canGenInvader;
	int count;
	PluginJava pj;
	/// <summary>
	/// True from an accepted hit until Update sees the cooldown end; it lets Update run its
	/// end-of-mode step even when no text is assigned.
	/// </summary>
	bool isInvadering;
	void Start () {
		pj = Camera.main.GetComponent<PluginJava> ();
		sm = GameMaster.Instance.sm;
		rd = FindObjectOfType(typeof(RandomInvaders)) as RandomInvaders;
		// A missing "invaderOn" key counts as enabled and is stored as 1; any other stored value
		// turns the trigger off.
		if (PlayerPrefs.HasKey ("invaderOn")) {
			if (PlayerPrefs.GetFloat ("invaderOn") == 1)
				canGenInvader = true;
			else
				canGenInvader = false;
		} else {
			canGenInvader = true;
			PlayerPrefs.SetFloat ("invaderOn", 1);
		}
		if (time)
			time.text = "0";
	}
	
	void Update () {
		// With no text assigned, Update only works while a mode runs, so once its end step has run
		// it stops touching rd.
		if (time == null && !isInvadering)
			return;
		if(timeCount > Time.time  && canGenInvader)
		{
			if (time)
				time.text = "" + Mathf.RoundToInt(timeCount -  Time.time);
		}
		else
		{
			// This branch also runs while the mode is off; with a text assigned it sets canMoveX
			// to false on every such frame.
			if (time)
				time.text = "0";
			isInvadering = false;
			rd.canMoveX = false;
		}
	}
	
	void OnTriggerEnter2D (Collider2D col) {
		if (col.CompareTag ("Ball") && canGenInvader && timeCount <= Time.time) {
			if(sound)
			{
				sm.PlaySoundUnlimit(sound,sm.volumeSound);
			}
			if(rd)
				rd.AddInvaders();
			timeCount = Time.time + timedelay;
			isInvadering = true;
			count++;
			// A hit unlocks at most one tier, the highest open one first; the PlayerPrefs key
			// records a finished tier, and while offline nothing is written, so the tier is tried
			// again on the next hit.
			if (count >= 20 && !PlayerPrefs.HasKey (Googleid.achievement_enter_invader_mode_20_times)) {
				if (pj.isOnline ()) {
					pj.UnlockAchievement (Googleid.achievement_enter_invader_mode_20_times);
					PlayerPrefs.SetInt (Googleid.achievement_enter_invader_mode_20_times, 1);
				}
			} else if (count >= 10 && !PlayerPrefs.HasKey (Googleid.achievement_enter_invader_mode_10_times)) {
				if (pj.isOnline ()) {
					pj.UnlockAchievement (Googleid.achievement_enter_invader_mode_10_times);
					PlayerPrefs.SetInt (Googleid.achievement_enter_invader_mode_10_times, 1);
				}
			} else if (count >= 5 && !PlayerPrefs.HasKey (Googleid.achievement_enter_invader_mode_5_times)) {
				if (pj.isOnline ()) {
					pj.UnlockAchievement (Googleid.achievement_enter_invader_mode_5_times);
					PlayerPrefs.SetInt (Googleid.achievement_enter_invader_mode_5_times, 1);
				}
			} else if (count >= 1 && !PlayerPrefs.HasKey (Googleid.achievement_enter_invader_mode_1_time)) {
				if (pj.isOnline ()) {
					pj.UnlockAchievement (Googleid.achievement_enter_invader_mode_1_time);
					PlayerPrefs.SetInt (Googleid.achievement_enter_invader_mode_1_time, 1);
				}
			}
		}
	}
}
