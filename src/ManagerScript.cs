using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Three-reel slot mini-game. It pays points from pattern lines loaded at start and can grant timed
/// ball bonuses, multipliers or a sub flipper.
/// </summary>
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
			// A missing key defaults to the fast spin. The sound flag instead reads 0 when absent
			// and stays off.
			descreaseTimeWait = true;
		}
		if (descreaseTimeWait)
		{
			spinTime = 2f;
			spinTimeOffset = 0.5f;
		}
		TextAsset textAsset = (TextAsset)Resources.Load("Lv5/slotgetscore", typeof(TextAsset));
		// Each line has the form "a|b|c[|tag]:points". The optional tag selects a bonus.
		matches = textAsset.text.Split('\n');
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
		if ((bool)subFlipper)
		{
			subFlipper.SetActive(value: true);
			countTime = timeSubFlipper + Time.time;
			canUpdateTimeCountText = true;
		}
		if ((bool)timeCountSubFlipper)
		{
			timeCountSubFlipper.text = string.Empty;
		}
		if ((bool)timeCountExtraBall)
		{
			timeCountExtraBall.text = string.Empty;
		}
	}

	private void Update()
	{
		// A spin request made during a spin stays pending and starts once areWeSpinning clears.
		if (canSpinNow && !areWeSpinning)
		{
			canSpinNow = false;
			calculateOutcome();
		}
		if (canUpdateTimeCountText)
		{
			// Counts down whole seconds to countTime. At expiry it hides the sub flipper and stops
			// updating.
			if (countTime > Time.time && (bool)timeCountSubFlipper)
			{
				timeCountSubFlipper.text = Mathf.RoundToInt(countTime - Time.time) + " SubFlipper";
			}
			else
			{
				if ((bool)timeCountSubFlipper)
					timeCountSubFlipper.text = string.Empty;
				canUpdateTimeCountText = false;
				subFlipper.SetActive(value: false);
			}
		}
		if (canUpdateTimeCountExtraText)
		{
			// The countdown also ends early if dp.isBallBonus is cleared elsewhere. Either way the
			// ball sprite reverts to ballBackup.
			if (countTimeExtraBall > Time.time && (bool)timeCountExtraBall && dp.isBallBonus)
			{
				timeCountExtraBall.text = Mathf.RoundToInt(countTimeExtraBall - Time.time) + " ExtraBall";
			}
			else
			{
				if ((bool)timeCountExtraBall)
					timeCountExtraBall.text = string.Empty;
				canUpdateTimeCountExtraText = false;
				dp.isBallBonus = false;
				dp.ball.GetComponent<SpriteRenderer>().sprite = dp.ballBackup;
			}
		}
	}

	private void calculateOutcome()
	{
		int arg = 0;
		int num = 0;
		int num2 = 0;
		int num3;
		for (; num < wheels.Length; num++)
		{
			num3 = 0;
			num2 = slotPositions.Length;
			// Each reel takes a uniform pick of slotPositions, truncated to int. With 9 entries
			// each value has a 1/9 chance.
			int num4 = Random.Range(num3, num2);
			outcome[arg] = (int)slotPositions[num4];
			arg++;
		}
		startSpining();
	}

	private void startSpining()
	{
		areWeSpinning = true;
		int num = 0;
		int num2 = 0;
		float num3 = 0f;
		GameObject[] array = wheels;
		foreach (GameObject gameObject in array)
		{
			// Reel i stops at spinTime + i*offset, e.g. 2, 2.5 and 3 s in fast mode. The last
			// value is passed on, so payout waits for the slowest reel.
			num3 = spinTime + spinTimeOffset * (float)num;
			int num4 = outcome[num2];
			num++;
			num2++;
			gameObject.GetComponent<WheelScript>().spinTime = num3;
			gameObject.GetComponent<WheelScript>().startSpinning = true;
			gameObject.GetComponent<WheelScript>().endPosition = num4;
		}
		if ((bool)startSpinning && soundPlayMiniGame)
		{
			dp.sm.PlaySound(startSpinning, dp.sm.volumeSound);
		}
		StartCoroutine(spinningTime(num3));
	}

	private void getCollection()
	{
		string text = string.Empty;
		float item;
		foreach (int item2 in outcome)
		{
			// Integral floats print without decimals, giving keys like "3|0|7" that compare
			// against the file text.
			item = item2;
			if (text == string.Empty)
			{
				text = string.Empty + item;
			}
			else
			{
				text = text + "|" + item;
			}
		}
		payPlayer(text);
		areWeSpinning = false;
	}

	private void payPlayer(string payment)
	{
		string[] array = payment.Split(char.Parse("|"));
		int num = 0;
		string[] array2 = matches;
		foreach (string text in array2)
		{
			string[] array3 = text.Split(char.Parse(":"));
			string text2 = array3[1];
			string[] array4 = array3[0].Split(char.Parse("|"));
			// "*" matches any reel value. The break below stops at the first matching line, so
			// line order in the file sets priority.
			if ((!(array4[0] == array[0]) && !(array4[0] == "*")) || (!(array4[1] == array[1]) && !(array4[1] == "*")) || (!(array4[2] == array[2]) && !(array4[2] == "*")))
			{
				continue;
			}
			if (int.Parse(text2) > num)
			{
				num = int.Parse(text2);
			}
			if (array4.Length == 4 && array4[3] != null && !(array4[3] == string.Empty))
			{
				if (array4[3].Contains("BallBonus300"))
				{
					if ((bool)dp)
					{
						dp.isBallBonus = true;
					}
					if ((bool)ballBonus)
					{
						dp.ball.GetComponent<SpriteRenderer>().sprite = ballBonus;
					}
					timeExtraBall = 300f;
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
				else if (array4[3].Contains("BallBonus60"))
				{
					if ((bool)dp)
					{
						dp.isBallBonus = true;
					}
					if ((bool)ballBonus)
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
				else if (array4[3].Contains("BallBonus15"))
				{
					if ((bool)dp)
					{
						dp.isBallBonus = true;
					}
					if ((bool)ballBonus)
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
				else if (array4[3].Contains("+2X"))
				{
					// Multipliers only step upward. +2X is ignored while any higher flag is set,
					// and "+68X" grants x6 first and x8 on a later win.
					if (!sc.x2 && !sc.x4 && !sc.x6 && !sc.x8)
					{
						sc.x2 = true;
						if ((bool)dp)
						{
							dp.isBallBonus = true;
						}
						if ((bool)ballBonus)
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
				else if (array4[3].Contains("+4X"))
				{
					if (!sc.x4 && !sc.x6 && !sc.x8)
					{
						sc.x4 = true;
						x2.color = xColor;
						x4.color = xColor;
						if ((bool)dp)
						{
							dp.isBallBonus = true;
						}
						if ((bool)ballBonus)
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
				else if (array4[3].Contains("+68X"))
				{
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
						if ((bool)dp)
						{
							dp.isBallBonus = true;
						}
						if ((bool)ballBonus)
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
						if ((bool)dp)
						{
							dp.isBallBonus = true;
						}
						if ((bool)ballBonus)
						{
							dp.ball.GetComponent<SpriteRenderer>().sprite = ballBonus;
						}
					}
				}
				else if (array4[3].Contains("Flipper") && (bool)subFlipper)
				{
					subFlipper.SetActive(value: true);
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
			break;
		}
		// Any payout message replaces the bonus message set above. Bonus text therefore stays only
		// when the matched line pays 0.
		if (num > 0)
		{
			sc.AddScore(num, base.transform.position);
			totalScore += num;
			if ((bool)info)
			{
				try
				{
					info.text = LanguageDictionary.stringList["Winner! We paid you"] + " " + num + " $";
				}
				catch
				{
					Debug.Log("Error key: Winner! We paid you");
					info.text = "Winner! We paid you " + num + " $";
				}
			}
			if ((bool)winner && soundPlayMiniGame)
			{
				dp.sm.PlaySound(winner, dp.sm.volumeSound);
			}
			if ((bool)coinDrop && soundPlayMiniGame)
			{
				dp.sm.PlaySound(coinDrop, dp.sm.volumeSound);
			}
		}
		else if ((bool)info)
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
		// getCollection must not run before the last reel stops, since it reads outcome and clears
		// areWeSpinning.
		yield return new WaitForSeconds(time);
		getCollection();
	}
}
