/*
 * Holds a copy of the ball in place at a rotating gear and later releases it, working with
 * LuckyStars for the timing. A ball touching the trigger while the gear may rotate and nothing is
 * held is cloned here, made kinematic with physics off, and LuckyStars starts its lock countdown;
 * DropBall restores physics, stops the gear and hands the countdown back.
 */
using UnityEngine;

public class LockBallLevel11 : MonoBehaviour
{
    Diepoint dp;

    public GameObject lockedBall;
    //Biến điều khiển bật tắt collider của Gear:
    Collider2D collider;
    LuckyStars lks;

    //Hàm điều khiện Gear quay.
    LuckyStoner gearRotation;
    /// <summary>
    /// Starts true so DropBall does nothing until LockBall has run.
    /// </summary>
    private bool dropedBall = true;

    //Sound
    public AudioClip lockBallSound;
    public AudioClip dropBallSound;

    // Use this for initialization
    void Start()
    {
        collider = GetComponent<Collider2D>();
        gearRotation = GetComponent<LuckyStoner>();
        dp = FindObjectOfType<Diepoint>();
        lks = FindObjectOfType<LuckyStars>();
    }

    void Update()
    {
        //Kiểm tra ball ra ngoài camera:
        if (lockedBall)
            if (!lockedBall.GetComponent<Renderer>().IsVisibleFrom(Camera.main))
            {
                // The held copy is destroyed as soon as the IsVisibleFrom check against the main
                // camera fails.
                Destroy(lockedBall);
            }
    }

    //Hàm kích hoạt:
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Ball"))
        {
            // canRotate is set by LuckyStars.CanLockBall; requiring no lockedBall keeps to a
            // single held copy.
            if (gearRotation.canRotate && !lockedBall)
            {
                LockBall(col.gameObject);

                if (lockBallSound)
                {
                    GameMaster.Instance.sm.PlaySound(lockBallSound, GameMaster.Instance.sm.volumeSound);
                }
            }
        }
    }

    //Hàm lock ball:
    public void LockBall(GameObject ball)
    {
        dropedBall = false;
        //Tạo instance mới để gán vào lockedBall:
        lockedBall = Instantiate(ball, transform.position, Quaternion.identity);

        // Kinematic with zero velocity and no collider keeps the copy fixed at the gear and out of
        // other contacts.
        lockedBall.GetComponent<Rigidbody2D>().isKinematic = true;
        lockedBall.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        lockedBall.GetComponent<Collider2D>().enabled = false;
        gearRotation.canRotate = true;
        gearRotation.updateRotation();
        // Switches LuckyStars into lock mode so its timer now counts down to the release.
        lks.StopShowText();

        // Prevents a second lock while this copy is held.
        collider.enabled = false;
    }

    //Hàm Drop ball:
    public void DropBall()
    {
        if (lockedBall)
        {
            if (dropedBall)
                return;
            // Set before the work below so repeated calls from LuckyStars in the same expiry drop
            // only once.
            dropedBall = true;

            lockedBall.GetComponent<Rigidbody2D>().isKinematic = false;
            lockedBall.GetComponent<Collider2D>().enabled = true;
            gearRotation.canRotate = false;
            GetComponent<Collider2D>().enabled = false;
            lks.DropBall();

            if (dropBallSound)
            {
                GameMaster.Instance.sm.PlaySound(dropBallSound, GameMaster.Instance.sm.volumeSound);
            }
        }
    }
}
