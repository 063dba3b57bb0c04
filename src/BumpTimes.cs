/*
 * Each Ball collision with a child of ThreeBumpTimes shows the parent's next sprite; once all are
 * shown, the parent's score is added and all hide again.
 */
using UnityEngine;

public class BumpTimes : MonoBehaviour {
	private ThreeBumpTimes t3;
    private Transform tran;
	void Start () {
        tran = transform;
		t3=GetComponentInParent<ThreeBumpTimes> ();
	}

	void OnCollisionEnter2D(Collision2D col){
		if (col.gameObject.tag == "Ball") {
			if (t3.count < t3.sps.Length) {
				t3.sps [t3.count].enabled = true;
				t3.count++;
			}
			if (t3.count==t3.sps.Length) {
				t3.sc.AddScore (t3.score,tran.position);
				t3.count = 0;
				for (int i = 0; i < t3.sps.Length; i++) {
					t3.sps [i].enabled = false;
				}
			}
		}
	}
}
