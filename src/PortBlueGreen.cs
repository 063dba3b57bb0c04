/*
 * Each frame, copies ActivePort.ticked into this object: ticked turns the collider on and sets
 * animator Status 1, unticked turns it off and sets Status 2, and each is set only when Status
 * differs.
 */
using UnityEngine;

public class PortBlueGreen : MonoBehaviour {

	Animator anim;
	public ActivePort tk;
	
	bool finishPlay = false;
	Collider2D coll;
	
	void Start () {
		coll = GetComponent<Collider2D>();
		anim = GetComponent<Animator>();
	}
	
	void Update () {
		if(tk){
			
			if(tk.ticked && anim.GetInteger("Status") != 1){
				coll.enabled = true;
				anim.SetInteger("Status",1);
			}
			if(!tk.ticked && anim.GetInteger("Status") != 2){
				coll.enabled = false;
				anim.SetInteger("Status",2);
			}
			
		}
    }
}
