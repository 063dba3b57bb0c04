/*
 * Plays the hole's "HoleRevert" and "Hole" states and hands the ball back to physics with zero
 * velocity, its collider and sprite on, at sorting order 5. Both ball methods do nothing when no
 * Diepoint is found.
 */
using UnityEngine;

public class HoleEffect : MonoBehaviour {

	Animator anim;
	Diepoint dp;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator> ();
		dp = FindObjectOfType<Diepoint> ();
	}
	
	public void Enter () {
		anim.Play ("HoleRevert");
	}
	public void Out(){
		anim.Play ("Hole");
	}

	public void ballEnable()
	{
		if (dp) {
			dp.ball.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			dp.ball.GetComponent<Rigidbody2D>().isKinematic = false;
			dp.ball.GetComponent<Collider2D>().enabled = true;
			dp.ball.GetComponent<SpriteRenderer>().enabled = true;
			dp.ball.GetComponent<SpriteRenderer>().sortingOrder = 5;
			GetComponentInParent<Animation>().Play();
		}
	}
	public void ballDisable()
	{
		if (dp) {
			dp.ball.GetComponent<SpriteRenderer>().enabled = false;
		}
	}
}
