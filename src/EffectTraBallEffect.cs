/*
 * Animates a Text so that one character at a time is drawn in colorEffect while the rest keep the
 * text's original color, using rich-text color tags. Setup waits until the TranslateText on the
 * same object reports done, then captures the text and its color. After that, Update moves the
 * highlight one character every 2 × timeDelay seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class EffectTraBallEffect : MonoBehaviour
{
    public Color colorEffect = Color.white;
    Color currentColor;
    Text textString;
    int numberCharacter;
    public float timeDelay = 0.1f;

    int currentId;
    bool haveUpdate;
    string textStr;

    public bool textDinamic;
    bool getStringDone = false;

    TranslateText tt;

    void Start()
    {
        tt = GetComponent<TranslateText>();
    }

    void GetStringStart()
    {
        textString = GetComponent<Text>();
        if (textString)
        {
            currentColor = textString.color;
            textStr = textString.text;
            numberCharacter = textStr.Length;
        }
        GetString();
    }

    void GetString()
    {
        if (textString)
        {
            if (textDinamic)
            {
                // Strips the color tags this script wraps around characters to recover the plain
                // text, whose length may since have changed.
                textStr = textString.text.Replace("<color=#" + ColorUtility.ToHtmlStringRGBA(colorEffect) + ">", string.Empty).Replace("<color=#" + ColorUtility.ToHtmlStringRGBA(currentColor) + ">", string.Empty).Replace("</color>", string.Empty);
                numberCharacter = textStr.Length;
            }
            string sttemp = string.Empty;
            for (int i = 0; i < numberCharacter; i++)
            {
                string stemp = string.Empty;
                // The highlight wraps around the text: with 5 characters, currentId 7 highlights
                // index 2.
                if (currentId % numberCharacter == i)
                {
                    stemp = "<color=#" + ColorUtility.ToHtmlStringRGBA(colorEffect) + ">" + textStr.Substring(i, 1) + "</color>";
                }
                else
                {
                    stemp = "<color=#" + ColorUtility.ToHtmlStringRGBA(currentColor) + ">" + textStr.Substring(i, 1) + "</color>";
                }
                sttemp += stemp;
            }
            textString.text = sttemp;
            getStringDone = true;
        }
    }

    void Update()
    {
        if (!getStringDone)
        {
            if (tt)
            {
                if (tt.done)
                {
                    GetStringStart();
                }
            }
        }
        // Texts longer than 20 characters keep their last built form and are not animated.
        if (numberCharacter > 20) return;
        // haveUpdate allows one step in the first half of each period, so timeDelay 0.1 advances
        // the highlight every 0.2 s.
        if (Time.time % (2f * timeDelay) < timeDelay && !haveUpdate)
        {
            GetString();
            currentId++;
            haveUpdate = true;
        }
        else if (Time.time % (2f * timeDelay) > timeDelay && haveUpdate)
        {
            haveUpdate = false;
        }
    }
}
