/*
 * Runs a ball-triggered switch that either counts hits toward switching the level layout or starts
 * a timed layout mode. On each ball contact, a "reversal" or "speedup" switch toggles its lit
 * sprite and advances a 0–10 hit counter. At 10 hits it starts every idle "dangerzone" or
 * "playground" switch, respectively. A started zone switch fills its sprite bar in Update, then
 * swaps the normal layout for its own zone. It then drains the bar slowly and restores the normal
 * layout. The counter, the onoff flags and the cached list of all switches are shared between
 * these paths, so one switch's hits drive another switch's mode.
 */
using UnityEngine;
using System.Collections;

public class OnOff : MonoBehaviour
{
    public AudioClip sound;
    private SoundManager sm;
    private SpriteRenderer spOn;
    /// <summary>
    /// For zone switches this is true from the start of a mode until DeActiveMode clears it. For
    /// reversal and speedup switches it flips on each counted hit and mirrors the sprite renderer.
    /// </summary>
    public bool onoff;
    private int checkSpeed;
    private LuckyStoner[] rotations;
    public string type; // reversal , playground , dangerzone, speedup
    public GameObject playGround, dangeZone, normal;
    private OnOff[] onoffs;
    public bool canVibrate=false;
    private Diepoint dp;
    private bool checkstatus;
    public float speedUp=1.5f;
    public SpriteRenderer[] animationSprites;
    public SpriteRenderer[] animationSpritesDown;
    /// <summary>
    /// Bar sprites are lit by setting them to show and hidden by setting them to invi.
    /// </summary>
    public Color invi, show;
    /// <summary>
    /// Holds two meanings by type: the 0–10 hit counter for reversal/speedup, or the current bar
    /// index while a zone switch fills and drains.
    /// </summary>
    public int countActiveMode = 0;
    /// <summary>
    /// Latches that let FillUp and FillDown take only one step per timing cycle, however many
    /// frames fall inside it.
    /// </summary>
    private bool haveUpdateUp, haveUpdateDown;
    public bool fillup,fillDown;
    /// <summary>
    /// Gates reversal and speedup hits. Start loads it from the "leftrightfillOn" player pref.
    /// </summary>
    public bool canLeftRitghFill=true;
    public Collider2D downFloor;
    void Start()
    {
        dp = FindObjectOfType<Diepoint>();
        rotations = FindObjectsOfType<LuckyStoner>();
        sm = GameMaster.Instance.sm;
        spOn = GetComponent<SpriteRenderer>();
        spOn.enabled = false;
        // Cached once here and used by Reversal and SpeedUp to find the zone switches to start.
        // Switches created later are not in this list.
        onoffs = FindObjectsOfType<OnOff>();

        // The normal layout is active at start only when all three layouts are assigned.
        if (playGround && dangeZone && normal)
        {
            normal.SetActive(true);
            playGround.SetActive(false);
            dangeZone.SetActive(false);
        }

        checkstatus = onoff;
        // Plays a quick intro sweep: the bar lights up and then clears at 0.05 s per sprite.
        if (animationSprites.Length > 0)
        {
            StartCoroutine(RunAnmationUp(0.05f));
        }
        // Only a stored 1.0 enables the feature. When the key is missing it defaults to enabled
        // and the default is saved.
        if (PlayerPrefs.HasKey("leftrightfillOn"))
        {
            if (PlayerPrefs.GetFloat("leftrightfillOn") == 1.0f)
            {
                canLeftRitghFill = true;
            }
            else {
                canLeftRitghFill = false;
            }
        }
        else
        {
            canLeftRitghFill = true;
            PlayerPrefs.SetFloat("leftrightfillOn", 1);
        }


    }
    void Update()
    {
        FillUp();
        FillDown();
    }

