/*
 * Catches a ball on contact, holds it at center and adds score. After timeDelayShoot seconds it
 * launches the ball away from an active point. The collider stays off until Update sees the
 * launched ball more than 1 unit from center, so the ball is not caught again on its way out.
 */
using UnityEngine;
using System.Collections;

public class NguoiTuyetEvent : MonoBehaviour
{
	public Transform center;
	public float timeDelayShoot = 1;
	public float forceShoot = 30;
	public GameObject[] listspoint; 
	public Transform direct;
	private Transform directShoot;
	private CircleCollider2D colli;
	private GameObject oj;
	private SoundManager sm;
	public AudioClip sound;
	private float scaleFore = 1;
	private Score sc;
	public int score;

	// Use this for initialization
	void Start ()
	{
		colli = GetComponent<CircleCollider2D> ();
		sc = GameMaster.Instance.sc;
		sm = GameMaster.Instance.sm;
	}

	// Update is called once per frame
	void Update ()
	{
		if (oj != null) {
			float a = Vector3.Distance (center.position, oj.transform.position);
			if (a > 1) {
				oj = null;
				colli.enabled = true;
			}
		}
	}

	void OnCollisionEnter2D (Collision2D col)
	{
		if (col.gameObject.tag == "Ball") {
			col.transform.position = center.position;
			col.gameObject.GetComponent<Rigidbody2D> ().isKinematic = true;
			col.gameObject.GetComponent<Rigidbody2D> ().angularVelocity = 0;
			col.gameObject.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
			colli.enabled = false;
			sc.AddScore (score, col.transform.position);
			// The loop does not stop at the first match, so the last active point wins. For points
			// 0 and 1, scaleFore is 0.4 × (count − index): with three points, index 0 gives 1.2
			// and index 1 gives 0.8. If no point is active, directShoot and scaleFore keep their
			// earlier values.
			if (listspoint.Length > 0) {
				for (int i = 0; i < listspoint.Length; i++) {
					if (listspoint [i].activeSelf) {
						directShoot = listspoint [i].transform;
						if (i == 0 || i == 1)
							scaleFore = 0.4f * (listspoint.Length - i);
						else
							scaleFore = 1;
					}
				}
			}
			StartCoroutine (Delay (timeDelayShoot, col.gameObject));
		}
	}

	IEnumerator Delay (float delay, GameObject target)
	{
		yield return new WaitForSeconds (delay);
		target.GetComponent<Rigidbody2D> ().isKinematic = false;
		// -direction points from center toward the chosen point; with no point ever chosen the
		// ball is only let go.
		Vector2 direction = directShoot ? center.position - directShoot.transform.position : Vector3.zero;
		direction.Normalize ();
		if (!target.GetComponent<Rigidbody2D> ().isKinematic) {
			target.GetComponent<Rigidbody2D> ().AddForce (-direction * forceShoot * scaleFore);
			if (sound) {
				sm.PlaySoundUnlimit (sound, sm.volumeSound);
			}
		}
		// Setting oj starts the distance check in Update that re-enables the collider.
		oj = target;
	}
}
