/*
 * Awards a bonus once every target in tks has been ticked. Update waits for ticked to reach 0
 * while canAddScore is set, then resets each target's visuals and flag, adds score, lights the
 * jackpot, doubles the mini-shoot score, allows a spin, notifies the jackpot and checks the
 * level-6 circle. Afterwards ticked is set back to the target count and canAddScore is cleared, so
 * the payout happens once until canAddScore is set again. Every frame it also plays one of two
 * subport animations, depending on whether ticked equals 3.
 */
using UnityEngine;

public class ThreeBumperCount : MonoBehaviour
{
	public Ticked[] tks;
	Score sc;
	public bool canAddScore;
	public int count;
	public int ticked = 3;
	public int score = 10000;
	ManagerScript msc;
	public Jackpot jp;
	public CircleLv6 crlv6;
	public int idMissLv6;
	public Animator subport;
	public int numberHit = 10;
	public bool canNotRevertStatus;
	public MiniShoot ms;
	bool currentstatus;
	public bool blinkOn;


	public LightTargetsJackpot ltj;
	// Use this for initialization
	void Start ()
	{
		currentstatus = blinkOn;
		msc = FindObjectOfType<ManagerScript> ();
		sc = GameMaster.Instance.sc;
		ticked = tks.Length;
		if (ltj == null) {
			ltj = FindObjectOfType<LightTargetsJackpot> ();
		}

	}

	// Update is called once per frame
	void Update ()
	{
		if (ticked == 0 && canAddScore) {
			// With canNotRevertStatus set, the sprite state flips on each payout instead of
			// staying at blinkOn.
			if (canNotRevertStatus) {
				currentstatus = !currentstatus;
			}
			for (int i = 0; i < tks.Length; i++) {
				if ((tks [i].anim != null)) {
					tks [i].anim.enabled = (true);
					tks [i].anim.Play ("3BumperCountRevert");
				}
				if (tks [i].animBySprite) {
					tks [i].sp.enabled = currentstatus;
					if (tks [i].spBlink != null) {
						tks [i].spBlink.enabled = currentstatus;
					}
					if (tks [i].spBlink1 != null) {
						tks [i].spBlink1.enabled = currentstatus;
					}

					if (tks [i].spBlink2 != null) {
						tks [i].spBlink2.enabled = currentstatus;
					}
            

				}
				tks [i].ticked = false;
			}
			sc.AddScore (score, transform.position);
			if (ltj) {
       
				ltj.UpdateSprite (0);
			}
			if (ms != null) {
				// ms.score doubles while the doubled value stays below sc.maxValue and is
				// otherwise capped: with maxValue 1000, a score of 400 becomes 800, and a score of
				// 600 becomes 1000.
				if (sc.maxValue - ms.score > ms.score) {
					ms.score *= 2;
				} else {
					ms.score = sc.maxValue;
				}

			}
			canAddScore = false;
			ticked = tks.Length;
			// A spin is granted only when none is already allowed or running.
			if (msc && !msc.canSpinNow && !msc.areWeSpinning) {
				msc.canSpinNow = true;
     
			}
			if (jp != null) {
      
				jp.updateChange ();
			}
			UpdateCrlv6 ();
		}
		if (ticked == 3) {
			if (subport != null) {
				subport.Play ("subportrevert");
			}

		} else
		if (subport != null) {
			subport.Play ("subport");
		}

	}

	public void UpdateCrlv6 ()
	{
		if (crlv6 != null) {
			// Any stored miss count other than numberHit calls OnOutCircle and resets that slot to
			// 10.
			if (crlv6.storeMissNumber [idMissLv6] != numberHit) {
				crlv6.OnOutCircle ();
				crlv6.storeMissNumber [idMissLv6] = 10;
			}
		}
	}
}
