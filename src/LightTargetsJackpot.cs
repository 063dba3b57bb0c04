/*
 * Tracks a four-target jackpot: a sprite renderer on the first child shows which target the ball
 * should hit next, and UpdateSprite, called with a target id, either advances that hint or counts
 * a matched target. Matching all four shows the jackpot sprite, locks further changes, opens the
 * port, grants the x4 multiplier with a one-time extra ball, and adds the score. restoreStatus
 * undoes all of this, and canUpdateChange blocks UpdateSprite until it runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class LightTargetsJackpot : MonoBehaviour
{
    public Sprite[] sprites;
    private int spriteNumber;
    public int currentItem = 1;

    public SpriteRenderer sp;

    public GameObject[] itemObject = new GameObject[4];

    public int score = 5000;
    public int currentActiveItems;

    public bool canUpdateChange;

    public GameObject port;
    public Text x2;
    public Text x4;
    public Text x6;
    public HeartLive hl;

    public bool unicornOn;

    Score sc;
    SoundManager sm;

    public AudioClip jackpotOpen;

    Diepoint dp;
    public bool haveExtraBallX2LV10;
    public bool haveExtraBallX4LV10;
    // Use this for initialization
    void Start()
    {
        // The unicorn port defaults to on; a missing key is written as 1 so later reads agree with
        // that default.
        if (PlayerPrefs.HasKey("unicornOn"))
        {
            if (PlayerPrefs.GetFloat("unicornOn") == 1)
                unicornOn = true;
            else
                unicornOn = false;
        }
        else
        {
            unicornOn = true;
            PlayerPrefs.SetFloat("unicornOn", 1);
        }
        // Cached once, so sprites added to the array after Start are never picked by the random
        // draws below.
        spriteNumber = sprites.Length;
        sp = transform.GetChild(0).GetComponent<SpriteRenderer>();
        sc = FindObjectOfType<Score>();
        sm = FindObjectOfType<SoundManager>();
        dp = FindObjectOfType<Diepoint>();

        if (sp)
            sp.enabled = false;
        hl = FindObjectOfType<HeartLive>();
    }

    public void UpdateSprite(int id)
    {
        if (canUpdateChange)
            return;
        if (id == 5)
        {
            // The integer Random.Range excludes its upper bound, so with 6 sprites the hint index
            // is 0 to 4 and sprites[5], the jackpot image, is never drawn as a hint.
            currentItem = Random.Range(0, spriteNumber - 1);
            if (sp)
            {
                sp.enabled = true;
                sp.sprite = sprites[currentItem];
            }
        }
        else if (id == 0 && id == currentItem)
        {
            currentItem = Random.Range(0, spriteNumber - 1);
            if (sp)
                sp.sprite = sprites[currentItem];
            if (hl)
                hl.ShowHeart();
            if (x2 && sc && !sc.x2)
            {
                Color c = x2.color;
                c.a = 1;
                x2.color = c;
                sc.x2 = true;

                if (dp && !haveExtraBallX2LV10)
                {
                    dp.isBallBonusCount++;
                    haveExtraBallX2LV10 = true;
                }
            }
        }
        else if (id != 10)
        {
            // Targets only react once a hint is visible; a matching id advances the hint, and a
            // mismatch just rerolls it.
            if (sp.enabled)
            {
                if (id == currentItem)
                {
                    currentItem = Random.Range(0, spriteNumber - 1);
                    if (sp)
                        sp.sprite = sprites[currentItem];

                    // Ids 1 to 4 map to itemObject slots 0 to 3; an already animating target does
                    // not count twice, which keeps currentActiveItems at most 4.
                    if (itemObject[id - 1] != null)
                    {
                        if (!itemObject[id - 1].GetComponent<Animator>().enabled)
                        {
                            itemObject[id - 1].GetComponent<Animator>().enabled = true;
                            currentActiveItems++;
                           
                            if (currentActiveItems == 4)
                            {
                                sp.sprite = sprites[5];
                                // Locks UpdateSprite so the jackpot sprite stays until
                                // restoreStatus clears the flag.
                                canUpdateChange = true;
                                if (port && unicornOn)
                                {
                                    port.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
                                    port.transform.GetChild(0).GetComponent<Collider2D>().isTrigger = true;
                                    port.GetComponent<SpriteRenderer>().enabled = true;
                                }

                                // The sound checks x4 before the block below sets it, so it plays
                                // only the first time this jackpot grants x4.
                                if (sc && !sc.x4 && jackpotOpen)
                                {
                                    sm.PlaySoundUnlimit(jackpotOpen, sm.volumeSound);
                                }

                                if (x4 && sc && !sc.x4)
                                {
                                    Color c = x4.color;
                                    c.a = 1;
                                    x4.color = c;
                                    sc.x4 = true;

                                    if (dp && !haveExtraBallX4LV10)
                                    {
                                        dp.isBallBonusCount++;
                                        haveExtraBallX4LV10 = true;
                                    }
                                }

                                if (sc)
                                    sc.AddScore(score, transform.position);
                            }
                        }
                    }
                }
                else if (id != currentItem)
                {
                    currentItem = Random.Range(0, spriteNumber - 1);
                    if (sp)
                    {
                        sp.enabled = true;
                        sp.sprite = sprites[currentItem];
                    }
                }
            }
        }
    }

    /// <summary>
    /// Item i gets back sprites[i + 1], so the sprite array must hold at least itemObject.Length +
    /// 1 entries; the port child, its trigger and the port renderer are turned off again.
    /// </summary>
    public void restoreStatus()
    {
        for (int i = 0; i < itemObject.Length; i++)
        {
            itemObject[i].GetComponent<Animator>().enabled = false;
            itemObject[i].GetComponent<SpriteRenderer>().sprite = sprites[i + 1];
        }
        sp.enabled = false;
        canUpdateChange = false;
        currentActiveItems = 0;

        if (port)
        {
            port.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
            port.transform.GetChild(0).GetComponent<Collider2D>().isTrigger = false;
            port.GetComponent<SpriteRenderer>().enabled = false;
        }
    }

    /// <summary>
    /// IgnoreLayerCollision changes the global physics settings, so this stays in effect after the
    /// object is gone.
    /// </summary>
    void OnDestroy()
    {
        //Loại bỏ điều kiện va chạm giữa Ball và layer điểm:
        Physics2D.IgnoreLayerCollision(LayerMask.NameToLayer("ScoreLayer"), LayerMask.NameToLayer("Ball"), true);
    }
}
