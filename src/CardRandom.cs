/*
 * Runs a higher-or-lower card mini game driven by a ball. A ball that enters the trigger or
 * collides is frozen at posShoot and sets startRun. Update then starts a timed choosing phase in
 * which the hi and lo indicators alternate, and whichever is lit when it ends is the guess. A
 * spinning texture phase follows, after which Delay draws a new card, decides win or loss against
 * the current card, pays score through msc.sc and throws the ball left or right. The collider
 * stays off from the catch until one second after the throw.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class CardRandom : MonoBehaviour
{

    private Renderer rd;
    public string[] type;
    public Text cardType;
    public Text info;
    public bool startRun = false;
    public int sortingOrder = 3;
    public Material idleMaterial;
    public Material moveMaterial;
    public float spinSpeed = 2;
    private Vector2 currentOffSet;
    private bool spin = false;
    public float timeSpin = 5;
    public int step = 4;
    private int currentType;
    public SpriteRenderer hi, lo, onNarrowL, onNarrowR, onNarrowC;
    public Sprite on, off;
    private bool choosing = false;
    public bool win;
    public float timeChooseHiLo = 3.0f;
    public float speedChooseSpin = 0.3f;
    public int score = 5000;
    private GameObject currentBall;
    public Transform posShoot;
    private Collider2D coll;
    private ManagerScript msc;
    public AudioClip sound;
    public AudioClip winSound;
    private Diepoint dp;
    public bool descreaseTimeWait = false;
    void Start()
    {
        // The short timings apply when the key is missing or holds exactly 1. Any other stored
        // value keeps the Inspector values.
        if (PlayerPrefs.HasKey("descreaseTimeMiniGameOn"))
        {
            if (PlayerPrefs.GetFloat("descreaseTimeMiniGameOn") == 1)
                descreaseTimeWait = true;
            else
                descreaseTimeWait = false;
        }
        else
            descreaseTimeWait = true;
        if (descreaseTimeWait)
        {
            timeSpin = 0.5f;
            timeChooseHiLo = 0.5f;
        }
        dp = FindObjectOfType<Diepoint>();
        msc = FindObjectOfType<ManagerScript>();
        coll = GetComponent<Collider2D>();
        if (type.Length > 0)
        {
            currentType = UnityEngine.Random.Range(0, type.Length);
            cardType.text = "" + type[currentType];
        }
        rd = GetComponent<Renderer>();
        rd.sortingOrder = sortingOrder;
        // The material is shared, so this offset and every later one apply to all renderers using
        // it.
        rd.sharedMaterial.SetTextureOffset("_MainTex", Vector2.zero);
        if (hi && lo && on && off && onNarrowL && onNarrowR && onNarrowC)
        {
            hi.sprite = on;
            lo.sprite = off;
            onNarrowL.enabled = true;
            onNarrowR.enabled = false;
            onNarrowC.enabled = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // startRun is consumed here so one catch starts one round. win is cleared so the win sound
        // in Delay reflects only this round.
        if (startRun && cardType)
        {
            win = false;
            startRun = false;
            choosing = true;
            StartCoroutine(DelayStopChooHiLo());
        }
        spining();
        ChooseHiLo();
    }
    IEnumerator DelayStopChooHiLo()
    {
        yield return new WaitForSeconds(timeChooseHiLo);
        choosing = false;
        // The centre marker is shown again because the lo side of ChooseHiLo hides it.
        onNarrowC.enabled = true;
        spin = true;
        // The card text is blank during the spin and is rewritten once Delay draws a card.
        cardType.text = "";
        StartCoroutine(Delay(timeSpin));
    }
    private void ChooseHiLo()
    {
        if (choosing && hi && lo && on && off && onNarrowL && onNarrowR)
        {
            // With speedChooseSpin 0.3 the cycle is 0.6 s. At Time.time 10.55 the remainder 0.35
            // lights hi, and at 10.4 the remainder 0.2 lights lo. The sprite test makes each
            // branch run only when the lit side changes.
            if (Time.time % (speedChooseSpin * 2) > speedChooseSpin && hi.sprite != on)
            {
                hi.sprite = on;
                lo.sprite = off;
                // onNarrowL follows hi being lit and later picks the throw direction: hi throws
                // left and lo throws right.
                onNarrowL.enabled = true;
                onNarrowR.enabled = false;
                onNarrowC.enabled = true;
            }
            else if (Time.time % (speedChooseSpin * 2) < speedChooseSpin && hi.sprite == on)
            {
                hi.sprite = off;
                lo.sprite = on;
                onNarrowL.enabled = false;
                onNarrowR.enabled = true;
                onNarrowC.enabled = false;
            }
        }
    }
    private void spining()
    {

        if (spin)
        {
            // The offset grows along x and wraps back to 0 once it reaches 1.
            if (currentOffSet.x < 1)
                currentOffSet += new Vector2(spinSpeed * Time.deltaTime, 0);
            else
                currentOffSet = Vector2.zero;
            // With spinSpeed 2 the offset runs from 0 to 1 in about half a second before wrapping.
            rd.sharedMaterial.SetTextureOffset("_MainTex", currentOffSet);
        }
    }
    IEnumerator Delay(float time)
    {
        yield return new WaitForSeconds(time);
        spin = false;
        if (type.Length > 0)
        {
            int cardD = UnityEngine.Random.Range(0, type.Length);
            // Ties win either way. With current card 3, a draw of 3 pays for both guesses, while a
            // draw of 5 loses a lo guess and wins a hi guess.
            if (cardD <= currentType && lo.sprite == on)
            {
                win = true;
                if (info)
                {
                    // If the translated text lookup throws, the error is logged and the key itself
                    // is shown.
                    try
                    {
                        info.text = LanguageDictionary.stringList["Lower! You have Won"] + " " + score + " $";
                    }
                    catch
                    {
                        Debug.Log("Error key: Lower! You have Won");
                        info.text = "Lower! You have Won" + " " + score + " $";
                    }
                }
                msc.sc.AddScore(score, transform.position);
            }
            else if (cardD > currentType && lo.sprite == on)
            {
                if (info)
                {
                    try
                    {
                        info.text = LanguageDictionary.stringList["Higher! You have lost"];
                    }
                    catch
                    {
                        Debug.Log("Error key: Higher! You have lost");
                        info.text = "Higher! You have lost";
                    }
                }
            }
            else if (cardD >= currentType && hi.sprite == on)
            {
                win = true;
                if (info)
                {
                    try
                    {
                        info.text = LanguageDictionary.stringList["Higher! You have Won"] + " " + score + " $";
                    }
                    catch
                    {
                        Debug.Log("Error key: Higher! You have Won");
                        info.text = "Higher! You have Won" + " " + score + " $";
                    }
                }
                msc.sc.AddScore(score, transform.position);
            }
            else if (cardD < currentType && hi.sprite == on)
            {
                if (info)
                {
                    try
                    {
                        info.text = LanguageDictionary.stringList["Lower! You have Lost"];
                    }
                    catch
                    {
                        Debug.Log("Error key: Lower! You have Lost");
                        info.text = "Lower! You have Lost";
                    }
                }
            }
            // The drawn card becomes the reference for the next round.
            currentType = cardD;
            cardType.text = "" + type[cardD];
        }
        // The card rests on a whole frame: with step 4 the offset is 0, 0.25, 0.5 or 0.75.
        int pos = UnityEngine.Random.Range(0, step);
        rd.sharedMaterial.SetTextureOffset("_MainTex", new Vector2(pos / (float)step, 0));
        if (currentBall != null)
        {
            // The held ball gets physics back and speed 10 toward the lit side. dp.autoResetball,
            // switched off at the catch, is switched back on.
            currentBall.GetComponent<Rigidbody2D>().isKinematic = false;
            dp.autoResetball = true;
            currentBall.GetComponent<Rigidbody2D>().velocity = (onNarrowL.enabled ? Vector2.left : Vector2.right) * 10;
            if (msc)
                if (!msc.canSpinNow && !msc.areWeSpinning)
                    msc.canSpinNow = true;
            StartCoroutine(EnableColliderDelay());
        }
        if (winSound && win)
            if (msc)
                if (msc.soundPlayMiniGame)
                    msc.dp.sm.PlaySound(winSound, msc.dp.sm.volumeSound);
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Ball"))
        {
            // The ball is frozen and moved to posShoot so it waits in place during the round. It
            // is kept in currentBall for release in Delay.
            col.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
            col.gameObject.GetComponent<Rigidbody2D>().angularVelocity = 0;
            col.gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            dp.autoResetball = false;
            if (posShoot)
            {
                col.transform.position = posShoot.transform.position;
            }
            startRun = true;
            currentBall = col.gameObject;
            coll.enabled = false;
            if (sound)
                if (msc)
                    if (msc.soundPlayMiniGame)
                        msc.dp.sm.PlaySound(sound, msc.dp.sm.volumeSound);
        }
    }
    /// <summary>
    /// A solid collision is handled exactly like the trigger, so the card catches a ball with
    /// either collider setup.
    /// </summary>
    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "Ball")
        {
            col.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
            col.gameObject.GetComponent<Rigidbody2D>().angularVelocity = 0;
            col.gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            dp.autoResetball = false;
            if (posShoot)
            {
                col.transform.position = posShoot.transform.position;
            }
            startRun = true;
            currentBall = col.gameObject;
            coll.enabled = false;
            if (sound)
                if (msc)
                    if (msc.soundPlayMiniGame)
                        msc.dp.sm.PlaySound(sound, msc.dp.sm.volumeSound);
        }
    }
    IEnumerator EnableColliderDelay()
    {
        // Gives the thrown ball one second to leave before the card can catch again.
        yield return new WaitForSeconds(1);
        coll.enabled = true;
    }
}
