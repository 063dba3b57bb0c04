/*
 * Runs a dice mini-game. A ball entering the trigger is hidden and frozen. Update then starts
 * three coroutines: one rerolls two dice faces on a timer, one slows the rerolls after a delay,
 * and one stops them after timeCrap seconds. The last roll is paid out through ManagerScript, the
 * ball is released, and the trigger is re-armed two seconds later. startCrap passes the start from
 * the trigger callback to Update, and the coroutines share canStop, startDescrease and
 * currentSpeed.
 */
using UnityEngine;
using System.Collections;

public class Craps : MonoBehaviour {

	public Renderer crap1;
	public Renderer crap2;
	public bool startCrap = false;
	bool canStop = false;
	public float speedCrap =0.3f;
	public float timeCrap=10;
	public float timeStartDecreaseSpeed=5;
	bool startDescrease = false;
	float currentSpeed;
	int result;
	int score = 0;
	private ManagerScript msc;
	GameObject ball;
	Collider2D coll;
	public AudioClip sound;
	public AudioClip win;
	private Diepoint dp;
	public bool descreaseTimeWait=false;
	// Use this for initialization
	void Start () {
		// A missing key or a stored 1 turns on the short mode: one second of rolling, with the
		// slow-down starting after half a second.
		if(PlayerPrefs.HasKey("descreaseTimeMiniGameOn")){
			if(PlayerPrefs.GetFloat("descreaseTimeMiniGameOn")==1){
				descreaseTimeWait = true;
			}else{
				descreaseTimeWait = false;
			}
		}else{
			descreaseTimeWait = true;
		}
		if(descreaseTimeWait){
			 timeCrap = 1;
			timeStartDecreaseSpeed=0.5f;
		}
		dp=FindObjectOfType<Diepoint>();
		coll = GetComponent<Collider2D>();
		msc = FindObjectOfType<ManagerScript>();
		currentSpeed = speedCrap;
		if(crap1 && crap2){
			crap1.sortingOrder = 4;
			crap2.sortingOrder = 4;	
		}
	}

	
	// Update is called once per frame
	void Update () {
		if(startCrap){
			startCrap = false;
			canStop = false;
			StartCoroutine(timeStop());
			StartCoroutine(loop());
			StartCoroutine(timeStartDecreaseSpeedCrap());
		}
	}

	IEnumerator loop(){
		yield return new WaitForSeconds(currentSpeed);
		if(startDescrease){
			// After the slow-down starts, each wait grows by 0.05 s, so with the default speed the
			// intervals go 0.35, 0.4, 0.45 s.
			currentSpeed +=0.05f;
		}
		int cr1 = Random.Range(0,6);
		int cr2 = Random.Range(0,6);
		// Each value from 0 to 5 shifts the texture by a sixth, picking one of six vertical
		// strips.
		crap1.sharedMaterial.SetTextureOffset ("_MainTex", new Vector2(0f, cr1 / 6f));
		crap2.sharedMaterial.SetTextureOffset ("_MainTex", new Vector2(0f, cr2 / 6f));
		// The shown faces are 6 minus each value, so the score is their sum times 1000: cr1 2 and
		// cr2 3 show 4 + 3 and pay 7000.
		score=(12-(cr1 + cr2))*1000;
		if(!canStop){
			StartCoroutine(loop());
		}else{
			// All finishing steps, including giving the ball back, run only when a ManagerScript
			// was found.
			if(msc){
							try{
								msc.info.text = (6 - cr1) + " + " + (6 - cr2) +". "+LanguageDictionary.stringList["You have won"]+" " + score + " $";
							}catch{
								Debug.Log("Error key: You have won");
								msc.info.text = (6 - cr1) + " + " + (6 - cr2) +". You have won " + score + " $";
							}
								if (!msc.canSpinNow && !msc.areWeSpinning)
				{
					msc.canSpinNow = true;
				}
			msc.sc.AddScore(score,transform.position);
				if(ball){
					ball.GetComponent<Rigidbody2D>().isKinematic=false;
					ball.GetComponent<SpriteRenderer>().enabled=true;
					dp.autoResetball = true;
				}
				if(win && msc && msc.soundPlayMiniGame){
					msc.dp.sm.PlaySound(win,msc.dp.sm.volumeSound);
				}
				// The trigger is re-armed two seconds later, so the ball that was just released
				// does not start a new round at once.
				StartCoroutine(delayConlission());
			}
			
			
		}
	}
	IEnumerator timeStartDecreaseSpeedCrap(){
		yield return new WaitForSeconds(timeStartDecreaseSpeed);
		startDescrease= true;
	}
IEnumerator timeStop(){
		yield return new WaitForSeconds(timeCrap);
		canStop = true;
		// The speed and slow-down flag are reset here so the next round starts at speedCrap; the
		// pending loop pass still makes one final roll.
		currentSpeed = speedCrap;
		startDescrease= false;
	}
	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.CompareTag("Ball"))
		{
			ball = col.gameObject;
			col.GetComponent<Rigidbody2D>().isKinematic=true;
			col.GetComponent<Rigidbody2D>().angularVelocity=0;
			col.GetComponent<Rigidbody2D>().velocity=Vector2.zero;
			dp.autoResetball =false;
			col.GetComponent<SpriteRenderer>().enabled=false;
			startCrap = true;
			coll.enabled = false;
			if(sound && msc && msc.soundPlayMiniGame){
				msc.dp.sm.PlaySound(sound,msc.dp.sm.volumeSound);
			}
		}	
	}
	IEnumerator delayConlission(){
		yield return new WaitForSeconds(2);
		coll.enabled = true;
	}
	
}
