/*
 * A ball target that spells a word letter by letter and rewards the player once the whole word is
 * lit. Start reads a saved preference to choose the word from multiScoreValue, greys the text and
 * splits the word into one-letter strings. intStrings holds one flag per letter, where nonzero
 * means lit. Each ball hit runs GetRandom, which may light a random letter and then calls
 * UpdateStatus. UpdateStatus rebuilds the coloured word and, once every letter is lit, adds a
 * Diepoint extra ball, plays a sound and sets the Score multiplier flag. Setting haveExtraball
 * stops any further rolls.
 */
using UnityEngine;
using UnityEngine.UI;

public class LuckyText : MonoBehaviour
{
	public Text stringText;
	public Text multiScoreText;
	private Color stringTextBackUp;
	private string[] strings;
	public int[] intStrings;
	private int intString;
	private Score sc;
	private Transform positionTextEffect;
	public AudioClip soundCompleted;
	private Diepoint dp;
	public Sprite ballBonus;
	private bool santaMode;
	public bool haveExtraball;
	public int rateDrop = 30;
	public int multiScoreValue = 2;
	private string stringValue = "Merry";

	private void Start()
	{
		
		// A missing key counts as off and is written back as 0, so later reads find it.
		if (PlayerPrefs.HasKey("santafilltextOn"))
		{
			if (PlayerPrefs.GetFloat("santafilltextOn") == 1f)
			{
				santaMode = true;
			}
			else
			{
				santaMode = false;
			}
		}
		else
		{
			santaMode = false;
			// Writes 0 under the same key checked above, so the next run takes the branch that
			// finds the key.
			PlayerPrefs.SetFloat("santafilltextOn", 0f);
		}
		
		
		// Only multipliers 2 and 4 choose a word; any other value keeps the field default.
		if (!santaMode)
		{
			if (multiScoreValue == 2)
			{
				stringValue = "Merry";
			}
			else if (multiScoreValue == 4)
			{
				stringValue = "Christmas";
			}
		}
		else if (multiScoreValue == 2)
		{
			stringValue = "Santa";
		}
		else if (multiScoreValue == 4)
		{
			stringValue = "Claus2016";
		}
		dp = FindObjectOfType<Diepoint>();
		sc = GameMaster.Instance.sc;
		positionTextEffect = transform;
		if (stringText)
		{
			// The designer's colour is kept before greying, because it becomes the colour of lit
			// letters and of the multiplier label on completion.
			stringTextBackUp = stringText.color;
			stringText.color = Color.gray;
			stringText.text = stringValue;
			intString = stringValue.Length;
			intStrings = new int[intString];
			strings = new string[intString];
			for (int i = 0; i < intString; i++)
			{
				strings[i] = stringValue.Substring(i, 1);
			}
		}
		if (multiScoreText)
		{
			Color32 c = stringTextBackUp;
			// An alpha of 105 out of 255 dims the multiplier label until completion restores full
			// colour.
			c.a = 105;
			multiScoreText.color = c;
		}
	}

	private void OnCollisionEnter2D(Collision2D col)
	{
		if (col.gameObject.CompareTag("Ball") && !haveExtraball)
		{
			GetRandom();
		}
	}

	public void UpdateStatus()
	{
		string word = string.Empty;
		int lit = 0;
		for (int i = 0; i < intString; i++)
		{
			string letter;
			if (intStrings[i] != 0)
			{
				lit++;
				// Lit letters are wrapped in a rich-text colour tag built from the saved RGBA
				// colour; unlit letters keep the grey base colour.
				letter = "<color=#" + ColorUtility.ToHtmlStringRGBA(stringTextBackUp) + ">" + strings[i] + "</color>";
			}
			else
			{
				letter = strings[i];
			}
			word = word + letter;
		}
		stringText.text = word;
		// Completion needs every flag set; for example, "Santa" needs 5 lit letters.
		if (lit == intString)
		{
			multiScoreText.color = stringTextBackUp;
			if (dp)
			{
				// The extra ball is counted only once, and OnCollisionEnter2D stops rolling after
				// this flag is set.
				if (!haveExtraball)
				{
					dp.isBallBonusCount++;
					haveExtraball = true;
				}
				if (sc.scoreTextEffect)
				{
					GameObject effect = Instantiate(sc.scoreTextEffect, transform.position, Quaternion.identity);
					try
					{
						effect.GetComponent<AddScoreTextEffect>().score.text = LanguageDictionary.stringList["Extra Ball"];
					}
					catch
					{
						Debug.Log("Error key: Extra Ball");
						effect.GetComponent<AddScoreTextEffect>().score.text = "Extra Ball";
					}
					effect.GetComponent<AddScoreTextEffect>().score.fontSize = 40;
					effect.GetComponent<AddScoreTextEffect>().score.color = Color.red;
					DestroyObject(effect, 1f);
				}
				if (ballBonus)
				{
					dp.ball.GetComponent<SpriteRenderer>().sprite = ballBonus;
				}
			}
			if (soundCompleted)
			{
				GameMaster.Instance.sm.PlaySoundUnlimit(soundCompleted, GameMaster.Instance.sm.volumeSound);
			}
			// Only values 2 through 10 map to a Score flag; any other value sets none.
			if (multiScoreValue == 2)
			{
				sc.x2 = true;
			}
			else if (multiScoreValue == 3)
			{
				sc.x3 = true;
			}
			else if (multiScoreValue == 4)
			{
				sc.x4 = true;
			}
			else if (multiScoreValue == 5)
			{
				sc.x5 = true;
			}
			else if (multiScoreValue == 6)
			{
				sc.x6 = true;
			}
			else if (multiScoreValue == 7)
			{
				sc.x7 = true;
			}
			else if (multiScoreValue == 8)
			{
				sc.x8 = true;
			}
			else if (multiScoreValue == 9)
			{
				sc.x9 = true;
			}
			else if (multiScoreValue == 10)
			{
				sc.x10 = true;
			}
		}
	}

	private void GetRandom()
	{
		// The integer Range excludes its upper bound, giving 0 to 100 (101 values); rateDrop 30
		// succeeds on 31 of 101 rolls, about 30.7%.
		int roll = Random.Range(0, 101);
		if (roll <= rateDrop)
		{
			// The letter may already be lit, so a successful roll can add nothing new.
			int letter = Random.Range(0, intString);
			intStrings[letter] = 1;
			if (sc.scoreTextEffect && positionTextEffect)
			{
				GameObject effect = Instantiate(sc.scoreTextEffect, positionTextEffect.position, Quaternion.identity);
				effect.GetComponent<AddScoreTextEffect>().score.text = strings[letter];
				effect.GetComponent<AddScoreTextEffect>().score.fontSize = 40;
				effect.GetComponent<AddScoreTextEffect>().score.color = stringTextBackUp;
				DestroyObject(effect, 1f);
			}
		}
		// Runs after every hit, even when the roll fails.
		UpdateStatus();
	}
}
