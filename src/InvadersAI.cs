/*
 * Makes an invader react once to the first ball contact. It pushes the ball upward, plays a sound
 * and an optional vibration, starts the explosion animation, adds score, and destroys the parent
 * object one second later.
 */
using UnityEngine;

public class InvadersAI : MonoBehaviour
{

    public float bumperForce = 4f;
    public int score = 100;
    Animator anim;
    SoundManager sm;
    public AudioClip sound;
    public bool canVibrate;
    public Score scoreObject;
    // Hit once: the invader is gone a second later.
    bool haveHit;
    // Use this for initialization
    void Start()
    {
        anim = GetComponentInParent<Animator>();
        sm = GameMaster.Instance.sm;
        if (scoreObject == null)
        {
            scoreObject = FindObjectOfType<Score>();
        }
        // Scales the push against a 0.02 s physics step so the impulse per step stays comparable,
        // e.g. at 0.01 s fixedDeltaTime 4 becomes 8.
        bumperForce = bumperForce * (0.02f / Time.fixedDeltaTime);
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        // haveHit blocks repeat scoring from further contacts during the second before the parent
        // is destroyed.
        if (col.gameObject.tag == "Ball" && !haveHit)
        {
            haveHit = true;

            col.gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.up * bumperForce);
            if (sound)
            {
                sm.PlaySoundUnlimit(sound, sm.volumeSound);
            }
            if (canVibrate && sm.vibrate == 1f)
            {
                Vibration.Vibrate(100);
            }
            anim.SetBool("Explore", true);
            scoreObject.AddScore(score, col.transform.position);
            Destroy(transform.parent.gameObject, 1f);
        }
    }
}
