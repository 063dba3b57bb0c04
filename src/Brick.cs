/*
 * Runs a breakable brick: a ball hit scores, may drop a pickup, plays a sound, and then either
 * swaps to a damaged sprite or fades out and destroys the brick. Hits come from
 * OnCollisionEnter2D, or, when isTrigger is set, from Update casting three lines across the sprite
 * each frame and passing the first collider found to TriggerHit. The flag haveHit gates both
 * paths, and revertHit clears it after a sprite swap. Non-stock bricks count down the shared brick
 * counter on data and raise canGenBrick at zero. Stock bricks break only when Ball or SpliteBall
 * collisions bring numberHitBreakStock to zero.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
public class Brick:MonoBehaviour
{
	/// <summary>
	/// Points added per scoring hit; a stock brick's breaking collision also adds ten times this
	/// value.
	/// </summary>
	public int score = 100;
	/// <summary>
	/// The brick's physical collider, kept off in trigger mode and after a break so the ball no
	/// longer bounces off it.
	/// </summary>
	private Collider2D coli;
	/// <summary>
	/// Sprite shown after the first hit and then cleared, so a non-stock brick with one set breaks
	/// on its second hit instead of its first.
	/// </summary>
	public Sprite imgReplace;
	public float bumperForce;
	public int percentGetItemsScore=20;
	public int percentGetItems=5;
	public int percentGetItemsPlus=2;
	/// <summary>
	/// When true, every hit path returns without scoring, sound, drop or break.
	/// </summary>
	public bool disableColliion = false;
	public AudioClip audioBrick;
	private SoundManager sm;
	/// <summary>
	/// A stock brick skips the shared brick counter and item drops, and breaks only after
	/// numberHitBreakStock collision hits.
	/// </summary>
	public bool isStock;
	private Score sc;
	/// <summary>
	/// Shared level state: brick counter, canGenBrick flag, power mode, diamond sprite and the drop
	/// switches copied in Start.
	/// </summary>
	private ReadDataLv4 data;
    /// <summary>
    /// Pickup prefabs by index: 0-9 drop from the first band, 10-14 from the second and 15-18 from
    /// the third.
    /// </summary>
    public GameObject[] items;
    /// <summary>
    /// Copied from data once in Start, so later changes on data do not reach this brick; scoreplus
    /// gates first-band drops and bootitems the other two.
    /// </summary>
    private bool scoreplus = true;
    private bool bootitems = true;
    /// <summary>
    /// Collision hits left before a stock brick breaks; each Ball or SpliteBall collision takes
    /// one, or two in power mode.
    /// </summary>
    public int numberHitBreakStock = 20;
    public bool isDiamond = false;
    /// <summary>
    /// Per-hit score of a diamond brick; Start adds score to it, so the defaults give 100 + 15000 =
    /// 15100.
    /// </summary>
    public  int scoreDiamond = 15000;
    /// <summary>
    /// Sprite that RevertSprite restores when diamond status ends; it becomes imgReplace once that
    /// has been used.
    /// </summary>
    private Sprite backupSprite;
    private SpriteRenderer sp;
    /// <summary>
    /// Half the sprite's world width and height, used to place the trigger-mode lines on the
    /// brick's edges.
    /// </summary>
    private Vector2 boundSize;
    /// <summary>
    /// Only colliders on these layers are found by the trigger-mode linecasts.
    /// </summary>
    public LayerMask ballLayer;
    Vector2 LefTop;
    Vector2 LefMid;
    Vector2 LefBottom;
    Vector2 RightTop;
    Vector2 RightMid;
    Vector2 RightBottom;
    RaycastHit2D checkTop;
    RaycastHit2D checkMid;
    RaycastHit2D checkBottom;
    Transform tran;
    /// <summary>
    /// In trigger mode the collider is kept off and hits are found by linecasts in Update instead
    /// of physics contacts.
    /// </summary>
    public bool isTrigger;
    /// <summary>
    /// Blocks further hits. It stays set after a break, revertHit clears it after a sprite swap,
    /// and a trigger-mode stock brick clears it once the ball leaves its lines.
    /// </summary>
    bool haveHit;
    void Start()
	{
        // Start runs once per brick, so the diamond bonus includes the base score exactly once.
        scoreDiamond = score + scoreDiamond;
        coli = GetComponent<Collider2D>();
        sp = GetComponent<SpriteRenderer>();
        sc = GameMaster.Instance.sc;	
		sm=GameMaster.Instance.sm;
		// data is read here and on every hit without a null check, so the scene needs a
		// ReadDataLv4.
		data = FindObjectOfType<ReadDataLv4>();
        scoreplus = data.scoreplus;
        bootitems = data.bootitems;
        // Without a SpriteRenderer, boundSize stays zero and all three linecasts shrink to the
        // brick's centre point.
        if (sp)
        {
            backupSprite = sp.sprite;
            // For example, a sprite 1.2 by 0.4 units gives half-extents 0.6 and 0.2.
            boundSize.x = sp.bounds.size.x / 2;
            boundSize.y = sp.bounds.size.y / 2;
        }
        tran = transform;
    }
    void Update()
    {
        if (isTrigger)
        {
            // A stock brick keeps casting, so it is hit again once the ball has left its lines.
            if (!haveHit || isStock)
            {
                TriggerHitLineCast();
            }          
            // Checked every frame, so physics never bounces the ball off a trigger-mode brick.
            if (coli.enabled)
            {
                coli.enabled = false;
            }
        }
        else {
            // Outside trigger mode a switched-off collider comes back unless the brick is hit, so
            // a broken brick stays without one.
            if (!coli.enabled && !haveHit)
            {
                coli.enabled = true;
            }
        }
    }

    void TriggerHitLineCast()
    {
        // The lines span the full sprite width at the lower edge, centre and upper edge in world
        // y; the one named top is the lower one, since it subtracts the half-height. A brick at
        // (2, 1) with half-extents (0.6, 0.2) gets lines from x 1.4 to 2.6 at y 0.8, 1 and 1.2.
        LefTop = new Vector2(tran.position.x - boundSize.x, tran.position.y - boundSize.y);
        LefMid = new Vector2(tran.position.x - boundSize.x, tran.position.y);
        LefBottom = new Vector2(tran.position.x - boundSize.x, tran.position.y + boundSize.y);
        RightTop = new Vector2(tran.position.x + boundSize.x, tran.position.y - boundSize.y);
        RightMid = new Vector2(tran.position.x + boundSize.x, tran.position.y);
        RightBottom = new Vector2(tran.position.x + boundSize.x, tran.position.y + boundSize.y);
        checkTop = Physics2D.Linecast(LefTop, RightTop,ballLayer);
        checkMid = Physics2D.Linecast(LefMid, RightMid, ballLayer);
        checkBottom = Physics2D.Linecast(LefBottom, RightBottom, ballLayer);
        // The top line wins, then the middle, then the bottom; only that line's collider is passed
        // on.
        if (checkTop || checkMid || checkBottom)
        {
            RaycastHit2D thit = checkTop;
            if (checkTop)
            {
                thit = checkTop;
            }
            else if (checkMid)
            {
                thit = checkMid;
            }
            else if (checkBottom)
            {
                thit = checkBottom;
            }
            // TriggerHit sets haveHit itself for non-stock bricks and leaves it alone for stock
            // ones, so stock bricks are marked here.
            if (!haveHit)
            {
                TriggerHit(thit.collider);
                if (isStock)
                {
                    haveHit = true;
                }
            }

        }
        else if (isStock && numberHitBreakStock > 0)
        {
            // With no ball on any line, a stock brick re-arms so the ball's next pass scores
            // again; once numberHitBreakStock is zero it stays hit.
            haveHit = false;
        }
    }

    /// <summary>
    /// Ball and SpliteBall hits may drop pickups, while ballShoot hits never do and rely on the
    /// caller's haveHit check.
    /// </summary>
    void TriggerHit(Collider2D col)
    {
        // Trigger-mode hits never change numberHitBreakStock, so a stock brick only scores, once
        // per pass of the ball, and never breaks this way.
        if (col.CompareTag("Ball") || col.CompareTag("SpliteBall"))
        {
            if (!disableColliion)
            {
                if (!haveHit)
                {
                    if (!isStock)
                    {
                        haveHit = true;
                        coli.enabled = false;
                        // The shared counter stops at zero; the hit that takes it from 1 to 0 sets
                        // canGenBrick, and later breaks change neither.
                        if (data.numberBrick > 0)
                        {
                            data.numberBrick -= 1;
                            if (data.numberBrick == 0 && !data.canGenBrick)
                            {
                                data.canGenBrick = true;
                            }
                        }
                        // Random.Range(0, 101) gives 0..100. The drop bands follow each other,
                        // each as wide as its percent: with the defaults 20, 5, 2 they are [0, 20),
                        // [20, 25) and [25, 27). The length checks keep the fixed index ranges
                        // 0-9, 10-14 and 15-18 inside the array.
                        int random = this.random();
                        // With the defaults, a roll of 22 falls in [20, 25) and drops one of items
                        // 10-14 if bootitems is on and there are at least 16 items. A roll of 50
                        // drops nothing.
                        if (random < percentGetItemsScore && items.Length > 10&&scoreplus)
                        {
                            Instantiate(items[Random.Range(0, 10)], this.transform.position, Quaternion.identity);
                        }
                        else if (percentGetItemsScore <= random && random < percentGetItemsScore + percentGetItems && items.Length > 15 && bootitems)
                        {
                            Instantiate(items[Random.Range(10, 15)], this.transform.position, Quaternion.identity);
                        }
                        else if (percentGetItemsScore + percentGetItems <= random && random < percentGetItemsScore + percentGetItems + percentGetItemsPlus && items.Length >= 19 && bootitems)
                        {
                            Instantiate(items[Random.Range(15, 19)], this.transform.position, Quaternion.identity);
                        }
                    }
                    // A diamond brick scores scoreDiamond instead of score.
                    if (sc)
                    {
                        if (!isDiamond)
                        {
                            sc.AddScore(score, transform.position);
                        }
                        else {
                            sc.AddScore(scoreDiamond, transform.position);
                        }
                    }
                    if (audioBrick)
                    {
                        sm.PlaySoundUnlimit(audioBrick, sm.volumeSound);
                    }
                    // The replacement sprite is used once: it becomes backupSprite so RevertSprite
                    // keeps the damaged look, and revertHit re-arms the brick after 0.02 s instead
                    // of fading it.
                    if (imgReplace)
                    {
                        if (sp)
                        {
                            sp.sprite = imgReplace;
                        }
                        backupSprite = imgReplace;
                        imgReplace = null;
                        StartCoroutine(revertHit());
                    }
                    else if (!isStock)
                    {
                        // Stock bricks never fade on this path; without imgReplace they stay and
                        // score on each pass.
                        StartCoroutine(fadeBrickBreak());
                    }
                }
            }
        }
        else if (col.CompareTag("ballShoot"))
        {
            // Shot hits break a non-stock brick without rolling for a drop; a stock brick only
            // scores.
            if (!disableColliion)
            {
                if (!isStock)
                {
                    haveHit = true;
                    coli.enabled = false;
                    if (data.numberBrick > 0)
                    {
                        data.numberBrick -= 1;
                        if (data.numberBrick == 0 && !data.canGenBrick)
                        {
                            data.canGenBrick = true;
                        }
                    }
                }
                if (sc)
                {
                    if (!isDiamond)
                    {
                        sc.AddScore(score, transform.position);
                    }
                    else
                    {
                        sc.AddScore(scoreDiamond, transform.position);
                    }
                }
                if (audioBrick)
                {
                    sm.PlaySoundUnlimit(audioBrick, sm.volumeSound);
                }
                if (imgReplace)
                {
                    if (sp)
                    {
                        sp.sprite = imgReplace;
                    }
                    backupSprite = imgReplace;
                    imgReplace = null;
                    StartCoroutine(revertHit());
                }
                else if (!isStock)
                {
                    StartCoroutine(fadeBrickBreak());
                }
            }
        }
    }

    /// <summary>
    /// Ends diamond status and restores backupSprite, which is the original sprite or, after a
    /// swap, imgReplace. It does nothing unless the brick is a diamond.
    /// </summary>
    public void RevertSprite()
    {
        if (isDiamond)
        {
            if (sp)
            {
                sp.sprite = backupSprite;
            }
            isDiamond = false;
        }
    }

    /// <summary>
    /// Makes the brick a diamond: it shows data.diamond, scores scoreDiamond per hit and breaks a
    /// stock brick on its next collision hit. It does nothing if the brick is already a diamond or
    /// no diamond sprite is set.
    /// </summary>
    public void DiamondSprite()
    {
        if (!isDiamond&&data.diamond!=null)
        {
            if (sp)
            {
                sp.sprite =data.diamond;
            }
            isDiamond = true;
        }
    }

    /// <summary>
    /// Collision-mode hits; this returns at once in trigger mode, where TriggerHitLineCast handles
    /// hits.
    /// </summary>
    void OnCollisionEnter2D(Collision2D col){
        if (isTrigger)
        {
            return;
        }
		if (col.gameObject.tag=="Ball"||col.gameObject.tag=="SpliteBall") {
            if (!disableColliion)
            {
                if (!haveHit)
                {
                    if (!isStock)
                    {
                        haveHit = true;
                        coli.enabled = false;
                        if (data.numberBrick > 0)
                        {
                            data.numberBrick -= 1;
                            if (data.numberBrick == 0 && !data.canGenBrick)
                            {
                                data.canGenBrick = true;
                            }
                        }
                        int random = this.random();
                        if (random < percentGetItemsScore && items.Length > 10 && scoreplus)
                        {
                            Instantiate(items[Random.Range(0, 10)], this.transform.position, Quaternion.identity);
                        }
                        else if (percentGetItemsScore <= random && random < percentGetItemsScore + percentGetItems && items.Length > 15 && bootitems)
                        {
                            Instantiate(items[Random.Range(10, 15)], this.transform.position, Quaternion.identity);
                        }
                        else if (percentGetItemsScore + percentGetItems <= random && random < percentGetItemsScore + percentGetItems + percentGetItemsPlus && items.Length >= 19 && bootitems)
                        {
                            Instantiate(items[Random.Range(15, 19)], this.transform.position, Quaternion.identity);
                        }
                    }
                    else if (isStock&&numberHitBreakStock>0)
                    {
                        // For example, 5 hits left in power mode go 3, 1, then -1, which is
                        // clamped to 0 and breaks the brick; outside power mode the default 20
                        // takes 20 hits.
                        if (!data.ballPowerMode)
                        {
                            numberHitBreakStock--;
                        }
                        else {
                            numberHitBreakStock -= 2;
                        }
                        if (numberHitBreakStock<0)
                        {
                            numberHitBreakStock = 0;
                        }
                        // A diamond stock brick breaks on any collision hit.
                        if (isDiamond)
                        {
                            numberHitBreakStock = 0;
                        }
                        if (numberHitBreakStock == 0)
                        {
                            haveHit = true;
                            coli.enabled = false;
                            // With the base score added below, a non-diamond stock brick's
                            // breaking hit totals 11 × score, 1100 by default; a diamond brick
                            // gets only scoreDiamond.
                            if (sc&&!isDiamond)
                            {
                                sc.AddScore(10*score, transform.position);                               
                            }
                            if (isStock)
                            {
                                StartCoroutine(fadeBrickBreak());
                            }
                        }
                       
                    }
                    if (sc)
                    {
                        if (!isDiamond)
                        {
                            sc.AddScore(score, transform.position);
                        }
                        else
                        {
                            sc.AddScore(scoreDiamond, transform.position);
                        }
                    }
                    // Pushes the rigidbody of each contact's collider along the reversed contact
                    // normal, scaled by bumperForce.
                    foreach (ContactPoint2D hit in col.contacts) {
                        hit.collider.GetComponent<Rigidbody2D>().AddForce((-1f * hit.normal) * bumperForce);
                    }
                    if (audioBrick)
                    {
                        sm.PlaySoundUnlimit(audioBrick, sm.volumeSound);
                    }
                    if (imgReplace)
                    {
                        if (sp)
                        {
                            sp.sprite = imgReplace;
                        }
                        backupSprite = imgReplace;
                        // The collider was switched off above for non-stock bricks; turning it
                        // back on keeps the damaged brick solid.
                        if (!isTrigger)
                        {
                            coli.enabled = true;
                        }
                        imgReplace = null;
                        StartCoroutine(revertHit());
                    }
                    else if (!isStock)
                    {
                        StartCoroutine(fadeBrickBreak());
                    }
                }
            }         
		}
	    else if(col.gameObject.tag=="ballShoot"){
            // Works like the trigger version, but with the haveHit check: non-stock bricks break
            // without drops, and stock bricks score while numberHitBreakStock stays untouched.
            if (!disableColliion)
            {
                if (!haveHit)
                {
                    if (!isStock)
                    {
                        haveHit = true;
                        coli.enabled = false;
                        if (data.numberBrick > 0)
                        {
                            data.numberBrick -= 1;
                            if (data.numberBrick == 0 && !data.canGenBrick)
                            {
                                data.canGenBrick = true;
                            }
                        }
                    }
                    if (sc)
                    {
                        if (!isDiamond)
                        {
                            sc.AddScore(score, transform.position);
                        }
                        else
                        {
                            sc.AddScore(scoreDiamond, transform.position);
                        }
                    }
                    if (audioBrick)
                    {
                        sm.PlaySoundUnlimit(audioBrick, sm.volumeSound);
                    }
                    if (imgReplace)
                    {
                        if (sp)
                        {
                            sp.sprite = imgReplace;
                        }
                        backupSprite = imgReplace;
                        if (!isTrigger)
                        {
                            coli.enabled = true;
                        }
                        imgReplace = null;
                        StartCoroutine(revertHit());
                    }
                    else if (!isStock)
                    {
                        StartCoroutine(fadeBrickBreak());
                    }
                }
            }            
		}
	}
	/// <summary>
	/// Re-arms the brick 0.02 s after a sprite swap; hits in that window are ignored.
	/// </summary>
	IEnumerator revertHit(){
        WaitForSeconds wait = new WaitForSeconds(0.02f);
        yield return wait;
		haveHit = false;
	}

	/// <summary>
	/// Int Random.Range excludes its upper bound, so this returns 0 to 100, which is 101 values; a
	/// band 20 wide has 20 chances in 101.
	/// </summary>
	int random(){
		return Random.Range (0, 101);
	}

	/// <summary>
	/// Alpha falls by 5 per frame from 255 and reaches 0 after 51 frames, then the brick is
	/// destroyed. RGB is set to white at each step, so any tint is lost.
	/// </summary>
	IEnumerator fadeBrickBreak(){
		int alpha = 255;

		while(alpha>0){
			alpha -= 5;
            if (sp)
            {
                sp.color = new Color32(255, 255, 255, (byte)alpha);
            }
			yield return null;
		}
		DestroyObject (this.gameObject);
	}
}
