/*
 * Lights one more jackpot text on each updateChange call by recoloring it. When all texts are lit,
 * it resets count, shows a paid message, grants a spin if none is pending or running, adds score,
 * and turns every text white again.
 */
using UnityEngine;
using UnityEngine.UI;

public class Jackpot : MonoBehaviour
{

    public Text[] jackpot;
    public int count;
    public Color color;
    ManagerScript msc;
    public int score = 50000;
    // Use this for initialization
    void Start()
    {
        msc = FindObjectOfType<ManagerScript>();
    }

    public void updateChange()
    {
        if (jackpot.Length > 0)
        {
            jackpot[count].color = color;
            count++;
        }
        if (count == jackpot.Length)
        {
            count = 0;
            if (msc.info)
            {
                // Any exception from the dictionary lookup, such as a missing key, falls back to
                // the English text.
                try
                {
                    msc.info.text = LanguageDictionary.stringList["We paid you"] + " " + score + " $";
                }
                catch
                {
                    Debug.Log("Error key: We paid you");
                    msc.info.text = "We paid you " + score + " $";
                }
            }

            if (msc)
            {
                if (!msc.canSpinNow && !msc.areWeSpinning)
                {
                    msc.canSpinNow = true;
                }
                msc.sc.AddScore(score, this.transform.position);

            }
            foreach (Text t in jackpot)
            {
                t.color = Color.white;
            }
        }
    }
}