    /// <summary>
    /// Lights one bar sprite per 0.1 s cycle while fillup is set, starting from the index set by
    /// PlayGround or DangerZone.
    /// </summary>
    void FillUp()
    {
        if (fillup && countActiveMode >= 0 && countActiveMode < animationSprites.Length)
        {
            // A step fires when time enters the second half of a 0.1 s cycle. The else branch
            // rearms the latch in the first half.
            if (Time.time % 0.1f > 0.05f && !haveUpdateUp)
            {
                haveUpdateUp = true;
                animationSprites[countActiveMode].color = show;
                if (animationSpritesDown.Length == animationSprites.Length)
                {
                    animationSpritesDown[countActiveMode].color = show;
                }
                countActiveMode = countActiveMode +1;

                // The fill stops one short of the full bar. With 10 sprites, indices 0–8 are lit,
                // and the count of 9 becomes the drain's first index.
                if (countActiveMode == animationSprites.Length-1)
                {
                    fillup = false;
                    ActiveMode();
                    fillDown = true;
                    if (downFloor) { 
                    downFloor.enabled = true;
                    }
                }

            }
            else if (Time.time % 0.1f <= 0.05f && haveUpdateUp)
            {
                haveUpdateUp = false;
            }

        }
    }
    /// <summary>
    /// Hides one sprite per 6 s cycle, from the current index down to 0. With 10 sprites the drain
    /// starts at 9, so the mode lasts about ten steps, close to a minute.
    /// </summary>
    void FillDown()
    {
        if ( fillDown && countActiveMode >= 0 && countActiveMode < animationSprites.Length)
        {
            if (Time.time % 6f > 3f && !haveUpdateDown)
            {
                haveUpdateDown = true;
                animationSprites[countActiveMode].color = invi;
                if (animationSpritesDown.Length == animationSprites.Length)
                {
                    animationSpritesDown[countActiveMode].color = invi;
                }
                countActiveMode = countActiveMode -1;

                // Dropping below zero ends the mode. The layout is restored and the index reset so
                // the next fill starts at 0.
                if (countActiveMode < 0)
                {
                    DeActiveMode();
                    fillDown = false;
                    countActiveMode = 0;
                    if (downFloor)
                    {
                        downFloor.enabled = false;
                    }
                }

            }
            else if (Time.time % 6f <= 3f && haveUpdateDown)
            {
                haveUpdateDown = false;
            }

        }
    }

     

    IEnumerator RunAnmationUp(float timeDelay)
    {
        WaitForSeconds wait = new WaitForSeconds(timeDelay);
        // Starts the down sweep in the same iteration that lights the last sprite, so hiding
        // begins at the top right after it is lit.
        for (int i = 0; i < animationSprites.Length; i++)
        {
            animationSprites[i].color = show;
            if (animationSpritesDown.Length == animationSprites.Length)
            {
                animationSpritesDown[i].color = show;
            }

            if (i == animationSprites.Length - 1)
            {
                StartCoroutine(RunAnmationDown(timeDelay));
            }

            yield return wait;
        }
    }

    IEnumerator RunAnmationDown(float timeDelay)
    {
        WaitForSeconds wait = new WaitForSeconds(timeDelay);
       
        for (int i = animationSprites.Length - 1; i >=0; i--)
        {
            animationSprites[i].color = invi;
            if (animationSpritesDown.Length == animationSprites.Length)
            {
                animationSpritesDown[i].color = invi;
            }

            // On the first hide step the switch's own sprite and the floor collider are turned
            // off.
            if (i == animationSprites.Length - 1)
            {
                spOn.enabled = false;
                if (downFloor)
                {
                    downFloor.enabled = false;
                }
            }

            yield return wait;
        }
    }


	void OnCollisionEnter2D(Collision2D col) {
		if(col.gameObject.tag == "Ball") {
			if(canVibrate && sm.vibrate == 1) {
				Vibration.Vibrate(100);
			}

			if(sound) {
				sm.PlaySoundUnlimit(sound,sm.volumeSound);
			}

			// Solid contact passes the new onoff to Reversal, so only every other hit advances the
			// counter. Trigger contact passes true and counts every hit.
			if(type == "reversal"&& canLeftRitghFill) {
                onoff = !onoff;
                if(spOn != null) {
                    spOn.enabled = onoff;
                }
                Reversal(onoff);
            }

            // The !onoff check keeps a running zone mode from being restarted by further hits.
            if(type == "playground" && !onoff) {
                PlayGround();
            }

            if(type == "dangerzone" && !onoff) {
                DangerZone();
            }

            if (type == "speedup" && canLeftRitghFill)
			{
                onoff = !onoff;
                if(spOn != null) {
                    spOn.enabled = onoff;
                }
                SpeedUp(onoff);
            }
		}
	}


