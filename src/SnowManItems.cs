/*
 * Slides this object's local position toward posTo at speedMove units per second. It then destroys
 * itemsRemove and disables this component if the object has no 2D collider; a posTo of exactly
 * zero starts no movement.
 */
using UnityEngine;
using System.Collections;

public class SnowManItems : MonoBehaviour
{
	public Vector3 posTo;
	Transform tran;
	public GameObject itemsRemove;
	public float speedMove = 10;
	// Use this for initialization
	void Start ()
	{
		tran = transform;
		if (posTo != Vector3.zero) {
			StartCoroutine (Move (posTo));

		}

	}


	IEnumerator Move (Vector3 pos)
	{
		// Moves until both x and y match the target.
		while (tran.localPosition.x != pos.x || tran.localPosition.y != pos.y) {

			// MoveTowards never overshoots the target, so the exact comparison in the loop
			// condition is eventually met.
			tran.localPosition = Vector3.MoveTowards (tran.localPosition, pos, speedMove * Time.deltaTime);
			yield return null;
		}

		if (itemsRemove) {
			DestroyObject (itemsRemove);
		}
		if (GetComponent<Collider2D> () == null) {
			enabled = false;
		}
	}
}
