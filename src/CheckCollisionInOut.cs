/*
 * Tags a ball passing this trigger for the parent InOutGo. Entry triggers (inGo) accept the ball
 * only when it moves in the expected vertical direction, and other triggers may allow scoring.
 * Both kinds copy their settings onto the ball's BallCheckGoldZoom.
 */
using UnityEngine;

public class CheckCollisionInOut : MonoBehaviour
{
    private InOutGo iog;

    public bool inGo;

    public bool trueFalse;

    public bool fromTop = true;

    public LayerMask layerIgnore;

    // Use this for initialization
    void Start () {
        iog = transform.parent.GetComponent<InOutGo>();
	}

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Ball"))
        {
            if (inGo)
            {
                // fromTop accepts a falling or still ball (vy <= 0), otherwise a rising or still
                // one. On a wrong-way entry trueFalse keeps its previous value, which is still
                // copied below.
                if ((fromTop && col.gameObject.GetComponent<Rigidbody2D>().velocity.y <= 0) ||
                    (!fromTop && col.gameObject.GetComponent<Rigidbody2D>().velocity.y >= 0))
                {
                    trueFalse = true;
                    col.gameObject.GetComponent<BallCheckGoldZoom>().start = true;    
                }
            }
            else
            {
                if (iog.off.activeSelf) iog.canAddScore = true;
                trueFalse = false;
            }

            col.gameObject.GetComponent<BallCheckGoldZoom>().iog = iog;
            col.gameObject.GetComponent<BallCheckGoldZoom>().trueFalse = trueFalse;
            col.gameObject.GetComponent<BallCheckGoldZoom>().layerIgnore = layerIgnore;
        }
    }
}
