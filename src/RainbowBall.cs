/*
 * Handles the pieces of a rainbow target that recolor a ball and score. A non-center piece gives
 * the ball its own sprite, plays a sound, adds score and hides itself. The center piece, outside
 * solo play, gives the ball cbp.ball and lights circle slot cbp.currentBall, and it restores the
 * background 2 s after the latest hit. In solo play the center piece destroys each ball that hits
 * it and counts ballSoloNumber down.
 */
using UnityEngine;
using System.Collections;

public class RainbowBall : MonoBehaviour {

	ChangebackgroundPoint cbp;
	Sprite sp;
	
	public bool center = false;
	
	public AudioClip clip;
	
	public GameObject ball;
	
	public int score = 500;

    IEnumerator restoreMode;

	// Use this for initialization
	void Start () {
		cbp = GetComponentInParent<ChangebackgroundPoint>();
		if(!center)
			sp = GetComponent<SpriteRenderer>().sprite;
        // Built here so that the first StopCoroutine call has an enumerator to work on.
        restoreMode = delayRestoreMode();
	}

	void OnTriggerEnter2D(Collider2D col){
		if(!center && col.CompareTag("Ball") && sp){
			col.GetComponent<SpriteRenderer>().sprite = sp;
			if(clip && cbp.sm){
				cbp.sm.PlaySoundUnlimit(clip,cbp.sm.volumeSound);
			}
			if(cbp.sc){
				cbp.sc.AddScore(score,transform.position);
			}
			// A hidden piece can't be hit again until something reactivates it.
			gameObject.SetActive(false);	
		}
		if(center && col.CompareTag("Ball") && cbp && !cbp.isSolo){
			ball = col.gameObject;
            // Only the newest hit's timer runs, so the solo start can stop it.
            StopCoroutine(restoreMode);
            restoreMode = delayRestoreMode();
            StartCoroutine(restoreMode);
			col.GetComponent<SpriteRenderer>().sprite = cbp.ball;
			if(!cbp.cirBallPos[cbp.currentBall].gameObject.activeSelf){
				cbp.cirBallPos[cbp.currentBall].gameObject.SetActive(true);
                cbp.totalBallActive++;

                // The seventh lit slot parks the ball at the center and starts the solo mini-game.
                if (cbp.totalBallActive == 7 && !cbp.isSolo) {
                    col.GetComponent<Rigidbody2D>().isKinematic = true;
                    col.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                    col.GetComponent<Collider2D>().enabled = false;
                    // The new tag fails every CompareTag("Ball") check, so this ball no longer
                    // triggers these pieces.
                    col.gameObject.tag = "BALL";
                    col.transform.position = transform.position;
                    cbp.currentBallOJ = col.gameObject;
                    cbp.soloMiniGame();
                    cbp.EndSoloMiniGame();
                    StopCoroutine(restoreMode);
                }
			}
			if(clip && cbp.sm){
				cbp.sm.PlaySoundUnlimit(clip,cbp.sm.volumeSound);
			}
			if(cbp.sc){
				cbp.sc.AddScore(score,transform.position);
			}
		}
        if (center && col.CompareTag("Ball") && cbp && cbp.isSolo && cbp.ballSoloNumber > 0) {
            if (clip && cbp.sm) {
                cbp.sm.PlaySoundUnlimit(clip, cbp.sm.volumeSound);
            }
            if (cbp.sc) {
                cbp.sc.AddScore(score, transform.position);
            }
            Destroy(col.gameObject);
            cbp.ballSoloNumber--;
            // The last solo ball ends solo play.
            if(cbp && cbp.ballSoloNumber == 0){
                cbp.EndSolo();
            }
        }
	}

    private IEnumerator delayRestoreMode() {
        yield return new WaitForSeconds(2);
        cbp.restoreBg();
    }
}
