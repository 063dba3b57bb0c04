/*
 * Turns the clock into a score target once it is activated. Its colliders start disabled and
 * ActiveClock enables them. A ball hit pays by the ClockAnimator's current second, then locks out
 * further hits for one second.
 */
using UnityEngine;
using UnityEngine.UI;

public class CookuClock : MonoBehaviour {
	public int Xscore=1;
	private Transform checkmul;
	public Text multiScore;
	public SpriteRenderer [] ons;
	public SpriteRenderer [] offs;
	private Collider2D collider;
	private Collider2D lacCollider;
	private bool canHit = true;
	public Sprite hitClock;
	public Sprite unHitClock;
	private SpriteRenderer Clock;
	public ClockAnimator clockAnimator;
	public AudioClip hitSound;
	// Use this for initialization (in Awake, so ActiveClock works from any other script's Start)
	void Awake () {
		clockAnimator   = GetComponent<ClockAnimator>();
		collider = GetComponent<Collider2D>();
		collider.enabled = false;
		lacCollider = transform.FindChild("ZLac").FindChild("Main").GetComponent<Collider2D>();
		lacCollider.enabled = false;
		checkmul = transform.FindChild("CheckMul");
		Clock = GetComponent<SpriteRenderer>();
		// Each CheckMul child supplies an on sprite, and its first child an off sprite; all of
		// them start hidden.
		ons = new SpriteRenderer[checkmul.childCount];
		offs = new SpriteRenderer[ons.Length];
		if(ons.Length>0) {
			for(int i=0; i<ons.Length; i++) {
				ons[i] = checkmul.GetChild(i).GetComponent<SpriteRenderer>();
				offs[i] = checkmul.GetChild(i).GetChild(0).GetComponent<SpriteRenderer>();
				ons[i].enabled = false;
				offs[i].enabled = false;
			}
		}
	}
	public void ActiveClock() {
		collider.enabled = true;
		lacCollider.enabled = true;
	}
	void OnTriggerEnter2D(Collider2D col) {
		if(col.CompareTag("Ball") && canHit) {
			canHit = false;
			Clock.sprite = hitClock;
			// For example, at second 42 with Xscore 1 the hit pays 4200. The time only advances
			// while the ClockAnimator is active.
			GameMaster.Instance.sc.AddScore_Ex(clockAnimator.time.Second*100*Xscore,
			                                   transform.position);
			if(hitSound) {
				GameMaster.Instance.sm.PlaySound(hitSound,GameMaster.Instance.sm.volumeSound);
			}
			// RestoreState runs a second later, resetting the sprite and allowing hits again.
			Invoke("RestoreState",1);
		}
	}
	void RestoreState() {
		Clock.sprite = unHitClock;
		canHit = true;
	}
}
