/*
 * Switches a level between its normal look and an alternate mode when a ball passes the trigger,
 * and runs a follow-on sequence of balls. Each pass toggles the mode. Change swaps in the
 * alternate texture, shows one random entry of rainbowBalls and enables the animators and the mini
 * game, and restoreBg undoes this using the texture and sprites saved in Start. soloMiniGame fades
 * currentBallOJ, spawns clones at positions read from posRay's children and releases them one at a
 * time. isSolo blocks toggling until EndSolo brings the ball back and restores the look after two
 * seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChangebackgroundPoint : MonoBehaviour
{
    public Texture sprites;
    public RawImage background;
    private Texture backupTextture;
    public Animator[] animChange;
    public Sprite[] backupSpriteAnim;
    public GameObject[] rainbowBalls;
    public int currentBall;
    public Vector2[] posDuongRay;
    public Transform posRay;
    public Sprite ball;
    public float timeKeepStatusBackground = 15;
    public Transform[] cirBallPos;
    public int totalBallActive;
    public Score sc;
    public SoundManager sm;
    public GameObject currentBallOJ;
    WaitForSeconds wait = new WaitForSeconds(0.1f);
    public List<GameObject> ballSolos;
    public int ballSoloNumber = 0;
    public bool isSolo = false;
    public GameObject miniGame;
    public Diepoint dp;
    public LuckyStoner center;
    public LuckyStoner centerBalls;
    public Text x6;
    public AudioClip missionComplete;
    private bool rainbowballOn = false;
    public bool haveExtraBallX6Lv10;
    void Start()
    {
        // The mode defaults to on, and that default is written back so the key exists from the
        // first run.
        if (PlayerPrefs.HasKey("rainbowballOn"))
        {
            if (PlayerPrefs.GetFloat("rainbowballOn") == 1)
                rainbowballOn = true;
            else
                rainbowballOn = false;
        }
        else
        {
            rainbowballOn = true;
            PlayerPrefs.SetFloat("rainbowballOn", 1);
        }
        sc = FindObjectOfType<Score>();
        sm = FindObjectOfType<SoundManager>();
        dp = FindObjectOfType<Diepoint>();
        if (miniGame)
        {
            miniGame.SetActive(false);
        }
        if (cirBallPos.Length > 0)
        {
            for (int i = 0; i < cirBallPos.Length; i++)
                cirBallPos[i].gameObject.SetActive(false);
        }
        if (posRay)
        {
            // Children of posRay must be named 0 to childCount - 1, so a child named "3" fills
            // slot 3. A non-numeric name makes int.Parse throw, and a number at or past childCount
            // is out of range.
            posDuongRay = new Vector2[posRay.childCount];
            foreach (Transform item in posRay)
            {
                if (item.gameObject != posRay.gameObject)
                {
                    posDuongRay[int.Parse(item.name)] = item.localPosition;
                    // Only the positions are kept; the marker objects themselves are destroyed.
                    Destroy(item.gameObject);
                }
            }
        }
        if (background)
        {
            backupTextture = background.texture;
        }
        if (animChange.Length > 0)
        {
            // The original sprites are saved because the animators change them while enabled, and
            // restoreBg puts them back.
            backupSpriteAnim = new Sprite[animChange.Length];
            for (int i = 0; i < animChange.Length; i++)
            {
                backupSpriteAnim[i] = animChange[i].GetComponent<SpriteRenderer>().sprite;
            }
        }

    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Ball"))
        {
            // Passes are ignored while isSolo is set. A texture matching neither saved texture
            // also leaves the pass with no effect.
            if (rainbowballOn && !isSolo)
            {
                if (background && background.texture == backupTextture)
                {
                    Change();
                }
                else if (background && background.texture == sprites)
                {
                    restoreBg();
                }
            }
        }
    }
    private void Change()
    {
        if (background)
        {
            background.texture = sprites;
            if (rainbowBalls.Length > 0)
            {
                // One rainbow ball, chosen at random, stays active and all the others are
                // deactivated.
                currentBall = UnityEngine.Random.Range(0, rainbowBalls.Length);
                for (int i = 0; i < rainbowBalls.Length; i++)
                {
                    if (i == currentBall)
                    {
                        rainbowBalls[i].SetActive(true);
                    }
                    else
                    {
                        rainbowBalls[i].SetActive(false);
                    }
                }
            }
            for (int i = 0; i < animChange.Length; i++)
            {
                animChange[i].enabled = true;
            }
        }
        if (miniGame)
        {
            miniGame.SetActive(true);
            if (center) center.updateRotation();
            if (centerBalls) centerBalls.updateRotation();
        }
    }
    public void restoreBg()
    {
        if (background)
        {
            background.texture = backupTextture;
            for (int i = 0; i < animChange.Length; i++)
            {
                animChange[i].enabled = false;
                animChange[i].GetComponent<SpriteRenderer>().sprite = backupSpriteAnim[i];
            }
        }
        if (miniGame)
        {
            miniGame.SetActive(false);
        }
        // The player ball's sprite is reset only when dp, its ball and the ball sprite are all
        // set.
        if (dp && dp.ball && ball)
        {
            dp.ball.GetComponent<SpriteRenderer>().sprite = ball;
        }
    }
    IEnumerator delay()
    {
        // Waits timeKeepStatusBackground seconds, 15 by default, then restores the normal look.
        yield return new WaitForSeconds(timeKeepStatusBackground);
        restoreBg();
    }
    public void soloMiniGame()
    {
        // The fade starts even when no clones can be made, because the checks come after it.
        StartCoroutine(fadeIn());
        if (posDuongRay.Length > 0)
        {
            if (currentBallOJ)
            {
                for (int i = 0; i < posDuongRay.Length; i++)
                {
                    GameObject clone = Instantiate(currentBallOJ, posDuongRay[i], Quaternion.identity);
                    clone.transform.SetParent(posRay);
                    clone.transform.localPosition = posDuongRay[i];
                    // Each clone copies currentBallOJ with a random rainbow sprite at sorting
                    // order 6. It stays inert until released, with its collider and
                    // BallCheckGoldZoom disabled.
                    clone.GetComponent<SpriteRenderer>().sprite = rainbowBalls[UnityEngine.Random.Range(0, rainbowBalls.Length)].GetComponent<SpriteRenderer>().sprite;
                    clone.GetComponent<SpriteRenderer>().sortingOrder = 6;
                    clone.GetComponent<Collider2D>().enabled = false;
                    clone.GetComponent<BallCheckGoldZoom>().enabled = false;
                    clone.tag = "Ball";
                    ballSolos.Add(clone);
                    ballSoloNumber++;
                }
                // The x6 bonus is granted once per Score: its text becomes opaque, and the first
                // time on this object dp gets one bonus ball.
                if (x6 && sc && !sc.x6)
                {
                    Color temp = x6.color;
                    temp.a = 1;
                    x6.color = temp;
                    sc.x6 = true;
                    if (dp && !haveExtraBallX6Lv10)
                    {
                        dp.isBallBonusCount++;
                        haveExtraBallX6Lv10 = true;
                    }
                }
                if (missionComplete)
                {
                    sm.PlaySound(missionComplete, sm.volumeSound);
                }
                StartCoroutine(SoloEffect());
            }
        }
    }
    public void EndSoloMiniGame()
    {
        if (cirBallPos.Length > 0)
        {
            for (int i = 0; i < cirBallPos.Length; i++)
                cirBallPos[i].gameObject.SetActive(false);
        }
    }
    IEnumerator SoloEffect()
    {
        // Every 3 seconds, each clone but the last moves to the next clone's position, and the
        // last is released with physics, a collider and order 5. With clones A, B and C, A takes
        // B's spot, B takes C's, and C drops and leaves the list. The next pass releases B from
        // where C was.
        WaitForSeconds wait = new WaitForSeconds(3);
        isSolo = true;
        while (ballSolos.Count > 0)
        {
            for (int i = 0; i < ballSolos.Count; i++)
            {
                if (i < ballSolos.Count - 1)
                {
                    ballSolos[i].transform.localPosition = ballSolos[i + 1].transform.localPosition;
                }
                else
                {
                    ballSolos[i].GetComponent<Collider2D>().enabled = true;
                    ballSolos[i].GetComponent<Rigidbody2D>().isKinematic = false;
                    ballSolos[i].GetComponent<SpriteRenderer>().sortingOrder = 5;
                    ballSolos.Remove(ballSolos[i]);
                }
            }
            yield return wait;
        }
    }
    public void EndSolo()
    {
        if (currentBallOJ)
        {
            // The original ball gets physics, collision and the Ball tag back, and isSolo clears
            // so passes can toggle the mode again.
            currentBallOJ.GetComponent<Rigidbody2D>().isKinematic = false;
            currentBallOJ.GetComponent<Collider2D>().enabled = true;
            currentBallOJ.gameObject.tag = "Ball";
            totalBallActive = 0;
            isSolo = false;
            StartCoroutine(delayRestoreMode());
            StartCoroutine(fadeout());
        }
    }
    IEnumerator delayRestoreMode()
    {
        yield return new WaitForSeconds(2);
        restoreBg();
    }
    IEnumerator fadeIn()
    {
        // Alpha drops by 5 every 0.1 s from 255 and stops at 50 after 41 steps, about 4.1 s. It
        // ends early if currentBallOJ is gone.
        int alpha = 255;
        while (alpha > 50 && currentBallOJ)
        {
            alpha -= 5;
            var temp = (Color32)currentBallOJ.GetComponent<SpriteRenderer>().color;
            temp.a = (byte)alpha;
            currentBallOJ.GetComponent<SpriteRenderer>().color = temp;
            yield return wait;
        }
    }
    IEnumerator fadeout()
    {
        // The 14 steps of 0.1 s take about 1.4 s, using the shared wait.
        int alpha = 50;
        // Rises from 50 by 15 per step; the 14th step would reach 260, so it stops at 255 and the
        // ball ends fully opaque.
        while (alpha < 255 && currentBallOJ)
        {
            alpha = alpha + 15 > 255 ? 255 : alpha + 15;
            var temp = (Color32)currentBallOJ.GetComponent<SpriteRenderer>().color;
            temp.a = (byte)alpha;
            currentBallOJ.GetComponent<SpriteRenderer>().color = temp;
            yield return wait;
        }
    }
}
