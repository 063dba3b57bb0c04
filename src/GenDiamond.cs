/*
 * Runs a lucky-mode trigger. A ball entering it while the mode is on, goldzoom is inactive and the
 * cooldown has run out plays a sound, asks RandomPanelDiamond to add a diamond and starts a
 * cooldown of timedelay seconds. Update counts the cooldown down in the text and hides
 * normalRotation while it runs. Each accepted hit also raises a per-instance counter that drives
 * tiered achievement unlocks through PluginJava.
 */
using UnityEngine;
using UnityEngine.UI;
public class GenDiamond : MonoBehaviour {
private RandomPanelDiamond		rd;

	SoundManager sm;
	public Text time;
	/// <summary>
	/// End of the current cooldown in Time.time seconds; it starts at 0, so the first hit is
	/// accepted at once.
	/// </summary>
	float timeCount;
	public GameObject goldzoom;
	public GameObject normalRotation;
	public AudioClip sound;
	public float timedelay = 10F;
	bool canGenDiamond;
	int count;
	PluginJava pj;
	void Start () {
		pj = Camera.main.GetComponent<PluginJava> ();
		sm = GameMaster.Instance.sm;
		rd = FindObjectOfType(typeof(RandomPanelDiamond)) as RandomPanelDiamond;
		// A missing "luckyOn" key counts as enabled and is written as 1, so later runs read the
		// same value; any stored value other than 1 turns the trigger off.
		if (PlayerPrefs.HasKey ("luckyOn")) {
			if (PlayerPrefs.GetFloat ("luckyOn") == 1)
				canGenDiamond = true;
			else
				canGenDiamond = false;
		} else {
			canGenDiamond = true;
			PlayerPrefs.SetFloat ("luckyOn", 1);
		}
	}
	
	void Update () {
		if(timeCount > Time.time  && canGenDiamond)
		{
			// Whole seconds left, rounded; for example, timeCount 12.4 at Time.time 2.8 leaves 9.6
			// and shows 10.
			time.text = "" + Mathf.RoundToInt(timeCount -  Time.time);
			if(normalRotation.activeSelf)
				normalRotation.SetActive(false);
		}
		else
		{
			time.text = "0";
			if(!normalRotation.activeSelf)
				normalRotation.SetActive(true);
		}
	}
	
	void OnTriggerEnter2D (Collider2D col) {
		if (col.CompareTag ("Ball") && !goldzoom.activeSelf && canGenDiamond && timeCount <= Time.time) {
			if(sound)
			{
				sm.PlaySoundUnlimit(sound,sm.volumeSound);
			}
			rd.AddDiamond();
			timeCount = Time.time + timedelay;
			count++;
			// Tiers are checked from the highest down, so a hit unlocks at most one, and the
			// PlayerPrefs key marks a tier as done. A skipped lower tier catches up later: if the
			// 1-time tier was missed offline and the 5-times tier unlocks at count 5, count 6
			// falls through to the 1-time branch. While offline nothing is written, so the tier is
			// tried again on the next hit.
			if (count >= 20 && !PlayerPrefs.HasKey (Googleid.achievement_enter_lucky_mode_20_times)) {
				if (pj.isOnline ()) {
					pj.UnlockAchievement (Googleid.achievement_enter_lucky_mode_20_times);
					PlayerPrefs.SetInt (Googleid.achievement_enter_lucky_mode_20_times, 1);
				}
			} else if (count >= 10 && !PlayerPrefs.HasKey (Googleid.achievement_enter_lucky_mode_10_times)) {
				if (pj.isOnline ()) {
					pj.UnlockAchievement (Googleid.achievement_enter_lucky_mode_10_times);
					PlayerPrefs.SetInt (Googleid.achievement_enter_lucky_mode_10_times, 1);
				}
			} else if (count >= 5 && !PlayerPrefs.HasKey (Googleid.achievement_enter_lucky_mode_5_times)) {
				if (pj.isOnline ()) {
					pj.UnlockAchievement (Googleid.achievement_enter_lucky_mode_5_times);
					PlayerPrefs.SetInt (Googleid.achievement_enter_lucky_mode_5_times, 1);
				}
			} else if (count >= 1 && !PlayerPrefs.HasKey (Googleid.achievement_enter_lucky_mode_1_time)) {
				if (pj.isOnline ()) {
					pj.UnlockAchievement (Googleid.achievement_enter_lucky_mode_1_time);
					PlayerPrefs.SetInt (Googleid.achievement_enter_lucky_mode_1_time, 1);
				}
			}
		}
	}
}
