/*
 * Swaps the on and off objects each time UpdateEvent is called, showing off when inOut is true.
 * Leaving a visible off state while canAddScore is set awards score once.
 */
using UnityEngine;

public class InOutGo : MonoBehaviour
{
    public int score;
    public GameObject on;
    public GameObject off;
    Score sc;
    public bool canAddScore;
    // Use this for initialization
    void Start()
    {
        sc = GameMaster.Instance.sc;
    }

    public void UpdateEvent(bool inOut)
    {
        if (on && off)
        {
            if (!inOut && off.activeSelf && canAddScore)
            {
                sc.AddScore(score, transform.position);
                canAddScore = false;
            }

            off.SetActive(inOut);
            on.SetActive(!inOut);
        }
    }
}
