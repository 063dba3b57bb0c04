/*
 * Awards score and a sound once per ball pass by casting three horizontal lines across the
 * collider's bounds every physics step. haveHit latches on the first hit and is cleared only when
 * none of the lines touches a ball, so a ball resting in the area scores once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LinecastHit : MonoBehaviour
{
    Score sc;
    SoundManager sm;
    public AudioClip audioClip;

    public int score = 5000;
    /// <summary>
    /// Used only by revertHit.
    /// </summary>
    public float timeDelayRevert = 1;
    private Vector2 boundSize;
    private Collider2D col;
    private Transform tran;
    public LayerMask ballLayer;
    private Vector2 LefTop;
    private Vector2 LefMid;
    private Vector2 LefBottom;
    private Vector2 RightTop;
    private Vector2 RightMid;
    private Vector2 RightBottom;
    private RaycastHit2D checkTop;
    private RaycastHit2D checkMid;
    private RaycastHit2D checkBottom;
    private bool haveHit;

    // Use this for initialization
    void Start()
    {
        col = GetComponent<Collider2D>();
        sc = GameMaster.Instance.sc;
        sm = GameMaster.Instance.sm;
        if (col)
        {
            // Half extents are measured once here; later scaling of the object does not change the
            // cast width.
            boundSize.x = col.bounds.size.x / 2;
            boundSize.y = col.bounds.size.y / 2;
        }
        tran = transform;
    }

    void FixedUpdate()
    {
        TriggerHitLineCast();
    }

    void TriggerHitLineCast()
    {
        // Lines are centred on transform.position, not on bounds.center; the first pair sits half
        // a height below it, the last pair half a height above, each spanning the full bounds
        // width.
        LefTop = new Vector2(tran.position.x - boundSize.x, tran.position.y - boundSize.y);
        LefMid = new Vector2(tran.position.x - boundSize.x, tran.position.y);
        LefBottom = new Vector2(tran.position.x - boundSize.x, tran.position.y + boundSize.y);
        RightTop = new Vector2(tran.position.x + boundSize.x, tran.position.y - boundSize.y);
        RightMid = new Vector2(tran.position.x + boundSize.x, tran.position.y);
        RightBottom = new Vector2(tran.position.x + boundSize.x, tran.position.y + boundSize.y);
        checkTop = Physics2D.Linecast(LefTop, RightTop, ballLayer);
        checkMid = Physics2D.Linecast(LefMid, RightMid, ballLayer);
        checkBottom = Physics2D.Linecast(LefBottom, RightBottom, ballLayer);

        // When several lines hit, the first one in order (first pair, then centre, then last pair)
        // supplies the collider.
        if (checkTop || checkMid || checkBottom)
        {
            RaycastHit2D rc = checkTop;
            if (checkTop)
                rc = checkTop;
            else if (checkMid)
                rc = checkMid;
            else if (checkBottom)
                rc = checkBottom;
            if (!haveHit)
                TriggerHit(rc.collider);
        }
        else if (!checkTop && !checkMid && !checkBottom)
        {
            // Rearms the trigger only once the ball has fully left all three lines.
            haveHit = false;
        }
    }

    void TriggerHit(Collider2D col)
    {
        // The layer mask filters casts, but the tag check still decides whether the collider
        // counts as a ball.
        if (col.CompareTag("Ball"))
        {
            if (!haveHit)
            {
                haveHit = true;
                if (sc)
                {
                    sc.AddScore(score, transform.position);
                }
                if (audioClip)
                {
                    sm.PlaySoundUnlimit(audioClip, sm.volumeSound);   
                }
            }
        }
    }
    /// <summary>
    /// Clears the latch after timeDelayRevert seconds, independent of whether the ball is still on
    /// the lines.
    /// </summary>
    IEnumerator revertHit()
    {
        var wait = new WaitForSeconds(timeDelayRevert);
        yield return wait;
        haveHit = false;
    }
}
