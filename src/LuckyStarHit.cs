/*
 * One-shot star pickup: a ball touching it lets LuckyStars activate the lock gear, adds score and
 * a sound, and destroys the star so it can be collected once.
 */
using UnityEngine;

public class LuckyStarHit : MonoBehaviour
{
    LuckyStars lks;

    public AudioClip hitSound;

    public int score = 5000;
    // Use this for initialization
    void Start()
    {
        lks = FindObjectOfType<LuckyStars>();
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Ball"))
        {
            lks.CanLockBall();
            GameMaster.Instance.sc.AddScore_Ex(score, transform.position);
            if (hitSound)
            {
                GameMaster.Instance.sm.PlaySound(hitSound, GameMaster.Instance.sm.volumeSound);
            }
            Destroy(gameObject);
        }
    }
}
