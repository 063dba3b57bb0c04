/*
 * Heart target that the ball knocks away: a ball collision starts a fade-out, adds score points at
 * this position and plays clip. Hide and Show step alpha by 5 every 0.01 seconds. The sprite's
 * collider is switched off once the heart has fully faded and back on once it is fully shown, so a
 * hidden heart lets the ball pass.
 */
using UnityEngine;
using System.Collections;

public class HeartLive : MonoBehaviour {
	/// <summary>
	/// Starts at 255, as a fresh heart is fully visible, so Hide fades it out.
	/// </summary>
	int alpha = 255;
    public int score = 5000;
	SpriteRenderer sp;
	Score sc;
	SoundManager sm;
	public AudioClip clip;

    /// <summary>
    /// One wait object, reused by every fade step of both coroutines.
    /// </summary>
    WaitForSeconds wait = new WaitForSeconds(0.01f);
    void Start ()
    {
		sp  = GetComponent<SpriteRenderer> ();
		sc = FindObjectOfType<Score>();
		sm = FindObjectOfType<SoundManager> ();
    }
	void OnCollisionEnter2D (Collision2D col)
    {
		if (col.gameObject.CompareTag("Ball"))
        {
			if(sp)
			{
				StartCoroutine(Hide());
			}			
			if(sc)
			{
				sc.AddScore(score,transform.position);
			}
			if(sm)
			{
				if(clip)
				sm.PlaySoundUnlimit(clip,sm.volumeSound);
			}
        }
    }
	public void ShowHeart () {
        StartCoroutine(Show());
	}
	public void Hideheart () {	    
        StartCoroutine(Hide());
	}
	/// <summary>
	/// From 255 the loop takes 51 steps; because 255 is a multiple of 5, alpha lands exactly on 0
	/// and 255, which both loop conditions need in order to stop.
	/// </summary>
	IEnumerator Hide () {
		while (alpha != 0) {
			alpha -= 5;
            sp.color = new Color32(255, 255, 255,(byte) alpha);
			yield return wait;
		}
        if (alpha == 0)
        {     
			if(sp)
			sp.GetComponent<Collider2D>().enabled = false;
        }
	}
	IEnumerator Show () {
		while (alpha != 255) {
			alpha += 5;
            sp.color = new Color32(255, 255, 255, (byte)alpha);
			yield return wait;
		}
		if (alpha == 255)
        {
			if(sp)
			sp.GetComponent<Collider2D>().enabled = true;
		}
	}	
	/// <summary>
	/// Waits 15 seconds, then fades the heart out.
	/// </summary>
	IEnumerator delay()
	{
		yield return new WaitForSeconds(15F);
		Hideheart();
	}
}
