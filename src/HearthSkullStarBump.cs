/*
 * Trigger target for one HeartSkullStar row, chosen by type ("skull", "star", "heart", "x2", "x4"
 * or "x6"). When a ball enters, it shows its sprite, plays sound, adds one to the matching counter
 * and redraws that row. haveCollider latches the hit, so a ball resting inside counts once;
 * leaving clears the latch and hides the sprite.
 */
using UnityEngine;

public class HearthSkullStarBump : MonoBehaviour {
private SpriteRenderer sp;
	public AudioClip sound;
	SoundManager sm;
	bool haveCollider;
	/// <summary>
	/// Any other value only shows the sprite and plays the sound.
	/// </summary>
	public string type;
	HeartSkullStar hss;
	void Start () {
		sp = GetComponent<SpriteRenderer>();
		sm = GameMaster.Instance.sm;
		hss = FindObjectOfType(typeof(HeartSkullStar)) as HeartSkullStar;
		sp.enabled = false;
		
	}
	void OnTriggerEnter2D(Collider2D __c){
		if(__c.CompareTag("Ball") && !haveCollider)
		{
			haveCollider = true;
			
			if(sp != null)
				sp.enabled = true;
			
			if(sound)
			{
				sm.PlaySoundUnlimit(sound, sm.volumeSound);
			}
			if(type == "skull")
				{
					hss.skullCount += 1;
					hss.SkullOn();
			}
			if(type == "star")
			{
				hss.starCount += 1;
				hss.StarOn();
			}
			if(type == "heart")
			{
				hss.heartCount += 1;
				hss.HeartOn();
			}
			if(type == "x2")
			{
				hss.x2Count += 1;
				hss.X2On();
			}
			if(type == "x4")
			{
				hss.x4Count +=1;
				hss.X4On();
			}
			if(type == "x6")
			{
				hss.x6Count +=1;
				hss.X6On();
			}
		}
	}
		/// <summary>
		/// Does the same work as the enter handler, so a ball still inside while haveCollider is
		/// false is counted again, for example after another ball's exit has cleared the latch.
		/// </summary>
		void OnTriggerStay2D(Collider2D __c){
		if(__c.CompareTag("Ball") && !haveCollider)
		{
			haveCollider = true;
			
			if(sp != null)
				sp.enabled = true;
			
			if(sound)
			{
				sm.PlaySoundUnlimit(sound, sm.volumeSound);
			}
			if(type == "skull")
				{
					hss.skullCount += 1;
					hss.SkullOn();
			}
			if(type == "star")
			{
				hss.starCount += 1;
				hss.StarOn();
			}
			if(type == "heart")
			{
				hss.heartCount += 1;
				hss.HeartOn();
			}
			if(type == "x2")
			{
				hss.x2Count += 1;
				hss.X2On();
			}
			if(type == "x4")
			{
				hss.x4Count +=1;
				hss.X4On();
			}
			if(type == "x6")
			{
				hss.x6Count +=1;
				hss.X6On();
			}
		}
	}
void OnTriggerExit2D(Collider2D col){
		if(col.gameObject.tag == "Ball")
		{
			haveCollider = false;
			if(sp != null)
			sp.enabled = false;
		}
	}
}
