/*
 * Drives a bumper that reacts once per contact with a Ball or ballShoot: it kicks the ball, plays
 * sound or vibration, adds score or triggers a lucky string, and shows its sprite or Image until
 * the ball leaves. haveCollider guards each contact and is cleared on exit, when the visual is
 * hidden at once or after delayAnimation seconds. Collision callbacks serve a solid bumper and
 * trigger callbacks a trigger one. Both feed a miss counter on CircleLv6 and fill bars on
 * LV3DirectSelections, and only collisions update LightTargetsJackpot.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
public class Bumper2d : MonoBehaviour
{
    /********************* Variable Score*******************/
    [Tooltip("Bumper Force Apply To The Colliding GameObject")]
    public float bumperForce = 4;
    /// <summary>
    /// Selects AddScore_Ex with score_ex instead of AddScore with score.
    /// </summary>
    public bool canScore_Ex = false;
    public int score = 100;
    public long score_ex=2;
    /// <summary>
    /// Seconds the visual stays after the ball leaves, used when delay is set.
    /// </summary>
    public float delayAnimation = 0.5f;
    public Score scoreObject;

    /********************* Variable Animation*******************/
    /***********Can animation by sprite***************/
    public bool canAnimationBySprite = false;
    private SpriteRenderer sp;
    private Image img;

    /********************************Variable Sound**********************************/
    public AudioClip sound;
    private SoundManager sm;

    /***************************Variable Force*************************/
    private bool haveCollider;
    /// <summary>
    /// 0 pushes along each contact's reversed normal, 1 straight up, and 2 horizontally by the sign
    /// and size of localScale.x; any other value pushes nothing.
    /// </summary>
    [Tooltip("0-contract, 1- Y, 2 - X")]
    public int directForce;
    public bool canVibrate = false;
    /// <summary>
    /// When set, a collision exit keeps rateForceY of the ball's vertical speed: 0.01 turns a
    /// velocity of (3, 10) into (3, 0.1).
    /// </summary>
    public bool decreaseForceY = false;
    public float rateForceY = 0.01f;
    /// <summary>
    /// Written into the shared physics material in Start.
    /// </summary>
    public float bounceRate;
    Collider2D colliderBumper;

    /// <summary>
    /// Hides the visual after delayAnimation seconds instead of at once on exit.
    /// </summary>
    public bool delay = true;

    /// <summary>
    /// Cap for this bumper's entry in crlv6.storeMissNumber; reaching it calls OnOutCircle.
    /// </summary>
    public int numberHit = 10;

    /*************************Variable Lv6******************************/
    public CircleLv6 crlv6;
    public int idMissLv6 = 0;
    /// <summary>
    /// The hide scheduled by the last trigger exit, stopped when a ball re-enters so the visual
    /// stays on.
    /// </summary>
    Coroutine coroutine;
    public bool canAnimationByAnimator = false;
    public Animator anim;
    /// <summary>
    /// State name passed to Animator.Play on a trigger hit.
    /// </summary>
    public string animationClip;

    /*******************Variable Lv5 String************************** */
    public bool stringLuckyMode = false;
    /// <summary>
    /// Looked up in Start only in string lucky mode; its random() replaces scoring.
    /// </summary>
    LuckyString ls;

    /*************************Variable Direct *********************/
    public bool canChangeDirect;

    /**********************Variable Direct Lv3************************* */
    public LV3DirectSelections lvdirect;

    /*******************variable ltf********************/
    public LightTargetsJackpot ltj;

    /************************Variable Lv 10 Lucky*******************/
    public int ltfID=1;
    /// <summary>
    /// When set, collision hits score its time's Second times 100 instead of score.
    /// </summary>
    public ClockAnimator clockAnimator;
    void Start()
    {
        if (stringLuckyMode)
        {
            ls = FindObjectOfType<LuckyString>();
        }
        colliderBumper = GetComponent<Collider2D>();
        // sharedMaterial is the shared asset, so the bounciness reaches every collider using it;
        // toggling the collider off and on makes the new value apply.
        if (colliderBumper.sharedMaterial != null)
        {
            colliderBumper.sharedMaterial.bounciness = bounceRate;
            colliderBumper.enabled = false;
            colliderBumper.enabled = true;
        }
        sp = GetComponent<SpriteRenderer>();
        sm = GameMaster.Instance.sm;
        img = GetComponent<Image>();
        if (sp != null && canAnimationBySprite)
        {
            sp.enabled = false;
        }
        if (img != null && canAnimationBySprite)
        {
            img.enabled = false;
        }
        if (scoreObject == null)
        {
            scoreObject = GameMaster.Instance.sc;
        }
        // The force is doubled once, so the default 4 acts as 8.
        bumperForce = bumperForce * 2;
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "Ball" || col.gameObject.tag == "ballShoot")
        {
            if (!haveCollider)
            {
                // Counts one hit per contact toward numberHit and stops counting once the cap is
                // reached.
                if (crlv6 != null && crlv6.storeMissNumber[idMissLv6] < numberHit)
                {
                    crlv6.storeMissNumber[idMissLv6]++;
                    UpdateCrlv6();
                }
                // Until OnCollisionExit2D clears this flag, further contacts, such as a second
                // ball, are ignored.
                haveCollider = true;
                if (canVibrate && sm.vibrate == 1)
                {
                    Vibration.Vibrate(100);
                }
                if (sound)
                {
                    sm.PlaySoundUnlimit(sound, sm.volumeSound);
                }
                // For example, directForce 2 with localScale.x of -1 and a force of 8 pushes the
                // ball by (-8, 0).
                if (directForce == 0)
                {
                    foreach (ContactPoint2D hit in col.contacts)
                    {
                        hit.collider.GetComponent<Rigidbody2D>().AddForce((-1f * hit.normal) * bumperForce);
                    }
                }
                else if (directForce == 1)
                {
                    col.gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.up * bumperForce);
                }
                else if (directForce == 2)
                {
                    col.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(transform.localScale.x, 0) * bumperForce);
                }
                /************************check direct Lv3******************/
                if (lvdirect && lvdirect.catchEm && lvdirect.tv.lv3Maps.imgOn.fillAmount < 1 && lvdirect.pokeCatchIndex > -1)
                {
                    // Each hit adds 0.01, so an empty bar fills in about 100 hits. Catch filling
                    // needs a pokeCatchIndex of 0 or more; otherwise evolution filling is tried.
                    lvdirect.tv.lv3Maps.imgOn.fillAmount += 0.01f;
                }
                else if (lvdirect && lvdirect.evolution && lvdirect.tv.lv3Maps.imgOnEvo.fillAmount < 1)
                {
                    lvdirect.tv.lv3Maps.imgOnEvo.fillAmount += 0.01f;
                }
                /********************Check Lft**************************/
                if (ltj && ltfID == 1)
                {
                    // Only ltfID 1 or 10 updates the jackpot sprite.
                    ltj.UpdateSprite(1);
                }
                else if (ltj && ltfID == 10)
                {
                    ltj.UpdateSprite(10);
                }
                // In lucky string mode no score is added; ls.random() runs instead.
                if (!stringLuckyMode)
                {
                    if (!clockAnimator)
                    {
                        if (!canScore_Ex)
                        {
                            scoreObject.AddScore(score, col.transform.position);
                        }
                        else
                        {
                            scoreObject.AddScore_Ex(score_ex, col.transform.position);
                        }
                    }//lv10
                    else
                    {
                        if (!canScore_Ex)
                        {
                            // For example, a Second value of 42 scores 4200.
                            scoreObject.AddScore(clockAnimator.time.Second * 100, col.transform.position);
                        }
                        else
                        {
                            scoreObject.AddScore_Ex(clockAnimator.time.Second * 100, col.transform.position);
                        }
                    }
                }
                else
                {
                    ls.random();
                }
                if (canAnimationBySprite)
                {
                    if (sp != null)
                    {
                        sp.enabled = true;
                    }
                    if (img != null)
                    {
                        img.enabled = true;
                    }
                }
            }
        }
    }

    void OnCollisionExit2D(Collision2D col)
    {
        if (col.gameObject.tag == "Ball" || col.gameObject.tag == "ballShoot")
        {
            if (decreaseForceY)
            {
                // Only the vertical speed is scaled; the horizontal speed is kept.
                col.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(col.gameObject.GetComponent<Rigidbody2D>().velocity.x, rateForceY * col.gameObject.GetComponent<Rigidbody2D>().velocity.y);
            }
            if (delay)
            {
                StartCoroutine(Delay(delayAnimation));
            }
            else
            {
                DeActivityEvent();
            }
            // Cleared after the hide is scheduled, so the next contact scores again.
            haveCollider = false;
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Ball") || col.CompareTag("ballShoot"))
        {
            if (!haveCollider)
            {
                if (crlv6 != null && crlv6.storeMissNumber[idMissLv6] < numberHit)
                {
                    crlv6.storeMissNumber[idMissLv6]++;
                    UpdateCrlv6();
                }
                /***********Can change direct-Enemy bump for pang ball***********/
                if (canChangeDirect)
                {
                    // The bumper faces the ball's side: a ball to the left makes localScale.x
                    // negative, so directForce 2 would push left.
                    if (col.transform.position.x < transform.position.x)
                    {
                        transform.localScale = new Vector3(-Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
                    }
                    else
                    {
                        transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
                    }
                }
                // Cancels a pending hide from a trigger exit, so a quick re-entry keeps the visual
                // shown.
                if (delay & (coroutine != null))
                {
                    StopCoroutine(coroutine);
                }
                if (canVibrate && sm.vibrate == 1)
                {
                    Vibration.Vibrate(100);
                }
                haveCollider = true;
                /*********************Check direct Lv3*************/
                if (lvdirect && lvdirect.catchEm && lvdirect.tv.lv3Maps.imgOn.fillAmount < 1 && lvdirect.pokeCatchIndex > -1)
                {
                    lvdirect.tv.lv3Maps.imgOn.fillAmount += 0.01f;
                }
                else if (lvdirect && lvdirect.evolution && lvdirect.tv.lv3Maps.imgOnEvo.fillAmount < 1)
                {
                    lvdirect.tv.lv3Maps.imgOnEvo.fillAmount += 0.01f;
                }
                if (!stringLuckyMode && scoreObject)
                {
                    if (!canScore_Ex)
                    {
                        scoreObject.AddScore(score, col.transform.position);
                    }
                    else
                    {
                        scoreObject.AddScore_Ex(score_ex, col.transform.position);
                    }
                }
                else if (ls)
                {
                    ls.random();
                }
                if (canAnimationBySprite)
                {
                    if (sp != null)
                    {
                        // Shown, as on the collision and stay paths.
                        sp.enabled = true;
                    }
                    if (img != null)
                    {
                        img.enabled = true;
                    }
                }
                if (canAnimationByAnimator && anim)
                {
                    // Plays the named state on a trigger hit only; the collision and stay paths do
                    // not.
                    anim.Play(animationClip);
                }
                if (sound && sm)
                {
                    sm.PlaySoundUnlimit(sound, sm.volumeSound);
                }
            }
        }
    }

    /// <summary>
    /// Catches a ball already inside while haveCollider is clear, such as a second ball still in
    /// the trigger when the first leaves. It repeats scoring, sound and the visual, but skips
    /// direction, fill bars and the animator.
    /// </summary>
    void OnTriggerStay2D(Collider2D col)
    {
        if (col.CompareTag("Ball") || col.CompareTag("ballShoot"))
        {
            if (!haveCollider)
            {
                if (crlv6 != null && crlv6.storeMissNumber[idMissLv6] < numberHit)
                {
                    crlv6.storeMissNumber[idMissLv6]++;
                    UpdateCrlv6();
                }
                if (delay & (coroutine != null))
                {
                    StopCoroutine(coroutine);
                }
                if (canVibrate && sm.vibrate == 1)
                {
                    Vibration.Vibrate(100);
                }
                haveCollider = true;
                if (!stringLuckyMode)
                {
                    if (!canScore_Ex)
                    {
                        scoreObject.AddScore(score, col.transform.position);
                    }
                    else
                    {
                        scoreObject.AddScore_Ex(score_ex, col.transform.position);
                    }
                }
                else
                {
                    ls.random();
                }
                if (canAnimationBySprite)
                {
                    if (sp != null)
                    {
                        sp.enabled = true;
                    }
                    if (img != null)
                    {
                        img.enabled = true;
                    }
                }
                if (sound)
                {
                    sm.PlaySoundUnlimit(sound, sm.volumeSound);
                }
            }
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        // Keeps the coroutine handle so a later trigger entry can stop it.
        if (col.gameObject.tag == "Ball" || col.CompareTag("ballShoot"))
        {
            if (delay)
            {
                coroutine = StartCoroutine(Delay(delayAnimation));
            }
            else
            {
                DeActivityEvent();
            }
            haveCollider = false;
        }
    }

    IEnumerator Delay(float delay)
    {
        yield return new WaitForSeconds(delay);
        DeActivityEvent();
    }

    /// <summary>
    /// Scores at the bumper's own position with no haveCollider check; the shown visual stays until
    /// a later DeActivityEvent.
    /// </summary>
    public void activityEvent()
    {
        if (!canScore_Ex)
        {
            scoreObject.AddScore(score, transform.position);
        }
        else
        {
            scoreObject.AddScore_Ex(score_ex, transform.position);
        }
        if (canAnimationBySprite)
        {
            if (sp != null)
            {
                sp.enabled = true;
            }
            if (img != null)
            {
                img.enabled = true;
            }
        }
        if (sound)
        {
            sm.PlaySoundUnlimit(sound, sm.volumeSound);
        }
    }

    /// <summary>
    /// Hides the sprite and Image; does nothing unless canAnimationBySprite is set.
    /// </summary>
    public void DeActivityEvent()
    {
        if (canAnimationBySprite)
        {
            if (sp != null)
            {
                sp.enabled = false;
            }
            if (img != null)
            {
                img.enabled = false;
            }
        }
    }

    /// <summary>
    /// When the count equals numberHit, OnOutCircle runs and the count is set to 10. With numberHit
    /// 5 the count stays at 10 and stops counting; with numberHit 15 it counts on to 15 and fires
    /// again after five more hits.
    /// </summary>
    public void UpdateCrlv6()
    {
        if (crlv6 != null && crlv6.storeMissNumber[idMissLv6] == numberHit)
        {
            crlv6.OnOutCircle();
            crlv6.storeMissNumber[idMissLv6] = 10;
        }
    }
}
