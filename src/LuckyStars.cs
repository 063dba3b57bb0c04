/*
 * Runs the lucky star cycle around a gear. A ball hitting this trigger while the gear is off plays
 * a sound and optional firework, then spawns a star at a random child point; collecting it
 * (LuckyStarHit) calls CanLockBall, which starts the gear so LockBallLevel11 can hold a ball.
 * timeCheck is one shared deadline for all phases, and Update shows the remaining seconds and,
 * when it passes, either turns the gear off or drops the held ball.
 */
using UnityEngine;
using UnityEngine.UI;

public class LuckyStars : MonoBehaviour
{
    private Vector3[] listPos;

    public GameObject gear;
    public ParticleSystem rocketFireWork;
    public GameObject starLucky;
    GameObject starlk;
    public Text timeCountText;
    public float timeCooldown = 120;
    bool canFireWork = true;
    public float timeCheck;
    LockBallLevel11 lblv;
    public bool activeGear;
    public bool isLockBall;
    public AudioClip hitSound;

    // Use this for initialization
    void Start()
    {
        lblv = FindObjectOfType<LockBallLevel11>();
        // Spawn points are the world positions of the children of a child named "LuckyStars", read
        // once here.
        Transform des = transform.FindChild("LuckyStars");
        listPos = new Vector3[des.childCount];
        for (int i = 0; i < listPos.Length; i++)
        {
            listPos[i] = des.GetChild(i).position;
        }
        gear.GetComponent<LuckyStoner>().canRotate = false;
        gear.GetComponent<Collider2D>().enabled = false;
        // Fireworks stay on unless the stored value is exactly 0; a missing key keeps them on.
        if (PlayerPrefs.HasKey("fireworkeffectOn"))
        {
            if (PlayerPrefs.GetFloat("fireworkeffectOn") == 0)
                canFireWork = false;
        }
    }

    void Update()
    {
        if (timeCheck > Time.time)
        {
            if (!isLockBall)
            {
                if (!activeGear)
                    timeCountText.text = "Find StarLucky: " + Mathf.RoundToInt(timeCheck - Time.time);
                else
                    timeCountText.text = "Can Lock Ball: " + Mathf.RoundToInt(timeCheck - Time.time);
            }
            else
            {
                // While a ball is held only the bare seconds count is shown.
                timeCountText.text = "" + Mathf.RoundToInt(timeCheck - Time.time);
            }
        }
        else
        {
            if (activeGear)
            {
                if (!isLockBall)
                {
                    // The gear was offered but no ball was locked in time, so it is switched off.
                    RestoreStateLockBall();
                }
                else
                {
                    lblv.DropBall();
                    DropBall();
                }
            }
        }
    }

    public void DropBall()
    {
        // Moves the deadline into the past; activeGear is still true, so the next Update goes to
        // RestoreStateLockBall and turns the gear off.
        timeCheck = Time.time - timeCooldown;
        isLockBall = false;
        timeCountText.text = "";
    }

    public void StopShowText()
    {
        timeCheck = Time.time + timeCooldown;
        timeCountText.text = "";
        isLockBall = true;
    }

    public void AddStar()
    {
        if (starlk)
            Destroy(starlk);
        // Any earlier star is removed first, so repeated trigger hits leave only one star, which
        // expires after timeCooldown.
        starlk = Instantiate(starLucky, listPos[Random.Range(0, listPos.Length)], Quaternion.identity);
        Destroy(starlk, timeCooldown);
        timeCheck = Time.time + timeCooldown;
    }

    public void CanLockBall()
    {
        timeCheck = Time.time + timeCooldown;
        gear.GetComponent<LuckyStoner>().canRotate = true;
        gear.GetComponent<LuckyStoner>().updateRotation();
        gear.GetComponent<Collider2D>().enabled = true;
        activeGear = true;
    }

    void RestoreStateLockBall()
    {
        gear.GetComponent<LuckyStoner>().canRotate = false;
        gear.GetComponent<Collider2D>().enabled = false;
        activeGear = false;
        timeCountText.text = "";
    }

    public void PlayEffectFireWork()
    {
        if (hitSound)
        {
            GameMaster.Instance.sm.PlaySound(hitSound, GameMaster.Instance.sm.volumeSound);
        }
        if (canFireWork)
        {
            rocketFireWork.Play();
            //Delay add star
            Invoke("AddStar", 2);
        }
        else
        {
            AddStar();
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Ball") && !activeGear)
        {
            PlayEffectFireWork();
        }
    }
}
