/*
 * A swinging piece that pivots around center and scores when the ball passes through it. Each hit
 * marks a random one of 12 hour slots on a CookuClock, lights that slot's lamp, awards slot × 100
 * × Xscore points and blocks further hits for one second. When all slots are marked, playEffect
 * sweeps the clock lamps, raises Xscore, and at set values grants a multiplier and an extra ball.
 * It then plays the cuckoo sound Xscore times and clears the slots. The check flag keeps a second
 * effect from starting while one runs.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class LuclacDongho : MonoBehaviour
{
	public float speed;
	public Transform center;
	private float timeCount;
	public bool canActive;
	public CookuClock cookuClock;
	private SpriteRenderer sp;
	public Sprite hit;
	public Sprite unHit;
	public Text infoTimeHit;
	public GameObject x4On;
	public GameObject x2On;
	public AudioClip kukuSound;
	public AudioClip hitSound;
	public AudioClip xScoreSound;
	public Sprite ballBonus;
	public bool haveExtraBallX2;
	public bool haveExtraBallX4;
	public int[] checkTime = new int[12];
	private bool canHit = true;
	private bool check;

	private void Start()
	{
		sp = GetComponent<SpriteRenderer>();
		// The clock is looked up at Start and replaces any reference set in the inspector.
		cookuClock = FindObjectOfType<CookuClock>();
	}

	// Each physics step advances the swing by one fixed step, whatever the frame rate.
	private void FixedUpdate()
	{
		if (!canActive)
		{
			return;
		}
		timeCount += Time.fixedDeltaTime;
		// The per-step angle step is speed*sin(7t - π/2) = -speed*cos(7t). It starts at -speed
		// and changes sign every π/7 ≈ 0.45 of accumulated timeCount.
		transform.RotateAround(center.position, Vector3.forward, speed * Mathf.Sin(7f * timeCount - Mathf.PI / 2f));
	}

	private void OnTriggerEnter2D(Collider2D col)
	{
		if (col.CompareTag("Ball") && canHit)
		{
			canHit = false;
			sp.sprite = hit;
			// The slot can repeat; it is also the score factor, so slot 0 scores nothing and slot
			// 7 with Xscore 2 scores 1400.
			int slot = Random.Range(0, checkTime.Length);
			checkTime[slot] = 1;
			// offs is indexed by slot, so it needs at least checkTime.Length entries.
			cookuClock.offs[slot].enabled = true;
			infoTimeHit.text = slot.ToString();
			if (!check)
			{
				CheckCompletedMission();
			}
			// RestoreState runs after 1 s, restoring the idle sprite and reopening hits.
			Invoke("RestoreState", 1f);
			GameMaster.Instance.sc.AddScore_Ex(slot * 100 * cookuClock.Xscore, transform.position);
			if (hitSound)
			{
				GameMaster.Instance.sm.PlaySound(hitSound, GameMaster.Instance.sm.volumeSound);
			}
		}
	}

	private void RestoreState()
	{
		sp.sprite = unHit;
		canHit = true;
	}

	public void CheckCompletedMission()
	{
		bool completed = true;
		for (int i = 0; i < checkTime.Length; i++)
		{
			if (checkTime[i] == 0)
			{
				completed = false;
				break;
			}
		}
		if (completed)
		{
			StartCoroutine(playEffect());
		}
	}

	private IEnumerator playEffect()
	{
		check = true;
		WaitForSeconds w = new WaitForSeconds(0.05f);
		int index = 0;
		// Lamps light one by one, 0.05 s apart, then switch off in reverse order.
		while (index < cookuClock.offs.Length)
		{
			cookuClock.offs[index].enabled = true;
			index++;
			yield return w;
		}
		while (index > 0)
		{
			index--;
			cookuClock.offs[index].enabled = false;
			cookuClock.ons[index].enabled = false;
			yield return w;
		}
		cookuClock.Xscore++;
		// Xscore 2 grants x2 and Xscore 6 grants x4, each only if its Score flag is unset; each
		// extra ball is granted once per object.
		if (cookuClock.Xscore == 6)
		{
			if (!GameMaster.Instance.sc.x4)
			{
				GameMaster.Instance.sc.x4 = true;
				if (xScoreSound)
				{
					GameMaster.Instance.sm.PlaySound(xScoreSound, GameMaster.Instance.sm.volumeSound);
				}
				if (x4On)
				{
					x4On.SetActive(true);
				}
				if (GameMaster.Instance.dp)
				{
					if (!haveExtraBallX4)
					{
						GameMaster.Instance.dp.isBallBonusCount++;
						haveExtraBallX4 = true;
					}
					if (ballBonus)
					{
						GameMaster.Instance.dp.ball.GetComponent<SpriteRenderer>().sprite = ballBonus;
					}
				}
			}
		}
		else if (cookuClock.Xscore == 2 && !GameMaster.Instance.sc.x2)
		{
			GameMaster.Instance.sc.x2 = true;
			if (xScoreSound)
			{
				GameMaster.Instance.sm.PlaySound(xScoreSound, GameMaster.Instance.sm.volumeSound);
			}
			if (x2On)
			{
				x2On.SetActive(true);
			}
			if (GameMaster.Instance.dp)
			{
				if (!haveExtraBallX2)
				{
					GameMaster.Instance.dp.isBallBonusCount++;
					haveExtraBallX2 = true;
				}
				if (ballBonus)
				{
					GameMaster.Instance.dp.ball.GetComponent<SpriteRenderer>().sprite = ballBonus;
				}
			}
		}
		// Wraps after twelve, so 12 becomes 13 and then 1.
		if (cookuClock.Xscore > 12)
		{
			cookuClock.Xscore = 1;
		}
		if (kukuSound)
		{
			WaitForSeconds w2 = new WaitForSeconds(kukuSound.length);
			// Plays one cuckoo per Xscore step, each after waiting the clip length; Xscore 1 plays
			// a single cuckoo with no wait.
			if (cookuClock.Xscore > 1)
			{
				int i = 0;
				while (i < cookuClock.Xscore)
				{
					GameMaster.Instance.sm.PlaySoundUnlimit(kukuSound, GameMaster.Instance.sm.volumeSound);
					yield return w2;
					i++;
				}
			}
			else if (cookuClock.Xscore == 1)
			{
				GameMaster.Instance.sm.PlaySoundUnlimit(kukuSound, GameMaster.Instance.sm.volumeSound);
			}
		}
		cookuClock.multiScore.text = "X" + cookuClock.Xscore;
		// The reset comes after the sounds, so marks made by hits during the effect are wiped too.
		for (int j = 0; j < checkTime.Length; j++)
		{
			checkTime[j] = 0;
		}
		check = false;
	}
}
