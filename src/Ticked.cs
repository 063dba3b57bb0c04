/*
 * Makes one of several targets under a parent ThreeBumperCount. A Ball or ballShoot hit adds
 * score, recolors the event text, can push the ball and switch sprites, and marks the target
 * through subTicked. The parent's ticked, count, canAddScore and blinkOn are shared by every
 * target that reads that parent. When the parent's ticked reaches zero, Update blinks this
 * target's spBlink sprites until the shared count hits its limit, and then sets canAddScore.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ticked : MonoBehaviour {

	private ThreeBumperCount tbc;
	public int score;
	private Score sc;
	public Animator anim;
	public bool ticked = false;
	public Color colorChange = Color.red;
	public Text eventColor;
	public float addForce;
	public AudioClip sound;
	private SoundManager sm;
	public SpriteRenderer sp;
	public bool animBySprite;
	public SpriteRenderer spBlink;
	public SpriteRenderer spBlink1;
	public SpriteRenderer spBlink2;

	// Use this for initialization
	void Start () {
		// The parent must carry ThreeBumperCount, or Update and both hit handlers fail.
		tbc = transform.parent.GetComponent<ThreeBumperCount>();
		anim = GetComponent<Animator> ();
		sp = GetComponent<SpriteRenderer> ();
		sc = GameMaster.Instance.sc;
		sm = GameMaster.Instance.sm;
		if (sp != null && animBySprite) {
			sp.enabled = false;
		}
		if (spBlink != null) {
			spBlink.enabled = tbc.blinkOn ? true : false;
		}
		if (spBlink1 != null) {
			spBlink1.enabled = tbc.blinkOn ? true : false;
		}
		if (spBlink2 != null) {
			spBlink2.enabled = tbc.blinkOn ? true : false;
		}
	}

	void Update(){
		// Blinking runs only after every target has lowered the parent's ticked to zero and before
		// canAddScore is set.
		if (tbc.ticked == 0 && !tbc.canAddScore && spBlink != null) {
			// This is the off half of a half-second cycle: at Time.time 10.3 the remainder 0.3
			// hides the sprites, and at 10.1 the remainder 0.1 shows them.
			if (Time.time % 0.5f > 0.25f) {
				if (anim != null) {
					anim.enabled = false;
				}
				if (sp != null && !animBySprite) {
					sp.enabled = true;
				}
				// The count rises only when a shown spBlink is hidden, so each blinking target
				// adds one per cycle.
				if (spBlink.enabled) {
					// The count is shared through the parent; with tks.Length 3 the limit is 9,
					// and the next off phase resets it and sets canAddScore, which stops every
					// target's blinking.
					if (tbc.count < 3*tbc.tks.Length) {
						tbc.count++;
						spBlink.enabled = false;
						if (spBlink1 != null) {
							spBlink1.enabled = false;
						}
						if (spBlink2 != null) {
							spBlink2.enabled = false;
						}
					} else {
						tbc.count = 0;
						tbc.canAddScore = true;
					}
				}
			} else {
				spBlink.enabled = true;
				if (spBlink1 != null) {
					spBlink1.enabled = true;
				}
				if (spBlink2 != null) {
					spBlink2.enabled = true;
				}
			}
		}
	}

	/// <summary>
	/// With an Animator, subTicked is not called here, so ticked stays false and later hits keep
	/// scoring until something else calls it.
	/// </summary>
	void OnCollisionEnter2D (Collision2D col){
		if (col.gameObject.tag == "Ball" || col.gameObject.tag == "ballShoot") {
			if (!ticked) {
				sc.AddScore (score, col.transform.position);
				if (eventColor) {
					eventColor.color = colorChange;
				}
				foreach (ContactPoint2D hit in col.contacts){
					// Pushes each contact's collider along the reversed contact normal, scaled by
					// addForce; that collider needs a Rigidbody2D.
					hit.collider.GetComponent<Rigidbody2D> ().AddForce(-1*hit.normal*addForce);
				}
				if (anim != null) {
					anim.Play("3BumperCount");
				} else {
					subTicked ();
				}
				if (sp != null && animBySprite) {
					// These flip the current state rather than set it, so a second scoring hit
					// hides the sprite again.
					sp.enabled = sp.enabled ? false : true;
					if (spBlink1 != null) {
						spBlink1.enabled = spBlink1.enabled ? false : true;
					}
					if (spBlink2 != null) {
						spBlink2.enabled = spBlink2.enabled ? false : true;
					}
				}
				if (sound) {
					sm.PlaySoundUnlimit (sound, sm.volumeSound);
				}
			}
		}
	}

	/// <summary>
	/// Same as the collision handler, but with no push, since a trigger gives no contacts.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col){
		if (col.CompareTag("Ball") || col.CompareTag("ballShoot")) {
			if (!ticked) {
				sc.AddScore (score, col.transform.position);
				if (eventColor) {
					eventColor.color = colorChange;
				}
				if (anim != null) {
					anim.Play("3BumperCount");
				} else {
					subTicked ();
				}
				if (sp != null && animBySprite) {
					sp.enabled = sp.enabled ? false : true;
					if (spBlink1 != null) {
						spBlink1.enabled = spBlink1.enabled ? false : true;
					}
					if (spBlink2 != null) {
						spBlink2.enabled = spBlink2.enabled ? false : true;
					}
				}
				if (sound) {
					sm.PlaySoundUnlimit (sound, sm.volumeSound);
				}
			}
		}
	}

	public void subTicked(){
		// The guard lowers the parent's ticked only once per target, and ticked then blocks
		// further scoring.
		if (!ticked) {
			tbc.ticked--;
			ticked = true;
		}
	}
}
