/*
 * Runs a roulette mini-game for the ball. The trigger is enabled only while CheckZoom reports the
 * ball in its armed zone. A falling ball entering places a random bet on red, green or black, and
 * a rising ball is caught at the centre and starts a spin. Update then launches the timed
 * coroutines: startDecreaseSpeed ends the blinking arrow choice and begins slowing, and delay
 * stops the spin. The self-restarting loop steps the wheel through its slots and, on its last
 * step, pays the bet, releases the ball and reopens spinning in ManagerScript.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CircleLucky : MonoBehaviour
{
    /// <summary>
    /// Speed rotation
    /// </summary>
    public float speedRotation = 1;

    /// <summary>
    /// Time wait until stop rotation
    /// </summary>
    public float timeRotation = 10;

    /// <summary>
    /// Time wait until descrease speed
    /// </summary>
    public float timeDecreaseSpeed = 5;

    public GameObject red;

    public GameObject green;

    public GameObject black;

    private bool canRotation;

    public bool startRotation;

    private float currentSpeedRotation;

    /// <summary>
    /// rotations and colors are indexed together by count, one entry per wheel slot. loop wraps
    /// count at rotations.Length, so colors must have at least that many entries.
    /// </summary>
    public float[] rotations = new float[15];

    public Color[] colors = new Color[15];

    private bool rotating;

    private bool canCollision = true;

    private int count;

    public Transform tr;

    private bool canDecreaseSpeed;

    public SpriteRenderer up;

    public SpriteRenderer center;

    public SpriteRenderer down;

    public float speedChoose = 0.3f;

    private bool choosing;

    private GameObject ball;

    private Collider2D coll;

    private CheckZoom cz;

    private ManagerScript msc;

    public AudioClip sound;

    public AudioClip win;

    private Diepoint dp;

    public bool descreaseTimeWait;

    // Use this for initialization
    void Start()
    {
        // A missing key or a stored value of 1 selects the short timings below. Any other stored
        // value keeps the Inspector times.
        if (PlayerPrefs.HasKey("descreaseTimeMiniGameOn"))
        {
            if (PlayerPrefs.GetFloat("descreaseTimeMiniGameOn") == 1)
            {
                descreaseTimeWait = true;
            }
            else
            {
                descreaseTimeWait = false;
            }
        }
        else
        {
            descreaseTimeWait = true;
        }

        if (descreaseTimeWait)
        {
            // With these timings canRotation turns off about 0.5 + 1 = 1.5 s after a spin starts,
            // against 15 s with the field defaults of 5 and 10.
            timeRotation = 1;
            timeDecreaseSpeed = 0.5f;
        }

        dp = FindObjectOfType<Diepoint>();

        cz = FindObjectOfType<CheckZoom>();

        coll = GetComponent<Collider2D>();

        coll.enabled = false;
        msc = FindObjectOfType<ManagerScript>();
        currentSpeedRotation = speedRotation;

        if (up && down && center)
        {
            up.enabled = true;
            center.enabled = true;
            down.enabled = false;
        }
    }

    private void FixedUpdate()
    {
        // On while the ball is in the armed zone, off otherwise.
        if (cz != null && cz.isEnter && cz.haveEnter) coll.enabled = true;
        else if (coll.enabled) coll.enabled = false;
    }

    void Update()
    {
        if (startRotation)
        {
            // Cleared at once so one request starts exactly one pair of coroutines.
            startRotation = false;
            canRotation = true;
            choosing = true;
            StartCoroutine(startDecreaseSpeed());
            StartCoroutine(loop());
        }

        ChooseDirect();
    }

    private void ChooseDirect()
    {
        if (choosing)
        {
            if (up && down && center)
            {
                // The phase of Time.time within a 2 * speedChoose period picks the arrow. With
                // speedChoose 0.3 and Time.time 1.0, 1.0 % 0.6 = 0.4 > 0.3, so up is hidden and
                // center and down are shown. The enabled checks make each swap happen once per
                // half period.
                if (Time.time % (2 * speedChoose) > speedChoose && up.enabled)
                {
                    up.enabled = false;
                    center.enabled = true;
                    down.enabled = true;    
                }
                else if (Time.time % (2 * speedChoose) < speedChoose && !up.enabled)
                {
                    up.enabled = true;
                    center.enabled = false;
                    down.enabled = false;    
                }
            }
        }
    }

    IEnumerator delay()
    {
        // Runs after startDecreaseSpeed has waited, so the total is timeDecreaseSpeed +
        // timeRotation. Resetting currentSpeedRotation makes the next spin start at base speed.
        yield return new WaitForSeconds(timeRotation);
        canRotation = false;
        canDecreaseSpeed = false;
        currentSpeedRotation = speedRotation;
    }

    IEnumerator startDecreaseSpeed()
    {
        yield return new WaitForSeconds(timeDecreaseSpeed);
        canDecreaseSpeed = true;
        // Choosing stops here, leaving up or down as last shown. That choice later decides whether
        // the released ball is pushed upward.
        choosing = false;
        center.enabled = true;
        StartCoroutine(delay());
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Ball") && canCollision)
        {
            // Blocks a second entry until DelayCanCollision opens the wheel again.
            canCollision = false;
            // A falling or still ball only places a bet and reopens the trigger after 3 s. A
            // rising ball is caught and spun, and the trigger stays closed until loop's final step
            // starts DelayCanCollision.
            if (col.GetComponent<Rigidbody2D>().velocity.y <= 0)
            {
                StartCoroutine(DelayCanCollision());
                // Random.Range with int bounds excludes the upper one, so d is 0, 1 or 2 (red,
                // green or black). Exactly one of the three objects stays active, and that one is
                // the bet checked at payout.
                int d = Random.Range(0, 3);

                if (d == 0)
                {
                    red.SetActive(true);
                    green.SetActive(false);
                    black.SetActive(false);
                    //Internationalization
                    try
                    {
                        // A lookup that throws, such as one for a missing key, logs and falls back
                        // to the English text.
                        msc.info.text = LanguageDictionary.stringList["You have choosen Red"];
                    }
                    catch
                    {
                        Debug.Log("Error key: You have choosen Red");
                        msc.info.text = "You have choosen Red";
                    }
                }
                else if (d == 1)
                {
                    red.SetActive(false);
                    green.SetActive(true);
                    black.SetActive(false);
                    try
                    {
                        //Internationalization
                        msc.info.text = LanguageDictionary.stringList["You have choosen Green"];
                    }
                    catch
                    {
                        Debug.Log("Error key: You have choosen Green");
                        msc.info.text = "You have choosen Green";
                    }
                }
                else if (d == 2)
                {
                    red.SetActive(false);
                    green.SetActive(false);
                    black.SetActive(true);
                    try
                    {
                        //Internationalization
                        msc.info.text = LanguageDictionary.stringList["You have choosen Black"];
                    }
                    catch
                    {
                        Debug.Log("Error key: You have choosen Black");
                        msc.info.text = "You have choosen Black";
                    }
                }
            }
            else
            {
                // A kinematic body with zeroed motion holds the ball at the centre during the
                // spin. autoResetball stays off until loop releases the ball.
                col.GetComponent<Rigidbody2D>().isKinematic = true;
                col.GetComponent<Rigidbody2D>().angularVelocity = 0;
                col.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                dp.autoResetball = false;
                col.transform.position = center.transform.position;
                startRotation = true;
                ball = col.gameObject;

                if (sound)
                {
                    if (msc)
                    {
                        if (msc.soundPlayMiniGame)
                        {
                            msc.dp.sm.PlaySound(sound, msc.dp.sm.volumeSound);
                        }
                    }  
                }   
            }
        }
    }

    IEnumerator loop()
    {
        // Each step waits currentSpeedRotation seconds. Once slowing starts, each step adds 0.01
        // s, so a base of 1 s becomes 1.01, then 1.02, and so on.
        yield return new WaitForSeconds(currentSpeedRotation);

        if (canDecreaseSpeed)
        {
            currentSpeedRotation += 0.01f;
        }

        tr.GetComponent<SpriteRenderer>().color = colors[count];
        tr.eulerAngles = new Vector3(0, 0, rotations[count]);

        // The step that finds canRotation false is the last one. The slot it just showed, at index
        // count, decides the payout.
        if (canRotation)
        {
            StartCoroutine(loop());
        }
        else
        {
            bool paid = true;
            // Slot 13 pays green, odd slots 1 to 11 and slot 14 pay red, and even slots 0 to 12
            // pay black, each only if the matching bet object is active. Example: stopping at
            // count 7 with red active adds 10000 at red's position.
            if (count == 13 && green.activeSelf)
            {
                msc.sc.AddScore(100000, green.transform.position);
                if (msc.info)
                {
                    try
                    {
                        //Internationalization
                        msc.info.text = LanguageDictionary.stringList["You won 100000$ green"];
                    }
                    catch
                    {
                        Debug.Log("Error key: You won 100000$ green");
                        msc.info.text = "You won 100000$ green";
                    }
                }
            }
            else if ((count == 1 || count == 3 || count == 5 || count == 7 || count == 9 || count == 11 || count == 14) && red.activeSelf)
            {
                msc.sc.AddScore(10000, red.transform.position);
                if (msc.info)
                {
                    try
                    {
                        //Internationalization
                        msc.info.text = LanguageDictionary.stringList["You won 10000$ red"];
                    }
                    catch
                    {
                        Debug.Log("Error key: You won 10000$ red");
                        msc.info.text = "You won 10000$ red";
                    }
                }
            }
            else if ((count == 0 || count == 2 || count == 4 || count == 6 || count == 8 || count == 10 || count == 12) && black.activeSelf)
            {
                msc.sc.AddScore(5000, black.transform.position);
                if (msc.info)
                {
                    try
                    {
                        //Internationalization
                        msc.info.text = LanguageDictionary.stringList["You won 5000$ black"];
                    }
                    catch
                    {
                        Debug.Log("Error key: You won 5000$ black");
                        msc.info.text = "You won 5000$ black";
                    }
                }
            }
            else
            {
                paid = false;
                if (msc.info)
                {
                    try
                    {
                        //Internationalization
                        msc.info.text = LanguageDictionary.stringList["You need more lucky"];
                    }
                    catch
                    {
                        Debug.Log("Error key: You need more lucky");
                        msc.info.text = "You need more lucky";
                    }
                }
            }

            if (ball)
            {
                ball.GetComponent<Rigidbody2D>().isKinematic = false;
                dp.autoResetball = true;
                StartCoroutine(DelayCanCollision());
                // The ball gets an upward push of 100 only when the up arrow was showing as
                // choosing ended.
                if (up.enabled) ball.GetComponent<Rigidbody2D>().AddForce(Vector2.up * 100);
            }

            if (win && paid)
            {
                if (msc)
                {
                    if (msc.soundPlayMiniGame)
                    {
                        msc.dp.sm.PlaySound(win, msc.dp.sm.volumeSound);
                    }
                }
            }

            if (msc)
            {
                if (!msc.canSpinNow && !msc.areWeSpinning) msc.canSpinNow = true;  
            }
        }
        // count advances after every step, the last one included, and carries over. The next spin
        // therefore starts one slot past where this one stopped.
        count++;
        if (count == rotations.Length)
        {
            count = 0;
        }
    }

    IEnumerator DelayCanCollision()
    {
        // Reopens the trigger for the next ball after 3 s.
        yield return new WaitForSeconds(3);
        canCollision = true;
    }
}
