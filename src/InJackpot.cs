/*
 * A Unity 2D component that reacts to a ball reaching the jackpot. When a ball enters the trigger
 * while a background-point reference is set and not in solo mode, it moves the ball to an entry
 * point, shows the jackpot view, turns off two layer collisions and plays a win sound. When a ball
 * hits the solid collider, it plays a rejection sound and adds score.
 */
using UnityEngine;
using UnityEngine.UI;

public class InJackpot : MonoBehaviour
{
    public GameObject jackpotZoom;
    public Transform ballEnterPoint;
    public AudioClip jackpotWin;
    public AudioClip jackpotRejected;
    public LuckyStoner lks;
    public ChangebackgroundPoint cbp;
    public int score = 100;

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Ball") && cbp && !cbp.isSolo)
        {
            if (ballEnterPoint)
            {
                col.transform.position = ballEnterPoint.position;
                // Making the body kinematic before zeroing its velocity stops it carrying speed
                // from before the move.
                col.GetComponent<Rigidbody2D>().isKinematic = true;
                col.GetComponent <Rigidbody2D>().velocity = Vector3.zero;

            }
            if (jackpotZoom)
            {
                jackpotZoom.SetActive(true);
                if (lks)
                {
                    lks.updateRotation();
                }

            }
            // This setting applies to every object on these layers, and nothing in this class
            // turns the collisions back on.
            Physics2D.IgnoreLayerCollision(LayerMask.NameToLayer("MainZoom"), LayerMask.NameToLayer("Ball"));
            Physics2D.IgnoreLayerCollision(LayerMask.NameToLayer("ScoreLayer"), LayerMask.NameToLayer("Ball"));
            col.GetComponent<SpriteRenderer>().sortingOrder = 35;
            // The body is made dynamic again in the same call, even when no entry point is set, so
            // the ball keeps falling from where it now is.
            col.GetComponent<Rigidbody2D>().isKinematic = false;

            if (jackpotWin)
            {
                GameMaster.Instance.sm.PlaySoundUnlimit(jackpotWin, GameMaster.Instance.sm.volumeSound);
            }
        }

    }
    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.CompareTag("Ball"))
        {
            if (jackpotRejected)
            {
                GameMaster.Instance.sm.PlaySoundUnlimit(jackpotRejected, GameMaster.Instance.sm.volumeSound);
            }
            // Each ball collision adds score, which is 100 by default.
            GameMaster.Instance.sc.AddScore(score, transform.position);

        }
    }
}