	void OnTriggerEnter2D(Collider2D col) {
		if(col.CompareTag("Ball")) {
			if(canVibrate && sm.vibrate == 1) {
				Vibration.Vibrate(100);
			}

			if(sound) {
				sm.PlaySoundUnlimit(sound,sm.volumeSound);
			}

			if(type == "reversal" && canLeftRitghFill) {
                onoff = !onoff;
                if(spOn != null) {
                    spOn.enabled = onoff;
                }

                Reversal(true);
            }

            if(type == "playground" && !onoff) {
                PlayGround();
            }

            if(type == "dangerzone" && !onoff) {
                DangerZone();
            }

            if (type == "speedup" && canLeftRitghFill)
			{
                onoff = !onoff;
                if(spOn != null) {
                    spOn.enabled = onoff;
                }
                SpeedUp(true);
            }
		}
	}

	/// <summary>
	/// Starts a playground mode: onoff turns true and the fill restarts from index 0. Update then
	/// carries the fill forward.
	/// </summary>
	public void PlayGround() {
        onoff = !onoff;
        if(spOn != null) {
            spOn.enabled = onoff;
        }
        countActiveMode = 0;
        fillup = true;
    }

	void DeActiveMode() {
        if(spOn != null) {
            spOn.enabled = false;
        }

        // The restore runs only when all three layouts are assigned and a mode is running.
        if(playGround && dangeZone && normal && onoff) {
            onoff = false;

            // Puts the ball back under the parent recorded by its BallCheckGoldZoom before its
            // current parent layout is deactivated.
            if(dp.ball != null) {
                dp.ball.transform.parent = dp.ball.GetComponent<BallCheckGoldZoom>().parent;
            }

            
            // The list is re-fetched here, and the idle flag of the opposite zone type is cleared.
            // A playground ending clears dangerzone switches, and the reverse.
            onoffs = FindObjectsOfType<OnOff>();
            if(onoffs.Length > 0) {
                foreach(OnOff o in onoffs) {
                    if(o.type == "dangerzone" && type == "playground") {
                        o.onoff = false;
                    }
                    else if(o.type == "playground" && type == "dangerzone") {
                        o.onoff = false;
                    }
                }
            }

            // The layout is activated before collecting its children, because
            // GetComponentsInChildren without arguments skips inactive objects.
            normal.SetActive(true);
            SpriteRenderer[] sprites_normal = normal.GetComponentsInChildren<SpriteRenderer>();
            for(int i =0; i < sprites_normal.Length; i++) {
                // Sprites without a LuckyStoner are hidden in the shown layout. LuckyStoner
                // objects are refreshed instead.
                if(sprites_normal[i].GetComponent<LuckyStoner>() == null) {
                    sprites_normal[i].enabled = false;
                }
            }
            LuckyStoner[] rotations;
            rotations = normal.GetComponentsInChildren<LuckyStoner>();
            for(int i =0; i < rotations.Length; i++) {
                rotations[i].updateRotation();
                rotations[i].UpdateValue();
            }
            playGround.SetActive(false);
            dangeZone.SetActive(false);

            // With false, Reversal only refreshes the values of all LuckyStoner objects.
            Reversal(false);
        }
    }

