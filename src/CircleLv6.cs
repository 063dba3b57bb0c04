/*
 * Drives two rings of lights on a pinball table. Outer-ring hits light up to 18 lamps. Once six
 * are lit the outer ring spins, and at eighteen it flashes and then resets. Inner-ring hits light
 * inner lamps, and each finished inner flash advances countIn. That grants the matching score
 * multiplier on dp.sc, an extra ball the first time, and at ten a scoring center and an
 * achievement. Mission objects found at start blink to prompt the player, skipping any whose
 * storeMissNumber entry is 10. All timing runs as coroutines that restart themselves after each
 * step while their flag stays set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CircleLv6 : MonoBehaviour {

	public SpriteRenderer [] rotationOut;
	public SpriteRenderer [] rotationIn;
	public SpriteRenderer center;
	public GameObject circleOut;
	public GameObject circleInt;
	/// <summary>
	/// Seconds between rotation steps. The ring flashes use half of this per on/off step, so a full
	/// ten-step flash takes 5 × timeStepLoop.
	/// </summary>
	public float timeStepLoop = 1f;
	private Vector3 centerPos;
	public bool canRotationOut;
	public bool canRotationIn;
	private int count;
	private int countBlinkIn=0;
	public bool canBlinkIn;
	public bool canBlinkOut;
	private int countOut = 0;
	private int countBlinkSupportMission;
	private Diepoint dp;
	private PluginJava pj;
	private bool canSuggestNextMission;
	public Sprite ballBonus;
	public bool haveExtraBallX2LV6;
	public bool haveExtraBallX3LV6;
	public bool haveExtraBallX4LV6;
	public bool haveExtraBallX5LV6;
	public bool haveExtraBallX6LV6;
	public bool haveExtraBallX7LV6;
	public bool haveExtraBallX8LV6;
	public bool haveExtraBallX9LV6;
	public bool haveExtraBallX10LV6;
	/// <summary>
	/// Filled in Start by GetGameObjectMission. idMissions holds all three kinds of mission object,
	/// while idM only receives ids from ThreeBumperCount objects.
	/// </summary>
	public List<GameObject> idMissions = new List<GameObject>();
	public List<int> idM = new List<int>();
	private int countIn=1;
	public int scoreAtX10 = 10000;
	/// <summary>
	/// Indexed by each mission's idMissLv6, so ids must stay below 18. An entry of 10 stops that
	/// mission from blinking, and the outer-ring reset clears all 18 entries.
	/// </summary>
	public int[] storeMissNumber=new int[18];
	// Use this for initialization
	void Start () {
		// A missing key counts as on. The value is stored as a float, and only 1 enables
		// suggestions.
		if(PlayerPrefs.HasKey("suggestnextmissionOn")) {
			if(PlayerPrefs.GetFloat("suggestnextmissionOn")==1) {
				canSuggestNextMission=true;
			} else {
				canSuggestNextMission=false;
			}
		} else {
			canSuggestNextMission=true;
		}
		pj = Camera.main.GetComponent<PluginJava>();
		dp = FindObjectOfType<Diepoint>();
		if(center) {
			centerPos = center.transform.position;
		}
		GetGameObjectMission();
		StartCoroutine(DelayStartMission());
	}
	IEnumerator DelayStartMission() {
		yield return new WaitForSeconds(1f);
		StartSupportMission();
	}
	void GetGameObjectMission() {
		ThreeBumperCount [] ThreeBumperCounts = FindObjectsOfType<ThreeBumperCount>();
		foreach(ThreeBumperCount tc in ThreeBumperCounts) {
			if(tc.crlv6!=null) {
				idMissions.Add(tc.gameObject);
				idM.Add(tc.idMissLv6);
			}
		}
		Bumper2d [] Bumper2ds = FindObjectsOfType<Bumper2d>();
		foreach(Bumper2d bb in Bumper2ds) {
			if(bb.crlv6!=null) {
				idMissions.Add(bb.gameObject);
			}
		}
		Dumper [] Dumpers = FindObjectsOfType<Dumper>();
		foreach(Dumper dd in Dumpers) {
			if(dd.crlv6!=null) {
				idMissions.Add(dd.gameObject);
			}
		}
	}
	public void StartSupportMission() {
		if(idMissions.Count>0) {
			StartCoroutine(blinkSupportMission());
		}
	}
	public void supportMission() {
		// Suggestions start only once ten outer lamps are lit.
		if(countOut<10) {
			return;
		}
		if(idMissions.Count>0) {
			StartCoroutine(blinkSupportMission());
		}
	}
	IEnumerator blinkSupportMission() {
		// One cached wait object is reused for every 0.3 s step.
		WaitForSeconds wait = new WaitForSeconds(0.3f);
		countBlinkSupportMission=0;
		// Each object is toggled ten times. That is an even count, so every blinking sprite ends
		// as it started, after 3 seconds.
		while(countBlinkSupportMission<10) {
			countBlinkSupportMission++;
			foreach(GameObject mis in idMissions) {
				// Objects with none of the three components use id 0.
				int id = 0;
				if(mis.GetComponent<ThreeBumperCount>()!=null) {
					id = mis.GetComponent<ThreeBumperCount>().idMissLv6;
				} else if(mis.GetComponent<Bumper2d>()!=null) {
					id = mis.GetComponent<Bumper2d>().idMissLv6;
				} else if(mis.GetComponent<Dumper>()!=null) {
					id = mis.GetComponent<Dumper>().idMissLv6;
				}
				if(storeMissNumber[id]!=10) {
					if(mis.GetComponent<SpriteRenderer>()!=null) {
						mis.GetComponent<SpriteRenderer>().enabled 
							= mis.GetComponent<SpriteRenderer>().enabled?false:true;
					}
				}
			}
			yield return wait;
		}
		// Dumper sprites are forced back on after the blinking, whatever state the toggling left
		// them in.
		foreach(GameObject mis in idMissions) {
			int id = 0;
			if(mis.GetComponent<Dumper>()!=null) {
				id = mis.GetComponent<Dumper>().idMissLv6;
				if(mis.GetComponent<SpriteRenderer>()!=null) {
					mis.GetComponent<SpriteRenderer>().enabled = true;
				}
			}
		}
		if(countBlinkSupportMission<10) {
			countBlinkSupportMission++;
			foreach(GameObject mis in idMissions) {
				int id = 0;
				if(mis.GetComponent<ThreeBumperCount>()!=null) {
					id = mis.GetComponent<ThreeBumperCount>().idMissLv6;
				} else if(mis.GetComponent<Bumper2d>()!=null) {
					id = mis.GetComponent<Bumper2d>().idMissLv6;
				} else if(mis.GetComponent<Dumper>()!=null) {
					id = mis.GetComponent<Dumper>().idMissLv6;
				}
				if(storeMissNumber[id]!=10) {
					if(mis.GetComponent<SpriteRenderer>()!=null) {
						mis.GetComponent<SpriteRenderer>().enabled 
							= mis.GetComponent<SpriteRenderer>().enabled?false:true;
					}
				}
			}
			StartCoroutine(blinkSupportMission());
		} else {
			countBlinkSupportMission=0;
		}
	}
	public void OnOutCircle() {
		// The guard keeps the array index at most 17. countOut then stays at 18 until
		// rotationOutBlink finishes and resets it.
		if(countOut<18) {
			rotationOut[countOut].enabled = true;
			countOut++;
			if(canSuggestNextMission) {
				supportMission();
			}
		}
		// StartrotationOutBlink runs before canBlinkOut is set. This works because the coroutine
		// first waits half a step before it checks the flag.
		if(countOut==18) {
			canRotationOut = false;
			StartrotationOutBlink();
			canBlinkOut = true;
		} else if(countOut>5 && !canRotationOut){
			// One rotation chain at a time: later hits leave the running one alone.
			canRotationOut = true;
			StartrotationOutLoop();
		}
	}
	/// <summary>
	/// rotationIn is indexed at countIn+1 with countIn starting at 1; once countIn+1 passes the
	/// last light, a hit lights nothing more.
	/// </summary>
	public void OnInCircle() {
		if(countIn+1<rotationIn.Length) {
			rotationIn[countIn+1].enabled = true;
		}
		// Rotation is allowed from countIn 6 on; until then StartrotationInLoop does nothing.
		if(countIn>5) {
			canRotationIn = true;
		}
		StartrotationInLoop();
		// countIn is advanced here and again when the flash in rotationInBlink ends. Starting from
		// 1, a hit lights rotationIn[2] and moves countIn to 2. The flash then lights
		// rotationIn[1] and moves it to 3.
		countIn++;
		StartrotationInBlink();
		canBlinkIn = true;
	}
	public void StartrotationInLoop() {
		if(circleInt && canRotationIn) {
			StartCoroutine(rotationInLoop());
		}
	}
	public void StartrotationOutLoop() {
		if(circleOut && canRotationOut) {
			StartCoroutine(rotationOutLoop());
		}
	}
	public void StartrotationOutBlink() {
		StartCoroutine(rotationOutBlink());
	}
	public void StartrotationInBlink() {
		StartCoroutine(rotationInBlink());
	}
	IEnumerator rotationInLoop() {
		yield return new WaitForSeconds(timeStepLoop);
		// The inner ring turns 40 degrees clockwise each step. The flags are checked only when
		// deciding whether to schedule the next step.
		circleInt.transform.eulerAngles -= new Vector3(0,0,40);
		if(circleInt && canRotationIn) {
			StartCoroutine(rotationInLoop());
		}
	}
	IEnumerator rotationOutLoop() {
		yield return new WaitForSeconds(timeStepLoop);
		// Here the check comes before the turn, so clearing canRotationOut stops the ring with no
		// further 20-degree step.
		if(circleOut && canRotationOut) {
			circleOut.transform.eulerAngles -= new Vector3(0,0,20);
			StartCoroutine(rotationOutLoop());
		}
	}
	IEnumerator rotationOutBlink() {
		yield return new WaitForSeconds(timeStepLoop/2);
		count++;
		// Odd counts show the ring and even counts hide it. Count 10 forces it visible, so the
		// flash ends with the ring shown.
		if(count%2==0) {
			circleOut.SetActive(false);
		} else {
			circleOut.SetActive(true);
		}
		if(count==10) {
			circleOut.SetActive(true);
			count=0;
			canBlinkOut = false;
			// Only a full ring clears the 18 lamps and the mission marks, then hands over to the
			// inner ring's flash. rotationOut therefore needs at least 18 entries.
			if(countOut==18) {
				countOut = 0;
				for(int i=0; i<18; i++) {
					rotationOut[i].enabled = false;
					storeMissNumber[i]=0;
				}
				canRotationOut =false;
				StartrotationInBlink();
				canBlinkIn = true;
			}
		}
		if(canBlinkOut) {
			StartCoroutine(rotationOutBlink());
		}
	}
	IEnumerator rotationInBlink() {
		yield return new WaitForSeconds(timeStepLoop/2);
		countBlinkIn++;
		if(countBlinkIn%2==0) {
			circleInt.SetActive(false);
		} else {
			circleInt.SetActive(true);
		}
		if(countBlinkIn==10) {
			circleInt.SetActive(true);
			// Below 10, the flash lights the lamp one below countIn. From 10 on, it pays
			// scoreAtX10 at the center's position instead.
			if(countIn<10) {
				rotationIn[countIn-1].enabled = true;
			} else {
				dp.sc.AddScore(scoreAtX10, centerPos);	
			}
			countIn++;
			// Multiplier step N fires when countIn reaches N and dp.sc.xN is still false. The
			// extra ball is counted only the first time, guarded by its haveExtraBall flag, while
			// the ball sprite swap happens each time the step fires.
			if(dp && countIn<=10) {
				if(countIn == 2 && !dp.sc.x2) {
					if(!haveExtraBallX2LV6) {
						dp.isBallBonusCount++;
						haveExtraBallX2LV6 = true;
					}
					dp.sc.x2=true;
					if(ballBonus) {
						dp.ball.GetComponent<SpriteRenderer>().sprite = ballBonus;
					}
				} else if(countIn == 3 && !dp.sc.x3) {
					dp.sc.x3=true;
					if(!haveExtraBallX3LV6) {
						dp.isBallBonusCount++;
						haveExtraBallX3LV6 = true;
					}

					if(ballBonus) {
						dp.ball.GetComponent<SpriteRenderer>().sprite = ballBonus;
					}
				} else if(countIn == 4 && !dp.sc.x4) {
					dp.sc.x4=true;
					if(!haveExtraBallX4LV6) {
						dp.isBallBonusCount++;
						haveExtraBallX4LV6 = true;
					}
					if(ballBonus) {
						dp.ball.GetComponent<SpriteRenderer>().sprite = ballBonus;
					}
				} else if(countIn == 5 && !dp.sc.x5) {
					dp.sc.x5=true;
					if(!haveExtraBallX5LV6) {
						dp.isBallBonusCount++;
						haveExtraBallX5LV6 = true;
					}
					if(ballBonus) {
						dp.ball.GetComponent<SpriteRenderer>().sprite = ballBonus;
					}
				} else if(countIn == 6 && !dp.sc.x6) {
					dp.sc.x6=true;
					if(!haveExtraBallX6LV6) {
						dp.isBallBonusCount++;
						haveExtraBallX6LV6 = true;
					}
					if(ballBonus) {
						dp.ball.GetComponent<SpriteRenderer>().sprite = ballBonus;
					}
				} else if(countIn == 7 && !dp.sc.x7) {
					dp.sc.x7=true;
					if(!haveExtraBallX7LV6) {
						dp.isBallBonusCount++;
						haveExtraBallX7LV6 = true;
					}
					if(ballBonus) {
						dp.ball.GetComponent<SpriteRenderer>().sprite = ballBonus;
					}
				} else if(countIn == 8 && !dp.sc.x8) {
					dp.sc.x8=true;
					if(!haveExtraBallX8LV6) {
						dp.isBallBonusCount++;
						haveExtraBallX8LV6 = true;
					}
					if(ballBonus) {
						dp.ball.GetComponent<SpriteRenderer>().sprite = ballBonus;
					}
				} else if(countIn == 9 && !dp.sc.x9) {
					dp.sc.x9=true;	
					if(!haveExtraBallX9LV6) {
						dp.isBallBonusCount++;
						haveExtraBallX9LV6 = true;
					}
					if(ballBonus) {
						dp.ball.GetComponent<SpriteRenderer>().sprite = ballBonus;
					}
				} else if(countIn == 10 && !dp.sc.x10) {
					dp.sc.x10 = true;
					if(!haveExtraBallX10LV6) {
						dp.isBallBonusCount++;
						haveExtraBallX10LV6 = true;
					}
					if(ballBonus) {
						dp.ball.GetComponent<SpriteRenderer>().sprite = ballBonus;
					}
					// At x10 the center lights and the inner ring starts turning. The achievement
					// is sent only while online and only if PlayerPrefs has no record of it, which
					// is then stored.
					center.enabled = true;
					canRotationIn = true;
					StartrotationInLoop();
					if(!PlayerPrefs.HasKey(Googleid.achievement_completed_score_x10) 
						&& pj.isOnline()) {
						pj.UnlockAchievement(Googleid.achievement_completed_score_x10);
						PlayerPrefs.SetInt(Googleid.achievement_completed_score_x10, 1);
					}
				}
				// The stored top value is only raised when the key already exists; it is never
				// created here.
				if(PlayerPrefs.HasKey("topscorexx") && countIn>PlayerPrefs.GetInt("topscorexx")) {
					PlayerPrefs.SetInt("topscorexx", countIn);
					if(pj.isOnline()) {
						pj.AddScore(PlayerPrefs.GetInt("topscorexx"),
						            Googleid.leaderboard_top_completed_score_x10);
					}
				}
			}
			// Resetting the counter and clearing canBlinkIn ends this flash, so the check below
			// lets the chain stop.
			countBlinkIn=0;
			canBlinkIn = false;
		}
		if(canBlinkIn) {
			StartCoroutine(rotationInBlink());
		}
	}
}
