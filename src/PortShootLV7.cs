/*
 * Captures a ball, fades it out, moves it to posOut, fades it back in, fires every MiniShoot
 * position and then releases it. OnTriggerEnter2D freezes the ball and turns off MiniShoot's
 * collider. Hide, Show, Shoot and Delay then run as a chain, each coroutine starting the next. The
 * ball and sp fields hold the captured ball for the whole chain and are cleared when it is
 * released.
 */
using UnityEngine;
using System.Collections;

public class PortShootLV7 : MonoBehaviour 
{
    private MiniShoot minishoot;
    public float shootInterval = 0.3f;
    private SpriteRenderer sp;
    private Rigidbody2D ball;
    public Transform posOut;

    public AudioClip clip;

    /// <summary>
    /// Steps of 5 reach exactly 0 and 255 because 255 = 51 × 5, so each fade takes 51 steps of 0.02
    /// s, about 1 s.
    /// </summary>
    int alpha = 255;
    // Use this for initialization
    void Start() {
        minishoot = FindObjectOfType<MiniShoot>();
    }

    void OnTriggerEnter2D(Collider2D col) {
        // One ball at a time: another ball passes while the portal holds one.
        if (col.CompareTag("Ball") && ball == null) {
            ball = col.GetComponent<Rigidbody2D>();
            ball.isKinematic = true;
            ball.angularVelocity = 0;
            ball.velocity = Vector2.zero;
            ball.transform.position = transform.position;
            minishoot.GetComponent<Collider2D>().enabled = false;
            if(clip){
                GameMaster.Instance.sm.PlaySound(clip,GameMaster.Instance.sm.volumeSound);
            }
            sp = col.GetComponent<SpriteRenderer>();
            StartCoroutine(Hide());
        }
    }

    IEnumerator Hide(){
        WaitForSeconds wait = new WaitForSeconds(0.02f);
        while(alpha != 0){
            alpha-=5;
            sp.color = new Color32(255,255,255,(byte)alpha);
            yield return wait;
        }
        if(alpha == 0){
            ball.transform.position = posOut.position;
            StartCoroutine(Show());
        } 
    }

    IEnumerator Show(){
        WaitForSeconds wait = new WaitForSeconds(0.02f);
        while(alpha != 255){
            alpha+=5;
            sp.color = new Color32(255,255,255,(byte)alpha);
            yield return wait;
        }
        if(alpha == 255){
            StartCoroutine(Shoot());
        }
    }

    IEnumerator Shoot() {
        WaitForSeconds wait = new WaitForSeconds(shootInterval);
        // One shot per position, shootInterval apart; for example, 3 positions at 0.3 s release
        // the ball 0.9 s after the first shot.
        for (int i = 0; i < minishoot.posShoots.Length; i++) {
            minishoot.shoot(i);
            yield return wait;
            if(i == minishoot.posShoots.Length - 1){
                ball.isKinematic = false;
                ball.AddForce(Vector2.left * 90);
                if (clip)
                {
                    GameMaster.Instance.sm.PlaySound(clip, GameMaster.Instance.sm.volumeSound);
                }
                StartCoroutine(Delay());
                ball = null;
                sp = null;
            }
        }
    }

    /// <summary>
    /// Keeps MiniShoot's collider off for 0.5 s after the ball is pushed left.
    /// </summary>
    IEnumerator Delay(){
        yield return new WaitForSeconds(.5f);
        minishoot.GetComponent<Collider2D>().enabled = true;
    }
}
