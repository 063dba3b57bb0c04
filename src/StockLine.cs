/*
 * Makes colli one-way for balls and split balls: entering while moving up disables it, while
 * moving down or at rest enables it.
 */
using UnityEngine;

public class StockLine : MonoBehaviour
{
	public Collider2D colli;



	void OnTriggerEnter2D (Collider2D col)
	{
		if ((col.CompareTag ("Ball") || col.CompareTag ("SpliteBall"))) {
			if (col.GetComponent<Rigidbody2D> ().velocity.y > 0) {
				colli.enabled = (false);
			} else {
				colli.enabled = (true);
			}
		}
	}

	
}
