/*
 * Hides the onOff gate once the Diepoint ball rises above this object, and sets haveIn.
 * FixedUpdate reapplies the gate whenever haveIn differs from checkstatus, so setting haveIn false
 * from elsewhere shows the gate again.
 */
using UnityEngine;

public class InOut : MonoBehaviour
{
    public GameObject onOff;
    public bool haveIn;
    public bool checkstatus;
    Diepoint dp;
    // Use this for initialization
    void Start()
    {
        dp = FindObjectOfType<Diepoint>();
        checkstatus = haveIn;
    }

    // Update is called once per frame
    void Update()
    {
        if (!onOff.activeSelf)
        {
            return;
        }
        if (dp.ball)
        {
            if (dp.ball.transform.position.y > transform.position.y)
            {
                onOff.SetActive(false);
                haveIn = true;
            }
        }
    }
    void FixedUpdate()
    {
        // checkstatus holds the last value applied to the gate, so equal values mean there is
        // nothing to do.
        if (haveIn == checkstatus)
        {
            return;
        }
        if (onOff)
        {
            checkstatus = haveIn;
            onOff.SetActive(!haveIn);
        }
    }
}
