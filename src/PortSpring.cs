/*
 * Plays the spring port's opening animation at start. It plays the closing animation when a ball
 * leaves the trigger moving upward while Spring.flipperReady is set, and OpenPort reopens the
 * port.
 */
using UnityEngine;

public class PortSpring : MonoBehaviour {

	public Animator anim;
	Spring sp;
	
	public bool opening = false;

	// Use this for initialization
	void Start () {
		sp = FindObjectOfType<Spring>();
		OpenPort();
	}
	
	void OnTriggerExit2D(Collider2D col){
		
		if(col.CompareTag("Ball")){
			if(col.gameObject.GetComponent<Rigidbody2D>().velocity.y > 0 && sp.flipperReady && anim != null){
				anim.Play("PortSpringAnimRevert");
				opening = false;
			}
		}
		
	}
	
	public void OpenPort(){
		
		if(anim != null){
			anim.Play("PortSpringAnim");
			opening = true;
		}
		
	}
}