	/// <summary>
	/// Called by FillUp at the end of a fill to swap the normal layout for this switch's zone. The
	/// ball is reparented first, as in DeActiveMode.
	/// </summary>
	void ActiveMode() {
		if(type == "playground") {
            if(dp.ball != null) {
                dp.ball.transform.parent = dp.ball.GetComponent<BallCheckGoldZoom>().parent;
            }

            normal.SetActive(false);
            playGround.SetActive(true);
            dangeZone.SetActive(false);
            Reversal(false);

            SpriteRenderer[] sprites_play = playGround.GetComponentsInChildren<SpriteRenderer>();
            for(int i =0; i < sprites_play.Length; i++) {
                if(sprites_play[i].GetComponent<LuckyStoner>() == null) {
                    sprites_play[i].enabled = false;
                }
            }
            LuckyStoner[] rotations_play;
            rotations_play = playGround.GetComponentsInChildren<LuckyStoner>();
            for(int i =0; i < rotations_play.Length; i++) {
                rotations_play[i].updateRotation();
                rotations_play[i].UpdateValue();
            }
        }
		else if(type == "dangerzone") {
            if(dp.ball != null) {
                dp.ball.transform.parent = dp.ball.GetComponent<BallCheckGoldZoom>().parent;
            }

            normal.SetActive(false);
            playGround.SetActive(false);
            dangeZone.SetActive(true);
            SpriteRenderer[] sprites_dangerzone = dangeZone.GetComponentsInChildren<SpriteRenderer>();
            for(int i =0; i < sprites_dangerzone.Length; i++) {
                if(sprites_dangerzone[i].GetComponent<LuckyStoner>() == null) {
                    sprites_dangerzone[i].enabled = false;
                }
            }
            LuckyStoner[] rotations_dangerzone;
            rotations_dangerzone = dangeZone.GetComponentsInChildren<LuckyStoner>();
            for(int i =0; i < rotations_dangerzone.Length; i++) {
                rotations_dangerzone[i].updateRotation();
                rotations_dangerzone[i].UpdateValue();
            }
            Reversal(false);
        }
    }

	/// <summary>
	/// Starts a dangerzone mode in the same way PlayGround starts a playground mode.
	/// </summary>
	public void DangerZone() {
        onoff = !onoff;
        if(spOn != null) {
            spOn.enabled = onoff;
        }
        countActiveMode = 0;
        fillup = true;
    }

	/// <summary>
	/// With b true, counts one hit, capped at 10, and lights the sprite for that count. For
	/// example, the third hit lights index 2.
	/// </summary>
	void Reversal(bool b) {
        if(b) {
            countActiveMode++;

            if(countActiveMode >= 10) {
                countActiveMode = 10;
            }
            if(animationSprites.Length > 0) { 
            if(countActiveMode > 0)
            {
                    if (countActiveMode <= 10)
                    {
                        if (animationSprites[countActiveMode - 1] != null)
                        {
                            animationSprites[countActiveMode - 1].color = show;
                        }
                    }
                }
            }

            // At 10 hits, every dangerzone switch whose onoff is false is started. Its DangerZone
            // sets its onoff, so it is not started twice, and this switch's counter and bar are
            // cleared.
            if(countActiveMode >= 10) {
                foreach(OnOff o in onoffs) {
                    if(o.type == "dangerzone" && o.onoff == false) {
                        countActiveMode = 0;
                        o.DangerZone();
                        foreach(SpriteRenderer s in animationSprites) {
                            s.color = invi;
                        }

                    }
                }
            }

           
            
        }

        // Runs whether b is true or false. It refreshes the values of every LuckyStoner found in
        // the scene.
        rotations = FindObjectsOfType<LuckyStoner>();
        if(rotations.Length > 0) {
            for(int i =0; i < rotations.Length; i++) {
                rotations[i].UpdateValue();
            }
        }

        
    }

	/// <summary>
	/// Works like Reversal, but 10 counted hits start the idle playground switches instead.
	/// </summary>
	void SpeedUp(bool b) {
        if(b) {
            countActiveMode++;
            if(countActiveMode >= 10) {
                countActiveMode = 10;
            }
           
            if(animationSprites.Length > 0) {
                if(countActiveMode > 0)
                {
                    if (countActiveMode <= 10)
                    { 
                    if (animationSprites[countActiveMode - 1] != null)
                    {
                        animationSprites[countActiveMode - 1].color = show;
                    }
                    }
                }
            }

            if(countActiveMode >= 10) {
                foreach(OnOff o in onoffs) {
                    if(o.type == "playground" && o.onoff == false) {
                        o.PlayGround();

                        countActiveMode = 0;
                        foreach(SpriteRenderer s in animationSprites) {
                            s.color = invi;
                        }

                    }
                }
            }
        }


        rotations = FindObjectsOfType<LuckyStoner>();
        if(rotations.Length > 0) {
            for(int i =0; i < rotations.Length; i++) {
                rotations[i].UpdateValue();
            }
        }

        
    }



}
