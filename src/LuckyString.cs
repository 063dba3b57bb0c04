/*
 * Shows two seven-letter words whose letters light up as random rewards land, and grants score
 * multipliers when a word is complete. random picks at most one letter from either word, marks it
 * in pbInt or fpInt and floats it as a text effect; the UpdateStatus methods rebuild the rich-text
 * strings and, at seven lit letters, set x4 (first word) or x2 (second word) on Score, add a
 * one-time extra ball, swap the ball sprite and unlock an achievement once.
 */
using UnityEngine;
using UnityEngine.UI;

public class LuckyString : MonoBehaviour
{
    public string[] pbString = new string[7];
    public string[] fpString = new string[7];
    public int[] pbInt = new int[7];
    public int[] fpInt = new int[7];
    public Text pinball;
    public Text flipper;
    public Text x4;
    public Text x2;
    public Score scoreObject;
    public Transform positionTextEffect;
    PluginJava pj;

    public bool haveExtraballX4;
    public bool haveExtraballX2;
    Diepoint dp;
    public Sprite ballBonus;
    // Use this for initialization
    void Start()
    {
        pj = Camera.main.GetComponent<PluginJava>();
        dp = FindObjectOfType<Diepoint>();
        if (scoreObject == null)
            scoreObject = GameMaster.Instance.sc;
        pinball.text = "Pinball";
        flipper.text = "flipper";
        x4.text = "4x";
        x2.text = "2x";
        UpdateStatusPinball();
        UpdateStatusFlipper();
        // Caps the carried bonus-ball count at 2 when the level starts.
        if (dp.isBallBonusCount > 2)
        {
            dp.isBallBonusCount = 2;
        }
    }

    public void UpdateStatusPinball()
    {
        string temp = "";
        int indexRed = 0;
        for (int i = 0; i < 7; i++)
        {
            string check = string.Empty;
            // Any non-zero flag counts as lit; red rich-text tags mark lit letters.
            if (pbInt[i] != 0)
            {
                indexRed++;
                check = "<color=red>" + pbString[i] + "</color>";
            }
            else
            {
                check = pbString[i];
            }
            temp += "" + check;
        }
        pinball.text = temp;
        // Runs on every update after completion; the multiplier and sprite are reapplied, but
        // haveExtraballX4 limits the extra ball to one.
        if (indexRed == 7)
        {
            x4.color = Color.yellow;
            scoreObject.x4 = true;
            if (dp)
            {
                if (!haveExtraballX4)
                {
                    dp.isBallBonusCount++;
                    haveExtraballX4 = true;
                }
                if (ballBonus)
                    dp.ball.GetComponent<SpriteRenderer>().sprite = ballBonus;
            }
            // The achievement id doubles as a PlayerPrefs key, so the unlock is requested only
            // once across sessions.
            if (!PlayerPrefs.HasKey(Googleid.achievement_characters_of_pinball))
            {
                pj.UnlockAchievement(Googleid.achievement_characters_of_pinball);
                PlayerPrefs.SetInt(Googleid.achievement_characters_of_pinball, 1);
            }
        }
    }

    public void UpdateStatusFlipper()
    {
        string temp = "";
        int indexRed = 0;
        for (int i = 0; i < 7; i++)
        {
            string check = "";
            if (fpInt[i] != 0)
            {
                indexRed++;
                check = "<color=yellow>" + fpString[i] + "</color>";
            }
            else
            {
                check = fpString[i];
            }

            temp += "" + check;
        }
        flipper.text = temp;
        // Same completion rule as the first word, granting x2 and its own one-time extra ball.
        if (indexRed == 7)
        {
            x2.color = Color.cyan;
            scoreObject.x2 = true;
            if (dp)
            {
                if (!haveExtraballX2)
                {
                    dp.isBallBonusCount++;
                    haveExtraballX2 = true;
                }
                if (ballBonus)
                    dp.ball.GetComponent<SpriteRenderer>().sprite = ballBonus;
            }
            if (!PlayerPrefs.HasKey(Googleid.achievement_characters_of_flipper))
            {
                pj.UnlockAchievement(Googleid.achievement_characters_of_flipper);
                PlayerPrefs.SetInt(Googleid.achievement_characters_of_flipper, 1);
            }
        }
    }

    public void random()
    {
        // r is 1 to 140, and letter i owns [10i, 10i + 10): r = 57 lights first-word letter 5, r =
        // 83 gives i = 8 and second-word letter 1. Letter 0 gets 9 values since r starts at 1, and
        // r = 140 lights nothing.
        int r = UnityEngine.Random.Range(1, 141);
        for (int i = 0; i < 14; i++)
        {
            if (i < 7)
            {
                if (10 * i <= r && r < (i + 1) * 10)
                {
                    pbInt[i] = 1;
                    if (scoreObject.scoreTextEffect)
                    {
                        GameObject obj = Instantiate(scoreObject.scoreTextEffect, positionTextEffect.position, Quaternion.identity);
                        obj.GetComponent<AddScoreTextEffect>().score.text = pbString[i];
                        obj.GetComponent<AddScoreTextEffect>().score.fontSize = 45;
                        obj.GetComponent<AddScoreTextEffect>().score.color = Color.red;
                        Destroy(obj, 1);
                    }
                }
            }
            else
            {
                if (10 * i <= r && r < (i + 1) * 10)
                {
                    // Indices 7 to 13 map to second-word letters 0 to 6.
                    fpInt[i - 7] = 1;
                    if (scoreObject.scoreTextEffect)
                    {
                        GameObject obj = Instantiate(scoreObject.scoreTextEffect, positionTextEffect.position, Quaternion.identity);
                        obj.GetComponent<AddScoreTextEffect>().score.text = fpString[i - 7];
                        obj.GetComponent<AddScoreTextEffect>().score.fontSize = 45;
                        obj.GetComponent<AddScoreTextEffect>().score.color = Color.yellow;
                        Destroy(obj, 1);
                    }
                }
            }
        }
        // Refreshes both words even when nothing was lit, so completion effects rerun on each
        // call.
        UpdateStatusPinball();
        UpdateStatusFlipper();
    }
}
