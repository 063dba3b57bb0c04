/*
 * Runs a clock bonus made of labelled gears. A ball entering the trigger is held, blinked and
 * released, and then a random gear is activated. countSctrings marks active gears with 1, parallel
 * to strings and gears. Once every gear is active, the clock and its cuckoo start, and each later
 * release pays score. Meanwhile effectClock moves a red highlight over the labels once a second. A
 * stored brokenclockOn value of 0 starts the game with every gear and the clock already active.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ClockStrings : MonoBehaviour {
	public int score = 2000;
	public string[] strings;
	public int[] countSctrings;
	public GameObject[] gears;
	public Text[] stringTexts;
	public Sprite smallGears;
	public Sprite bigGears;
	Score scoreObject;
	public ClockAnimator clockAnimation;
	public Text stateClockText;
	private bool canHold=true;
	public AudioClip holdSound;
	public AudioClip scoreSound;
	public AudioClip clockActiveSound;
	private Color backupColor;
	private WaitForSeconds wait = new WaitForSeconds(0.05f);
	private WaitForSeconds wait2 = new WaitForSeconds(1);
	void Start() {
		if(stringTexts[0]) {
			backupColor = stringTexts[0].color;
		}
		StartCoroutine(effectClock());
		countSctrings = new int[strings.Length];
		scoreObject = GameMaster.Instance.sc;
		if(gears.Length>0) {
			for(int i=0; i<gears.Length; i++) {
				gears[i].GetComponent<LuckyStoner>().canRotate = false;
				gears[i].GetComponent<SpriteRenderer>().sprite = smallGears;
			}
		}
		if(PlayerPrefs.HasKey("brokenclockOn")) {
			if(PlayerPrefs.GetFloat("brokenclockOn")==0) {
				// Gears are indexed by string position, so gears needs at least as many entries as
				// strings.
				for(int i=0; i<strings.Length; i++) {
					countSctrings[i] = 1;
					gears[i].GetComponent<SpriteRenderer>().sprite = bigGears;
					gears[i].GetComponent<LuckyStoner>().canRotate = true;
					gears[i].GetComponent<LuckyStoner>().updateRotation();
				}
				clockAnimation.ActiveClock();
				clockAnimation.gameObject.GetComponent<CookuClock>().ActiveClock();
				if(stateClockText) {
					stateClockText.text = "CURRENT TIME";
				}
			}
		}
	}
	public void random() {
		// The integer Random.Range excludes its top value, so with 3 strings the draw is 1 to 30.
		// Draws of 1-9 pick gear 0, 10-19 gear 1, 20-29 gear 2, and 30 picks none. A gear that is
		// already active can be picked again.
		int luckyNumber = Random.Range(1,strings.Length*10+1);
		for(int i=0; i<strings.Length; i++) {
			if(10*i<= luckyNumber && luckyNumber < (i+1)*10) {
				countSctrings[i]=1;
				if(scoreObject.scoreTextEffect) {
					GameObject at =  Instantiate(scoreObject.scoreTextEffect, 
					                             gears[i].transform.position,
					                             Quaternion.identity);
					at.GetComponent<AddScoreTextEffect>().score.text = strings[i];
					at.GetComponent<AddScoreTextEffect>().score.fontSize = 35;
					at.GetComponent<AddScoreTextEffect>().score.color = Color.red;
					DestroyObject(at,1.0f);
				}
				gears[i].GetComponent<SpriteRenderer>().sprite= bigGears;
				gears[i].GetComponent<LuckyStoner>().canRotate = true;
				gears[i].GetComponent<LuckyStoner>().updateRotation();
			}	
		}
		UpdateStatus();
	}
	public void UpdateStatus() {
		bool check=true;
		for(int i=0; i<strings.Length; i++) {
			if(countSctrings[i]==0) {
				check = false;
				break;
			}
		}
		// Once all gears are active, this branch runs on every call, so each later ball release
		// adds score again.
		if(check) {
			clockAnimation.ActiveClock();
			clockAnimation.gameObject.GetComponent<CookuClock>().ActiveClock();
			// The activation sound plays only on the change to CURRENT TIME; later calls play just
			// the score sound. Without a state text there is no change to mark, and no such sound.
			if(stateClockText && !stateClockText.text.Contains("CURRENT TIME")) {
				if(clockActiveSound) {
					GameMaster.Instance.sm.PlaySound(clockActiveSound,GameMaster.Instance.sm.volumeSound);
				}
			}
			if(stateClockText) {
				stateClockText.text = "CURRENT TIME";
			}
			GameMaster.Instance.sc.AddScore_Ex(score, this.transform.position);
			if(scoreSound) {
				GameMaster.Instance.sm.PlaySound(scoreSound,GameMaster.Instance.sm.volumeSound);
			}
		}
	}
	void OnTriggerEnter2D(Collider2D other) {
		// canHold blocks a second capture until a collider leaves the trigger or the release delay
		// ends.
		if(other.CompareTag("Ball") && canHold) {
			canHold = false;
			other.transform.position = this.transform.position;
			other.GetComponent<Rigidbody2D>().isKinematic = true;
			other.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			StartCoroutine(effectBall(other.gameObject));
		}
	}
	void OnTriggerExit2D(Collider2D other) {
		canHold = true;
	}
	IEnumerator effectBall(GameObject ball) {
		// Twenty 0.05 s toggles, starting from hidden: the ball shows ten times with the hold
		// sound and is visible after the last, about one second in all.
		int i=20;
		bool active = true;
		while(i>0) {
			i--;
			active = !active;
			ball.SetActive(active);
			if(active && holdSound) {
				GameMaster.Instance.sm.PlaySound(holdSound,GameMaster.Instance.sm.volumeSound);
			}
			yield return wait;
		}
		ball.SetActive(true);
		ball.GetComponent<Rigidbody2D>().isKinematic = false;
		ball.GetComponent<Rigidbody2D>().AddForce(new Vector2(-10, 0));
		random();
		yield return wait2;
		canHold = true;
	}
	/// <summary>
	/// Each second one label turns red and the others take the first label's original colour,
	/// wrapping around after the last label.
	/// </summary>
	IEnumerator effectClock() {
		int count=0;
		while(true) {
			for(int i=0; i<stringTexts.Length; i++) {
				if(i==count) {
					stringTexts[i].color = Color.red;
				} else {
					stringTexts[i].color = backupColor;
				}
			}
			count++;
			if(count == stringTexts.Length) {
				count=0;
			}
			yield return wait2;
		}
	}
}
