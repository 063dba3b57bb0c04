/*
 * Reacts to a ball entering this trigger by playing the "Dumper" animation and an optional sound.
 * When the stored gates setting is on and the ball is on the watched side, it slows the ball and
 * turns off collisions between the whole "Dumper" and "Ball" layers for one second.
 */
using UnityEngine;
using System.Collections;

public class Dumper2 : MonoBehaviour
{
    public bool checkBallLeft;
    Animator anim;
    bool gatesOpenOn;
    public AudioClip clip;

    void Start()
    {
        // The setting is stored as a float where 1 means on; a missing key is written back as 0,
        // so the setting starts off.
        if (PlayerPrefs.HasKey("gatesOpenOn"))
        {
            if (PlayerPrefs.GetFloat("gatesOpenOn") == 1) gatesOpenOn = true;
            else gatesOpenOn = false;
        }
        else
        {
            gatesOpenOn = false;
            PlayerPrefs.SetFloat("gatesOpenOn", 0);
        }
        anim = GetComponent<Animator>();
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Ball"))
        {
            anim.Play("Dumper");
            if (clip) GameMaster.Instance.sm.PlaySound(clip, GameMaster.Instance.sm.volumeSound);
            // With checkBallLeft the ball must be at or left of this object's x; otherwise it must
            // be at or right of it.
            if ((col.transform.position.x <= transform.position.x && checkBallLeft) || (col.transform.position.x >= transform.position.x && !checkBallLeft))
            {
                if (gatesOpenOn)
                {
                    Physics2D.IgnoreLayerCollision(LayerMask.NameToLayer("Dumper"), LayerMask.NameToLayer("Ball"), true);
                    // Keeps 3% of the velocity, e.g. (10, -5) becomes (0.3, -0.15).
                    col.GetComponent<Rigidbody2D>().velocity = 0.03f * col.GetComponent<Rigidbody2D>().velocity;
                    StartCoroutine(delay());
                }
            }
        }
    }

    IEnumerator delay()
    {
        yield return new WaitForSeconds(1);
        Physics2D.IgnoreLayerCollision(LayerMask.NameToLayer("Dumper"), LayerMask.NameToLayer("Ball"), false);
    }
}
