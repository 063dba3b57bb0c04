/*
 * Pays out for its group of BumpLightTicked children: GetScore adds score, plays clip, updates the
 * jackpot sprite at idItem and calls RestoreTicked on every child. ticked is set to the number of
 * those children at Start, and again in GetScore when there is at least one child.
 */
using UnityEngine;

public class ThreeBumpLight : MonoBehaviour
{
	public int ticked = 0;
	BumpLightTicked[] temp;
	Score sc;
	SoundManager sm;
	public int score = 15000;
	public AudioClip clip;
	public LightTargetsJackpot ltj;
	public int idItem = 0;
	void Start ()
	{
		sm = GameObject.FindObjectOfType<SoundManager> ();
		temp = GetComponentsInChildren<BumpLightTicked> ();
		ticked = temp.Length;
		sc = FindObjectOfType<Score> ();
	}

	public void GetScore ()
	{
		if (sc) {
			sc.AddScore (score, transform.position);

		}
		if (sm && clip) {
			sm.PlaySoundUnlimit (clip, sm.volumeSound);
		}
		if (ltj) {
			
			ltj.UpdateSprite (idItem);
		}
		foreach (BumpLightTicked item in temp) {
			ticked = temp.Length;
			item.RestoreTicked ();
		}
	}
}
