/*
 * Fires pairs of projectile clones upward from a left and a right spawn point on a fixed interval
 * until stopped. Start creates one WaitForSeconds and one coroutine instance, and StartShoot and
 * StopShoot start and stop that same instance, so StartShoot must not be called before Start.
 */
using UnityEngine;
using System.Collections;

public class ShootLv4 : MonoBehaviour
{
	public GameObject ballShoot;
	public Transform posLeft;
	public Transform posRight;
	WaitForSeconds wait;
	IEnumerator coroutine;
	public float intervalShoot = 0.5f;
	public float forceFire = 100;

	// Use this for initialization
	void Start ()
	{
		// The delay is captured from intervalShoot once, so later changes to intervalShoot have no
		// effect.
		wait = new WaitForSeconds (intervalShoot);
		coroutine = Shoot ();
	}

	IEnumerator Shoot ()
	{
		// The loop ends on its own if the prefab or either spawn point becomes null; each clone
		// gets an upward push of forceFire and is destroyed one second later.
		while (ballShoot && posLeft != null && posRight != null) {
			GameObject ballShootClone1 = Instantiate (ballShoot, posLeft.position, Quaternion.identity);
			GameObject ballShootClone2 = Instantiate (ballShoot, posRight.position, Quaternion.identity);
			ballShootClone1.GetComponent<Rigidbody2D> ().AddForce (Vector2.up * forceFire);
			ballShootClone2.GetComponent<Rigidbody2D> ().AddForce (Vector2.up * forceFire);
			Destroy (ballShootClone1, 1);
			Destroy (ballShootClone2, 1);
			yield return wait;
		}
	}

	public void StartShoot ()
	{
		StartCoroutine (coroutine);
	}

	public void StopShoot ()
	{
		StopCoroutine (coroutine);
	}
}
