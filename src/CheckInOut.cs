/*
 * Tells the parent InOut whether the ball last crossed the in-port trigger (true) or the other one
 * (false).
 */
using UnityEngine;

public class CheckInOut : MonoBehaviour {
    private InOut inOut;

    public bool isInPort;

	// Use this for initialization
	void Start () {
        inOut = GetComponentInParent<InOut>();
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Ball"))
        {
            if (isInPort) inOut.haveIn = true;
            else inOut.haveIn = false;
        }
    }
}
