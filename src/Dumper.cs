/*
 * On each ball hit, plays the dumper animation, adds score and plays the up or down sound
 * depending on the ball's vertical velocity. It also counts hits into
 * crlv6.storeMissNumber[idMissLv6], up to numberHit.
 */
using UnityEngine;

public class Dumper : MonoBehaviour {
    public CircleLv6 crlv6;
    public int idMissLv6;
    public int score=500;
    public int numberHit=10;
	private Animator anim;
	private Score sc;
	private SoundManager sm;
	public AudioClip up;
	public AudioClip down;
	// Use this for initialization
	void Start () {
        anim = GetComponent<Animator>();
		sc = GameMaster.Instance.sc;
		sm = GameMaster.Instance.sm;
	}
	
	void OnTriggerEnter2D(Collider2D col)
	{
		//Nếu là bóng
		if(col.CompareTag("Ball"))
		{
            if (crlv6 != null)
            {
                // Counting stops at numberHit. With the default of 10, the tenth hit reaches it,
                // UpdateCrlv6 calls OnOutCircle and sets the entry to 10, so later hits add
                // nothing.
                if (crlv6.storeMissNumber[idMissLv6] < numberHit)
                {
                    crlv6.storeMissNumber[idMissLv6]++;
                    UpdateCrlv6();
                }
            }
			anim.Play("dumper");
			if(sc){
			sc.AddScore(score,transform.position);
			}
			if(sm && up){
				// A rising ball (y velocity above 0) plays the up sound; a still or falling ball
				// plays the down sound.
				if(col.GetComponent<Rigidbody2D>().velocity.y>0){
					sm.PlaySound(up,sm.volumeSound);
				}
			}
			if(sm && down){
				if(col.GetComponent<Rigidbody2D>().velocity.y<=0){
					sm.PlaySound(down,sm.volumeSound);
				}
			}
		}
	}

    public void UpdateCrlv6()
    {
        if (crlv6 != null)
        {
            if (crlv6.storeMissNumber[idMissLv6] == numberHit)
            {
                crlv6.OnOutCircle();
                crlv6.storeMissNumber[idMissLv6] = 10;
            }
        }
    }
}
