/*
 * When a ball enters its trigger, plays the star animation, awards a random score and, if a clip
 * is set, plays it.
 */
using UnityEngine;

public class StarLucky : MonoBehaviour
{
	Animation anim;
	Score sc;
	Vector3 pos;
	public AudioClip audioClip;
	// Use this for initialization
	void Start ()
	{
		anim = GetComponent<Animation> ();
		sc = GameMaster.Instance.sc;
		pos = transform.position;
	}

	void OnTriggerEnter2D (Collider2D col)
	{
		if (col.CompareTag ("Ball")) {
			anim.Play ("StarLucky");
			// Random.Range with integers excludes its upper bound, so the award is 100 to 30000 in
			// steps of 100, placed at the position captured in Start.
			sc.AddScore (Random.Range (1, 301) * 100, pos);
			if (audioClip) {
				GameMaster.Instance.sm.PlaySoundUnlimit (audioClip, GameMaster.Instance.sm.volumeSound);
			}
		}
	}
}
