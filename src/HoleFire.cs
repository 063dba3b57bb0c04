/*
 * Kick-out hole. A ball entering the trigger loses its horizontal speed, the port collider is
 * switched off, and the hole holds for the length of the intoHole clip while the sprite blinks.
 * When that time is up, Update pushes the ball upward with foreFire, plays fireHole, adds score
 * and raises a catch or evolution gauge on lvdirect by a tenth. delayEnableCollider turns the port
 * back on 1.5 seconds later.
 */
using UnityEngine;
using System.Collections;
public class HoleFire : MonoBehaviour {

    public float deltaBlinktime = 0.25f;
	public AudioClip intoHole, fireHole;
    public float foreFire = 700F;
	bool isHole;
	SpriteRenderer sp;
	public float countTime;
	GameObject curBall;
	public int score;
	Score sc;
	SoundManager sm;
	public LV3DirectSelections lvdirect;
	public Collider2D port;
	void Start () {
		sp = GetComponent<SpriteRenderer> ();
		sp.enabled = false;
		sc = GameMaster.Instance.sc;
		sm = GameMaster.Instance.sm;
	}
	
	void Update ()
	{
	    if (isHole)
	    {
	        if (countTime > Time.time)
	        {
	            if (port)
	            {
	                if (port.enabled)
	                {
	                    port.enabled = false;
	                }
	            }

	            // Blinks with a period of 2 × deltaBlinktime: at 0.25 the sprite is on while
	            // Time.time mod 0.5 is above 0.25, which is half of each half-second.
	            sp.enabled = Time.time%(deltaBlinktime*2) > deltaBlinktime ? true:false;
	            if (intoHole)
	            {
	                sm.PlaySound(intoHole, sm.volumeSound);
	            }
	        }
	        else
	        {
	            StartCoroutine(delayEnableCollider());
	            if(curBall != null)
	            {
	                curBall.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, foreFire));
	                if (fireHole)
	                {
	                    sm.PlaySound(fireHole, sm.volumeSound);
	                }
	            }
	            isHole = false;
	            curBall = null;
	            sp.enabled = false;
	            sc.AddScore(score, transform.position);
	            if (lvdirect)
	            {
	                // Only one gauge grows per kick-out: the catch gauge when catching with an
	                // index selected and room left, otherwise the evolution gauge. Ten kick-outs
	                // take a gauge from 0 to full.
	                if (lvdirect.catchEm && lvdirect.tv.lv3Maps.imgOn.fillAmount < 1F && lvdirect.pokeCatchIndex > -1)
	                {
	                    lvdirect.tv.lv3Maps.imgOn.fillAmount += 0.1F;
	                }
	                else if (lvdirect.evolution && lvdirect.tv.lv3Maps.imgOnEvo.fillAmount < 1F)
	                {
	                    lvdirect.tv.lv3Maps.imgOnEvo.fillAmount += 0.1F;
	                }
	            }
	        }
	    }
	}

	IEnumerator delayEnableCollider()
	{
		yield return new WaitForSeconds(1.5F);
		if (port) {
			if(!port.enabled)
			{
				port.enabled = true;
			}
		}
	}
	void OnTriggerEnter2D(Collider2D col) {
		if (col.CompareTag("Ball")) {
			col.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector3(0,col.gameObject.GetComponent<Rigidbody2D>().velocity.y,0);
			isHole = true;
			curBall = col.gameObject;
			if (intoHole) {
				// Without intoHole, countTime keeps its last value, so a time already past (0 at
				// first) makes Update fire the ball on the next frame.
				countTime = Time.time + intoHole.length;
			}
			if (port) {
				if(port.enabled)
				{
					port.enabled = false;
				}
			}
		}
	}
}
