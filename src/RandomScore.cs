/*
 * Runs a slot-machine light that holds the ball and then pays out. A ball that enters is frozen at
 * the center, and this collider is turned off. SlotRun picks a weighted slot and sets the spin
 * length, and RunEffect lights one effect per step until it stops on that slot. The ball is then
 * pushed out, the slot's score is added, the last slot may turn on x6, and the collider comes back
 * 0.5 s later.
 */
using UnityEngine;
using System.Collections;

public class RandomScore : MonoBehaviour {

	public SpriteRenderer[] effects;
	public int[] scores;
	public float[] change;
	private int currentPosition = 0;
	private int lastPos;
	
	public	float timeRun = 3.0f;
	public	float stepRun = 0.05f;
	public int loopNumber = 6;
	
	private Collider2D collider;
	
	public GameObject x6On;
	
	public Rigidbody2D currentBall;
	public AudioClip holdSound;
	public AudioClip scoreSound;
	public AudioClip xScoreSound;
	
	WaitForSeconds wait;
	
	public bool haveExtraBallX6 = false;
	public Sprite ballBonus;
	// Use this for initialization
	void Start () {
		collider = GetComponent<Collider2D>();
		
		lastPos = currentPosition;
		SlotRun();
	}

	int GetRandomScore(){
			// The roll is an integer from 1 to 100, and change holds rising cumulative limits.
			// With change {50, 80, 101}, a roll of 30 picks slot 0, 65 picks slot 1 and 100 picks
			// slot 2. If no limit exceeds the roll, the previous slot stays.
			float number = Random.Range(1,101);
			for (int i = 0; i < change.Length ; i++) {
				if(number < change[i] ){
					currentPosition = i;
					break;
				}
			}
		return currentPosition;
	}

	public void SlotRun(){
		getTimeRun();
	}
	
	IEnumerator RunEffect(){
		float speed = timeRun - stepRun;
		// Each step waits stepRun, because timeRun - speed equals stepRun; the half-step margin
		// absorbs float drift.
		wait = new WaitForSeconds(timeRun-speed);
		// numberloop - 1 steps, so the light stops on the slot that pays.
		while(speed > stepRun / 2){
			speed-=stepRun;
			
			lastPos++;
			if(lastPos == effects.Length){
				lastPos = 0;
			}
			for (int i = 0; i < effects.Length ; i++) {
				if(i == lastPos){
					if(effects[i] != null){
						effects[i].enabled = true;
					}
				}else{
					if(effects[i] != null){
						effects[i].enabled = false;
					}
				}
			}
					
			yield return wait;
		}
		
		if(currentBall){
			currentBall.isKinematic = false;
    		currentBall.AddForce(new Vector2(10,0));
			GameMaster.Instance.sc.AddScore_Ex(scores[currentPosition],effects[currentPosition].transform.position);
			if(scoreSound)
				GameMaster.Instance.sm.PlaySound(scoreSound,GameMaster.Instance.sm.volumeSound);
			if(currentPosition == scores.Length - 1 && GameMaster.Instance.sc.x4 && !GameMaster.Instance.sc.x6){
				if(xScoreSound)
					GameMaster.Instance.sm.PlaySound(xScoreSound,GameMaster.Instance.sm.volumeSound);
				GameMaster.Instance.sc.x6 = true;
				if(x6On){
					x6On.SetActive(true);
				}
				if(GameMaster.Instance.dp){
					// The bonus ball is added once per component, since nothing here clears the
					// flag.
					if(!haveExtraBallX6){
						GameMaster.Instance.dp.isBallBonusCount++;
						haveExtraBallX6 = true;
					}
					if(ballBonus)
						GameMaster.Instance.dp.ball.GetComponent<SpriteRenderer>().sprite = ballBonus;
				}
			}
		}
		yield return new WaitForSeconds(.5f);
		collider.enabled = true;
	}

	void getTimeRun(){
		// A run still going (the one from Start) stops, so lastPos moves for this run alone.
		StopAllCoroutines();
		// With 8 effects, loopNumber 6, lastPos 3 and slot 5, the length is 48 + 5 + 5 + 1 = 59,
		// so the light makes 58 steps and 3 + 58 wraps to end on 5.
		int numberloop = loopNumber*effects.Length + (effects.Length - lastPos) + GetRandomScore() + 1;
		int loop = 0;
		float multiTime = 0f;
		while(loop < numberloop){
			loop++;
			multiTime += stepRun;
		}
		timeRun = multiTime;
		StartCoroutine(RunEffect());
	}

	void OnTriggerEnter2D(Collider2D col){
		if(col.CompareTag("Ball")){
			if(holdSound)
				GameMaster.Instance.sm.PlaySound(holdSound,GameMaster.Instance.sm.volumeSound);	
			currentBall = col.GetComponent<Rigidbody2D>();
			currentBall.isKinematic = true;
			currentBall.velocity = Vector2.zero;
			col.transform.position = transform.position;
			collider.enabled = false;
			SlotRun();		
		}
	}
}
