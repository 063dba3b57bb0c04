/*
 * Teleports the ball between linked points. A qualifying ball is hidden and frozen, then faded out
 * in alpha steps of 5 and moved to a random target from locationLinks, then faded back in. It is
 * then either passed to openPortOut.Out or given its physics back, and it can be shot out along
 * the target's "Direct" child. isLinking blocks a second transfer until the current one finishes.
 */
using UnityEngine;
using System.Collections;

public class ObjectLink : MonoBehaviour
{
	public Transform[] locationLinks;

	private Vector3 locationLink;
	private GameObject ball;
	private bool isLinking = false;
	public bool canShoot = false;
	public bool canIgnoreLayer = false;
	private Transform newPos;
	public float timeFade = 0.001f;
	public LayerMask layer;
	/// <summary>
	/// Because 255 is a multiple of 5, the fades land exactly on 0 and 255. That takes 51 steps
	/// each way, and the value is back at 255 after each full transfer.
	/// </summary>
	private int alpha = 255;
	[Tooltip ("0 - none, 1 - Up, 2- Down")]
	public int directTo = 0;
	public HoleEffect openPortOut;
	public int rateLink = 100;
	private Diepoint dp;
	private SoundManager sm;
	public AudioClip sound;
	/// <summary>
	/// The wait is cached in Start, so a later change to timeFade does not change the step delay.
	/// </summary>
	private WaitForSeconds wait;

	// Use this for initialization
	void Start ()
	{
		dp = FindObjectOfType<Diepoint> ();
		sm = GameMaster.Instance.sm;
		wait = new WaitForSeconds (timeFade);
	}

	void OnTriggerEnter2D (Collider2D col)
	{
		if (col.CompareTag("Ball") && !isLinking) {
			eventWhenHit (col);
		}
	}

	void OnTriggerStay2D (Collider2D col)
	{
		// While the ball stays inside, each physics step retries with chance rateLink.
		// Random.Range(0, 101) gives 0 to 100, so 100 always fires and 0 fires about 1 time in
		// 101.
		if (col.gameObject.tag == "Ball" && !isLinking && Random.Range (0, 101) <= rateLink) {
			eventWhenHit (col);
		}
	}

	void eventWhenHit (Collider2D col)
	{
		// 1 lets only a falling ball through (y velocity below 0), and 2 lets only a rising one
		// through.
		if (directTo == 0 || (directTo == 1 && col.GetComponent<Rigidbody2D> ().velocity.y < 0)
			|| (directTo == 2 && col.GetComponent<Rigidbody2D> ().velocity.y > 0)) {
			this.isLinking = true;
			if (canIgnoreLayer) {
				// The layer index comes from log2 of the mask: mask 256 gives layer 8. Collisions
				// with Ball are ignored until RecoverIgnore switches them back on 2 s later.
				Physics2D.IgnoreLayerCollision (Mathf.RoundToInt (Mathf.Log (layer.value, 2)), LayerMask.NameToLayer ("Ball"), true);
			}
			// With no link targets, locationLink keeps its earlier value, which starts as the zero
			// vector.
			if (locationLinks.Length > 0) {
				newPos = locationLinks [Random.Range (0, locationLinks.Length)];
				locationLink = newPos.position;
			}
			ball = col.gameObject;
			ball.GetComponent<Collider2D> ().enabled = false;
			ball.GetComponent<Rigidbody2D> ().isKinematic = true;
			ball.GetComponent<Rigidbody2D> ().angularVelocity = 0;
			ball.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
			col.gameObject.GetComponent<SpriteRenderer> ().enabled = false;
			if (dp) {
				dp.autoResetball = false;
			}
			if (openPortOut) {
				openPortOut.GetComponentInParent<Animation> ().Stop ();
			}

			if (sound) {
				sm.PlaySoundUnlimit (sound, sm.volumeSound);
			}
			StartCoroutine (Delay ());
		}

	}

	IEnumerator Delay ()
	{
		SpriteRenderer spTemp = null;
		if (ball) {
			spTemp = ball.GetComponent<SpriteRenderer> ();
		}
		// The ball moves only once it is fully transparent, so the jump is not seen.
		while (timeFade > 0 && alpha != 0 && spTemp != null) {
			alpha -= 5;
			spTemp.color = new Color32 (255, 255, 255, (byte)alpha);
			if (alpha == 0) {
				ball.transform.position = locationLink;
				break;
			}
			yield return wait;
		}
		while (timeFade > 0 && alpha != 255 && spTemp) {
			alpha += 5;
			spTemp.color = new Color32 (255, 255, 255, (byte)alpha);
			if (alpha == 255) {
				if (ball) {
					if (openPortOut) {
						ball.transform.position = locationLink;
						openPortOut.Out ();
					} else {
						ball.transform.position = locationLink;
						ball.GetComponent<Collider2D> ().enabled = true;
						ball.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
						ball.GetComponent<Rigidbody2D> ().isKinematic = false;
						ball.GetComponent<SpriteRenderer> ().enabled = true;
						ball.GetComponent<SpriteRenderer> ().sortingOrder = 5;
						if (dp) {
							dp.autoResetball = true;
						}
					}
					// Impulse runs opposite to the target's AddForeWormHole.direct, scaled by its
					// forceShoot.
					if (canShoot) {
						AddForeWormHole f = newPos.FindChild ("Direct").GetComponent<AddForeWormHole> ();

						if (f.canShoot) {
							ball.GetComponent<Rigidbody2D> ().AddForce (-f.direct * f.forceShoot);
						}
					}
				}

				break;
			}
			yield return wait;
		}
		// A timeFade of 0 skips both fades and places the ball at once.
		if (timeFade == 0) {
			ball.transform.position = locationLink;
			if (ball) {
				if (openPortOut) {
					ball.transform.position = locationLink;
					openPortOut.Out ();
				} else {
					ball.transform.position = locationLink;
					ball.GetComponent<Collider2D> ().enabled = true;
					ball.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
					ball.GetComponent<Rigidbody2D> ().isKinematic = false;
					ball.GetComponent<SpriteRenderer> ().enabled = true;
					ball.GetComponent<SpriteRenderer> ().sortingOrder = 5;
					if (dp) {
						dp.autoResetball = true;
					}
				}
				if (canShoot) {
					AddForeWormHole f = newPos.FindChild ("Direct").GetComponent<AddForeWormHole> ();

					if (f.canShoot) {
						ball.GetComponent<Rigidbody2D> ().AddForce (-f.direct * f.forceShoot);
					}
				}
			}
		}
		if (canIgnoreLayer) {
			StartCoroutine (RecoverIgnore ());
		}
		// Clearing the flag lets the next ball trigger a transfer.
		isLinking = false;
		yield return null;
	}

	IEnumerator RecoverIgnore ()
	{
		yield return new WaitForSeconds (2);
		if (canIgnoreLayer) {
			Physics2D.IgnoreLayerCollision (Mathf.RoundToInt (Mathf.Log (layer.value, 2)), LayerMask.NameToLayer ("Ball"), false);
		}
	}
}
