/*
 * Runs a slot-machine mini-game with a sub flipper timer and a ball bonus timer. Setting
 * canSpinNow starts a spin when none is running. Each wheel gets a random stop value from
 * slotPositions and a staggered stop time through its WheelScript. After the slowest wheel's time,
 * a coroutine joins the values into a key and matches it against lines of a text resource. The
 * first matching line pays its points and may trigger a timed ball bonus, a multiplier or the sub
 * flipper. Update shows each countdown and reverts it when time runs out. areWeSpinning stays true
 * from spin start until payment.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ManagerScript : MonoBehaviour
{
	public float[] slotPositions = new float[9];
	public bool areWeSpinning;
	private int[] outcome;
	public int level = 5;
	public float spinTime = 5f;
	public float spinTimeOffset = 1f;
	public GameObject[] wheels;
	public string[] matches;
	public AudioClip coinDrop;
	public AudioClip winner;
	public AudioClip startSpinning;
	public Score sc;
	public Text info;
	public bool canSpinNow;
	public Text x2;
	public Text x4;
	public Text x6;
	public Text x8;
	public Color xColor;
	public Diepoint dp;
	public Sprite ballBonus;
	public GameObject subFlipper;
	public Text timeCountSubFlipper;
	public float timeSubFlipper = 120f;
	public float timeExtraBall = 300f;
	private float countTime;
	private bool canUpdateTimeCountText;
	public Text timeCountExtraBall;
	public float countTimeExtraBall;
	public bool canUpdateTimeCountExtraText;
	public bool soundPlayMiniGame;
	public int totalScore;
	public bool descreaseTimeWait;

	private void Start()
	{
		// Unlike the sound preference, a missing key here counts as on.
		if (PlayerPrefs.HasKey("descreaseTimeMiniGameOn"))
		{
			if (PlayerPrefs.GetFloat("descreaseTimeMiniGameOn") == 1f)
			{
				descreaseTimeWait = true;
			}
			else
			{
				descreaseTimeWait = false;
			}
		}
		else
		{
			descreaseTimeWait = true;
		}
		if (descreaseTimeWait)
		{
			// With three wheels, stop times become 2, 2.5 and 3 s instead of 5, 6 and 7 s.
			spinTime = 2f;
			spinTimeOffset = 0.5f;
		}
		TextAsset textAsset = (TextAsset)Resources.Load("Lv5/slotgetscore", typeof(TextAsset));
		// Each line reads "a|b|c" or "a|b|c|reward", then ":" and the points.
		matches = textAsset.text.Split('\n');
		// A missing key reads as 0, which turns the sound off.
		if (PlayerPrefs.GetFloat("soundPlayMiniGameOn") == 1f)
		{
			soundPlayMiniGame = true;
		}
		else
		{
			soundPlayMiniGame = false;
		}
		dp = FindObjectOfType<Diepoint>();
		sc = GameMaster.Instance.sc;
		outcome = new int[wheels.Length];
		if (subFlipper)
		{
			subFlipper.SetActive(true);
			// The sub flipper is active from the start for timeSubFlipper seconds.
			countTime = timeSubFlipper + Time.time;
			canUpdateTimeCountText = true;
		}
		if (timeCountSubFlipper)
		{
			timeCountSubFlipper.text = string.Empty;
		}
		if (timeCountExtraBall)
		{
			timeCountExtraBall.text = string.Empty;
		}
	}

	private void Update()
	{
		if (canSpinNow && !areWeSpinning)
		{
			canSpinNow = false;
			calculateOutcome();
		}
		if (canUpdateTimeCountText)
		{
			if (countTime > Time.time && timeCountSubFlipper)
			{
				// Shows the remaining seconds, rounded to the nearest whole second.
				timeCountSubFlipper.text = Mathf.RoundToInt(countTime - Time.time) + " SubFlipper";
			}
			else
			{
				if (timeCountSubFlipper)
					timeCountSubFlipper.text = string.Empty;
				canUpdateTimeCountText = false;
				subFlipper.SetActive(false);
			}
		}
		if (canUpdateTimeCountExtraText)
		{
			// The bonus also ends early if dp.isBallBonus is cleared elsewhere; the ball sprite
			// then returns to dp.ballBackup.
			if (countTimeExtraBall > Time.time && timeCountExtraBall && dp.isBallBonus)
			{
				timeCountExtraBall.text = Mathf.RoundToInt(countTimeExtraBall - Time.time) + " ExtraBall";
			}
			else
			{
				if (timeCountExtraBall)
					timeCountExtraBall.text = string.Empty;
				canUpdateTimeCountExtraText = false;
				dp.isBallBonus = false;
				dp.ball.GetComponent<SpriteRenderer>().sprite = dp.ballBackup;
			}
		}
	}

	private void calculateOutcome()
	{
		for (int i = 0; i < wheels.Length; i++)
		{
			// Values are cast to int, so the key compares whole numbers as text.
			outcome[i] = (int)slotPositions[Random.Range(0, slotPositions.Length)];
		}
		startSpining();
	}

	private void startSpining()
	{
		areWeSpinning = true;
		int index = 0;
		float stopTime = 0f;
		foreach (GameObject wheel in wheels)
		{
			// Wheel i stops at spinTime + spinTimeOffset·i; stopTime keeps the last wheel's value,
			// so the payout waits for the slowest wheel (5, 6, 7 → 7 s).
			stopTime = spinTime + spinTimeOffset * index;
			wheel.GetComponent<WheelScript>().spinTime = stopTime;
			wheel.GetComponent<WheelScript>().startSpinning = true;
			wheel.GetComponent<WheelScript>().endPosition = outcome[index];
			index++;
		}
		if (startSpinning && soundPlayMiniGame)
		{
			dp.sm.PlaySound(startSpinning, dp.sm.volumeSound);
		}
		StartCoroutine(spinningTime(stopTime));
	}

	private void getCollection()
	{
		string key = string.Empty;
		foreach (int reel in outcome)
		{
			// The reels' values joined by "|" give keys like "3|0|7" that compare against the
			// file text.
			if (key == string.Empty)
			{
				key = reel.ToString();
			}
			else
			{
				key = key + "|" + reel;
			}
		}
		payPlayer(key);
		areWeSpinning = false;
	}

	private void payPlayer(string payment)
	{
		string[] reels = payment.Split('|');
		int pay = 0;
		foreach (string match in matches)
		{
			string[] line = match.Split(':');
			string points = line[1];
			string[] pattern = line[0].Split('|');
			// Only the first three reels are compared, and "*" matches any value; key "3|0|7"
			// matches "3|*|7".
			if ((pattern[0] != reels[0] && pattern[0] != "*") || (pattern[1] != reels[1] && pattern[1] != "*") || (pattern[2] != reels[2] && pattern[2] != "*"))
			{
				continue;
			}
			if (int.Parse(points) > pay)
			{
				pay = int.Parse(points);
			}
			// The optional fourth field names a reward by substring, and the first branch whose
			// name it contains wins.
			if (pattern.Length == 4 && pattern[3] != null && pattern[3] != string.Empty)
			{
				if (pattern[3].Contains("BallBonus300"))
				{
					if (dp)
					{
						dp.isBallBonus = true;
					}
					if (ballBonus)
					{
						dp.ball.GetComponent<SpriteRenderer>().sprite = ballBonus;
					}
					timeExtraBall = 300f;
					// Each ball bonus restarts its countdown from now, replacing any bonus still
					// running.
					countTimeExtraBall = timeExtraBall + Time.time;
					canUpdateTimeCountExtraText = true;
					try
					{
						info.text = LanguageDictionary.stringList["Win! You have get Ball Bonus in 300s"];
					}
					catch
					{
						Debug.Log("Error key: Win! You have get Ball Bonus in 300s");
						info.text = "Win! You have get Ball Bonus in 300s";
					}
				}
				else if (pattern[3].Contains("BallBonus60"))
				{
					if (dp)
					{
						dp.isBallBonus = true;
					}
					if (ballBonus)
					{
						dp.ball.GetComponent<SpriteRenderer>().sprite = ballBonus;
					}
					timeExtraBall = 60f;
					countTimeExtraBall = timeExtraBall + Time.time;
					canUpdateTimeCountExtraText = true;
					try
					{
						info.text = LanguageDictionary.stringList["Win! You have get Ball Bonus in 60s"];
					}
					catch
					{
						Debug.Log("Error key: Win! You have get Ball Bonus in 60s");
						info.text = "Win! You have get Ball Bonus in 60s";
					}
				}
				else if (pattern[3].Contains("BallBonus15"))
				{
					if (dp)
					{
						dp.isBallBonus = true;
					}
					if (ballBonus)
					{
						dp.ball.GetComponent<SpriteRenderer>().sprite = ballBonus;
					}
					timeExtraBall = 15f;
					countTimeExtraBall = timeExtraBall + Time.time;
					canUpdateTimeCountExtraText = true;
					try
					{
						info.text = LanguageDictionary.stringList["Win! You have get Ball Bonus in 15s"];
					}
					catch
					{
						Debug.Log("Error key: Win! You have get Ball Bonus in 15s");
						info.text = "Win! You have get Ball Bonus in 15s";
					}
				}
				else if (pattern[3].Contains("+2X"))
				{
					// A multiplier is granted only when no equal or higher flag is set, so +2X
					// does nothing once x2, x4, x6 or x8 is on.
					if (!sc.x2 && !sc.x4 && !sc.x6 && !sc.x8)
					{
						sc.x2 = true;
						if (dp)
						{
							dp.isBallBonus = true;
						}
						if (ballBonus)
						{
							dp.ball.GetComponent<SpriteRenderer>().sprite = ballBonus;
						}
						x2.color = xColor;
						try
						{
							info.text = LanguageDictionary.stringList["Win! You have get X2 Score"];
						}
						catch
						{
							Debug.Log("Error key: Win! You have get X2 Score");
							info.text = "Win! You have get X2 Score";
						}
					}
				}
				else if (pattern[3].Contains("+4X"))
				{
					if (!sc.x4 && !sc.x6 && !sc.x8)
					{
						sc.x4 = true;
						x2.color = xColor;
						x4.color = xColor;
						if (dp)
						{
							dp.isBallBonus = true;
						}
						if (ballBonus)
						{
							dp.ball.GetComponent<SpriteRenderer>().sprite = ballBonus;
						}
						try
						{
							info.text = LanguageDictionary.stringList["Win! You have get X4 Score"];
						}
						catch
						{
							Debug.Log("Error key: Win! You have get X4 Score");
							info.text = "Win! You have get X4 Score";
						}
					}
				}
				else if (pattern[3].Contains("+68X"))
				{
					// "+68X" grants x6 first, then x8 on a later win once x6 is set.
					if (!sc.x6 && !sc.x8)
					{
						sc.x6 = true;
						x2.color = xColor;
						x4.color = xColor;
						x6.color = xColor;
						try
						{
							info.text = LanguageDictionary.stringList["Win! You have get X6 Score"];
						}
						catch
						{
							Debug.Log("Error key: Win! You have get X6 Score");
							info.text = "Win! You have get X6 Score";
						}
						if (dp)
						{
							dp.isBallBonus = true;
						}
						if (ballBonus)
						{
							dp.ball.GetComponent<SpriteRenderer>().sprite = ballBonus;
						}
					}
					else if (sc.x6 && !sc.x8)
					{
						sc.x8 = true;
						x2.color = xColor;
						x4.color = xColor;
						x6.color = xColor;
						x8.color = xColor;
						try
						{
							info.text = LanguageDictionary.stringList["Win! You have get X8 Score"];
						}
						catch
						{
							Debug.Log("Error key: Win! You have get X8 Score");
							info.text = "Win! You have get X8 Score";
						}
						if (dp)
						{
							dp.isBallBonus = true;
						}
						if (ballBonus)
						{
							dp.ball.GetComponent<SpriteRenderer>().sprite = ballBonus;
						}
					}
				}
				else if (pattern[3].Contains("Flipper") && subFlipper)
				{
					subFlipper.SetActive(true);
					countTime = timeSubFlipper + Time.time;
					canUpdateTimeCountText = true;
					try
					{
						info.text = LanguageDictionary.stringList["Win! You have get 120s sub Flipper"];
					}
					catch
					{
						Debug.Log("Error key: Win! You have get 120s sub Flipper");
						info.text = "Win! You have get 120s sub Flipper";
					}
				}
			}
			// Stops at the first matching line, so earlier lines in the file take precedence and
			// pay is that line's points.
			break;
		}
		if (pay > 0)
		{
			// The payout goes to Score and is also summed in totalScore for this object.
			sc.AddScore(pay, transform.position);
			totalScore += pay;
			if (info)
			{
				try
				{
					info.text = LanguageDictionary.stringList["Winner! We paid you"] + " " + pay + " $";
				}
				catch
				{
					Debug.Log("Error key: Winner! We paid you");
					info.text = "Winner! We paid you " + pay + " $";
				}
			}
			if (winner && soundPlayMiniGame)
			{
				dp.sm.PlaySound(winner, dp.sm.volumeSound);
			}
			if (coinDrop && soundPlayMiniGame)
			{
				dp.sm.PlaySound(coinDrop, dp.sm.volumeSound);
			}
		}
		else if (info)
		{
			try
			{
				info.text = LanguageDictionary.stringList["You need more lucky!"];
			}
			catch
			{
				Debug.Log("Error key: You need more lucky!");
				info.text = "You need more lucky!";
			}
		}
	}

	private IEnumerator spinningTime(float time)
	{
		// Waits for the slowest wheel before reading the outcome and paying.
		yield return new WaitForSeconds(time);
		getCollection();
	}
}
