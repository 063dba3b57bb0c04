/*
 * Shows this object's sprite only while the ball actually overlaps its collider, once a ball has
 * entered the trigger. The trigger callbacks set haveEnter, and LateUpdate samples contact with
 * the ball that Diepoint holds into check. The following Update shows or hides the sprite from
 * that sample.
 */
using UnityEngine;

public class CheckBallInBound : MonoBehaviour
{
    private Diepoint dp;

    private Collider2D coll;

    private SpriteRenderer sp;

    private bool check;

    private bool haveEnter;

    private void Start()
    {
        if (dp == null) dp = FindObjectOfType<Diepoint>();

        if (coll == null) coll = GetComponent<Collider2D>();

        if (sp == null) sp = GetComponent<SpriteRenderer>();
    }

    private void Update ()
    {
        if (!haveEnter) return;

        if (!dp || !coll || !sp) Start();

        // check was written by the previous frame's LateUpdate, so the sprite lags contact by one
        // frame. Hiding also clears haveEnter, which stops polling until the ball enters again.
        if (check == false)
        {
            if (sp.enabled == true)
            {
                sp.enabled = false;
                haveEnter = false;
            }
        }
        else
        {
            if (sp.enabled == false) sp.enabled = true;
        }
    }

    private void LateUpdate()
    {
        if (!haveEnter || !dp || !dp.ball || !coll || !sp) return;

        check = Physics2D.IsTouching(coll, dp.ball.GetComponent<Collider2D>());
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Ball") && !haveEnter) haveEnter = true;
    }

    private void OnTriggerStay2D(Collider2D col)
    {
        if (col.CompareTag("Ball") && !haveEnter) haveEnter = true;
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        // Update stops polling once the flag is cleared, so the sprite is hidden here.
        if (col.CompareTag("Ball") && haveEnter)
        {
            haveEnter = false;
            if (sp) sp.enabled = false;
        }
    }
}
