/*
 * Runs a ball catcher that shows a randomly picked direction indicator, holds an incoming falling
 * ball at its position, and fires the ball along the chosen direction after delayshoot seconds.
 * Once the TRAVEL map selection is done, side shots can start a catch round or an evolution round,
 * and these fill the LV3Maps panel with the sprites of the target monster. The catchEm and
 * evolution flags are shared with LV3Maps, which watches the fill images and clears evolution when
 * its fill completes. Update re-enables catching once the shot ball is more than one unit away.
 */
using UnityEngine;
using System.Collections;

public class LV3DirectSelections : MonoBehaviour
{

    /// <summary>
    /// Indicator objects indexed like cur; only the one at cur is active while no ball is held.
    /// </summary>
    public GameObject[] directs;
    /// <summary>
    /// Chosen direction: 0 to 3 aim toward upLeft, upRight, downLeft and downRight, 4 releases
    /// without a push, and 5 and 6 shoot left and right. Update only ever picks 0 to 3, 5 or 6.
    /// </summary>
    int cur;
    /// <summary>
    /// Marks that a pick was already made in the current upper half of the timing cycle.
    /// </summary>
    bool haveUpdate;
    /// <summary>
    /// True while a ball is held, which freezes indicator changes.
    /// </summary>
    bool ispause;
    /// <summary>
    /// Start position: a caught ball is placed here, aim directions are measured from it, and so is
    /// the release distance.
    /// </summary>
    Vector3 mypos;
    GameObject ball;
    public AudioClip soundShoot;
    SoundManager sm;
    Collider2D colli;
    public Transform downLeft;
    public Transform downRight;
    public Transform upLeft;
    public Transform upRight;

    //lv3 maps
    public bool catchEm;
    public bool evolution;
    public TRAVEL tv;
    public Sprite[] monsters;
    public Sprite[] monstersEvo1;
    public Sprite[] monstersEvo2;
    public GameObject[] monstersOJ;
    public bool finishSelectMap;
    public int currentMonster;
    public int currentMonsterEvo1;
    public int currentMonsterEvo2;
    /// <summary>
    /// Set in Start only when the saved float equals 1; catch and evolution rounds need these
    /// flags.
    /// </summary>
    bool canCatchMode;
    bool canEvoMode;
    public GameObject pokemon;
    public bool canEvolution1;
    public bool canEvolution2;
    public int numberCatchPokemon;
    public int numberEvolPokemon;
    Diepoint dp;
    void Start()
    {
        // If neither mode is enabled, the pokemon object is hidden.
        if (PlayerPrefs.HasKey( "evolutionPokemonOn") && PlayerPrefs.GetFloat("evolutionPokemonOn") == 1f){
            canEvoMode = true;
        }
        if (PlayerPrefs.HasKey("catchPokemonOn") && PlayerPrefs.GetFloat("catchPokemonOn") == 1f)
        {
            canCatchMode = true;
        }
        if(!canCatchMode && !canEvoMode && pokemon)
        {
            pokemon.SetActive(false);
        }
        mypos = transform.position;

        sm = FindObjectOfType<SoundManager>();
        colli = GetComponent<Collider2D>();
        dp = FindObjectOfType<Diepoint>();
    }

    // Update is called once per frame
    void Update()
    {


        if (!ispause)
        {
            // Time.time modulo 2*speedTimeMove alternates between a lower half and an upper half,
            // and one pick is made on entering the upper half. With speedTimeMove 1, this means
            // one pick per 2 s cycle, between 1 and 2 s.
            if (Time.time % (2 * speedTimeMove) > speedTimeMove && !haveUpdate)
            {

                // Uses two separate draws. A first value of 85 or above (16 of 101 values) picks
                // side shot 5 or 6. Otherwise a second draw below 75 picks 0 or 1, and anything
                // else picks 2 or 3.
                if (random() >= 85)
                {
                    cur = Random.Range(5, 7);
                }
                else
                if (random() < 75)
                {
                    cur = Random.Range(0, 2);
                }
                else
                {
                    cur = Random.Range(2, 4);
                }
                haveUpdate = true;
            }
            // Re-arms the pick for the next upper half.
            if (Time.time % (2 * speedTimeMove) < speedTimeMove && haveUpdate)
            {
                haveUpdate = false;
            }
            if (directs.Length > 0)
            {
                for (int i = 0; i < directs.Length; i++)
                {
                    if (cur == i)
                    {
                        directs[i].SetActive(true);
                    }
                    else
                    {
                        directs[i].SetActive(false);
                    }
                }
            }
        }

        if (ball != null)
        {
            // Once the shot ball is over one unit from mypos it counts as gone, so indicators move
            // again and the trigger is re-enabled.
            float dis = Vector3.Distance(mypos, ball.transform.position);
            if (dis > 1)
            {
                ball = null;
                ispause = false;
                colli.enabled = true;
            }
        }
    }
    public float speedTimeMove = 1f;
    public float forceShoot = 200f;
    public float delayshoot = 1f;

    public int pokeCatchIndex = -1;
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Ball"))
        {
            // Only a ball moving down or at rest is caught; a rising ball gets an upward push of
            // twice forceShoot instead.
            if (other.GetComponent<Rigidbody2D>().velocity.y <= 0f)
            {
                // Holds the ball: kinematic, no velocity, Diepoint auto reset off until the shot
                // fires, and this collider disabled so the held ball cannot retrigger it.
                other.transform.position = mypos;
                other.GetComponent<Rigidbody2D>().isKinematic = true;
                other.GetComponent<Rigidbody2D>().angularVelocity = 0f;
                other.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                dp.autoResetball = false;
                ispause = true;
                colli.enabled = false;
                ball = other.gameObject;
                if (cur == 0)
                {
                    // dir points from the target transform to mypos, so -dir aims the shot from
                    // here toward that transform.
                    Vector2 dir = mypos - upLeft.position;
                    dir.Normalize();
                    StartCoroutine(DelayShot(delayshoot, ball, -dir));
                }
                else
                  if (cur == 1)
                {
                    Vector2 dir = mypos - upRight.position;
                    dir.Normalize();
                    StartCoroutine(DelayShot(delayshoot, ball, -dir));
                }
                else
                if (cur == 2)
                {
                    Vector2 dir = mypos - downLeft.position;
                    dir.Normalize();
                    StartCoroutine(DelayShot(delayshoot, ball, -dir));
                }
                else
                  if (cur == 3)
                {
                    Vector2 dir = mypos - downRight.position;
                    dir.Normalize();
                    StartCoroutine(DelayShot(delayshoot, ball, -dir));
                }
                else
                    if (cur == 5)
                {
                    StartCoroutine(DelayShot(delayshoot, ball, Vector2.left));
                    // A left shot starts a catch round only after travel has finished, the map is
                    // selected, no round is running, and catch mode is on.
                    if (tv && tv.haveFinishTravel && !catchEm && !evolution && finishSelectMap && canCatchMode)
                    {
                        catchEm = true;
                        StartCoroutine(catchEmEvent());
                    }
                }
                else
                    if (cur == 6)
                {
                    StartCoroutine(DelayShot(delayshoot, ball, Vector2.right));
                    if (tv && tv.haveFinishTravel && !catchEm && !evolution && finishSelectMap && canEvoMode)
                    {

                        // The right shot starts an evolution when at least one monster has been
                        // caught, and a catch round otherwise.
                        if (tv.numberCatched.Count == 0)
                        {
                            catchEm = true;
                            StartCoroutine(catchEmEvent());
                        }
                        else
                        if (tv.numberCatched.Count > 0)
                        {
                            evolution = true;
                            StartCoroutine(evolutionEvent());
                        }                     
                    }
                }
                else
                if (cur == 4)
                {
                    // Releases the ball with no push; the collider stays off until Update sees it
                    // more than one unit away.
                    ball.GetComponent<Rigidbody2D>().isKinematic = false;
                    dp.autoResetball = true;
                }
            }
            else
            {
                other.GetComponent<Rigidbody2D>().AddForce(Vector2.up * 2f * forceShoot);
            }
        }
    }
    /// <summary>
    /// After the wait the ball is made dynamic and pushed with directShoot times forceShoot. The
    /// sound plays only for exact left or right vectors, that is, the side shots.
    /// </summary>
    IEnumerator DelayShot(float time, GameObject target, Vector2 directShoot)
    {
        yield return new WaitForSeconds(time);
        target.GetComponent<Rigidbody2D>().isKinematic = false;
        dp.autoResetball = true;
        if (!target.GetComponent<Rigidbody2D>().isKinematic)
        {
            target.GetComponent<Rigidbody2D>().AddForce(directShoot * forceShoot);
            if (soundShoot)
            {
                if (directShoot == Vector2.right || directShoot == Vector2.left)
                {
                    sm.PlaySound(soundShoot, sm.volumeSound);
                }
            }
        }
    }

    /// <summary>
    /// Returns 0 to 100 inclusive, because the int overload of Random.Range excludes its maximum.
    /// </summary>
    int random()
    {
        return Random.Range(0, 101);
    }

    /// <summary>
    /// Takes the first caught index that can evolve. A second evolution needs an evo2 sprite, an
    /// evo1 record and no evo2 record; a first evolution needs an evo1 sprite and no evo1 record.
    /// The index is added to tv's list at once. For example, with caught [3], no records and
    /// monstersEvo1[3] set, Evol1 runs for 3; a later round with monstersEvo2[3] set runs Evol2. If
    /// no index qualifies, a catch round starts instead.
    /// </summary>
    IEnumerator evolutionEvent()
    {
        yield return new WaitForSeconds(delayshoot);

        if(monsters.Length > 0 && tv.numberCatched.Count > 0)
        {
            for (int i = 0; i < tv.numberCatched.Count; i++)
            {
                // The monster arrays are indexed by caught indices, so each must be at least as
                // long as the largest index in tv.numberCatched.
                if (monstersEvo2[tv.numberCatched[i]] != null && tv.numberEvo1.Contains(tv.numberCatched[i]) && !tv.numberEvo2.Contains(tv.numberCatched[i]))
                {
                    canEvolution2 = true;
                    tv.numberEvo2.Add(tv.numberCatched[i]);
                    currentMonsterEvo2 = tv.numberCatched[i];
                    break;
                }
                else
                    if (monstersEvo1[tv.numberCatched[i]] != null && !tv.numberEvo1.Contains(tv.numberCatched[i]))
                {
                    canEvolution1 = true;
                    tv.numberEvo1.Add(tv.numberCatched[i]);
                    currentMonsterEvo1 = tv.numberCatched[i];
                    break;
                }
            }

            if (canEvolution2)
            {
                Evol2(0f);
            }
            else
                if (canEvolution1)
            {           
                Evol1(0f);
            }
            else //normal
            {
                // evolution is cleared here because no fill will complete it; the round switches
                // to catching.
                evolution = false;
                catchEm = true;
                tv.lv3Maps.catchOj.SetActive(true);
                tv.lv3Maps.evoOj.SetActive(false);
                currentMonster = pokeCatchIndex = Random.Range(0, monsters.Length);
                CatchM(0f);

            }
        }
    }

    /// <summary>
    /// Waits like the shot, then shows the catch panel for a random monster; that index is also
    /// stored in pokeCatchIndex for LV3Maps to spawn.
    /// </summary>
    IEnumerator catchEmEvent()
    {
        yield return new WaitForSeconds(delayshoot);
        if (monsters.Length > 0)
        {

            
            tv.lv3Maps.catchOj.SetActive(true);
            tv.lv3Maps.evoOj.SetActive(false);
            currentMonster = pokeCatchIndex = Random.Range(0, monsters.Length);
            CatchM(0f);  
        }
    }
    

    /// <summary>
    /// Shows the base sprite in full and the first-evolution sprite filled to fill. Status 3 makes
    /// LV3Maps show that fill as a percent and finish the evolution when it reaches 1.
    /// </summary>
    public void Evol1(float fill)
    {
        tv.lv3Maps.imgBase.sprite = monsters[currentMonsterEvo1];
        tv.lv3Maps.imgOnBase.sprite = tv.lv3Maps.imgBase.sprite;
        tv.lv3Maps.imgEvo.sprite = monstersEvo1[currentMonsterEvo1];
        tv.lv3Maps.imgOnEvo.sprite = tv.lv3Maps.imgEvo.sprite;
        tv.lv3Maps.imgOnBase.fillAmount = 1;
        tv.lv3Maps.imgBase.fillAmount = 1f;
        tv.lv3Maps.imgOnEvo.fillAmount = fill;
        tv.lv3Maps.imgEvo.fillAmount = 1f;
        tv.lv3Maps.statusFillNumber = 3;
        tv.lv3Maps.catchOj.SetActive(false);
        tv.lv3Maps.evoOj.SetActive(true);
        try
        {
            // Like the other panel texts, a failed dictionary lookup falls back to the key itself.
            tv.travel.text = LanguageDictionary.stringList["EVO POKEMON"];
        }
        catch
        {
            Debug.Log("Error key: EVO POKEMON");
            tv.travel.text = "EVO POKEMON";
        }
    }

    /// <summary>
    /// Same layout as Evol1, one stage later: the first-evolution sprite is the base and the
    /// second-evolution sprite is the fill target.
    /// </summary>
    public void Evol2(float fill)
    {
        tv.lv3Maps.imgBase.sprite = monstersEvo1[currentMonsterEvo2];
        tv.lv3Maps.imgOnBase.sprite = tv.lv3Maps.imgBase.sprite;

        tv.lv3Maps.imgEvo.sprite = monstersEvo2[currentMonsterEvo2]; 
        tv.lv3Maps.imgOnEvo.sprite = tv.lv3Maps.imgEvo.sprite;

        tv.lv3Maps.imgOnBase.fillAmount = 1f;
        tv.lv3Maps.imgBase.fillAmount = 1f;
        tv.lv3Maps.imgOnEvo.fillAmount = fill;
        tv.lv3Maps.imgEvo.fillAmount = 1f;
        tv.lv3Maps.statusFillNumber = 3;
        tv.lv3Maps.catchOj.SetActive(false);
        tv.lv3Maps.evoOj.SetActive(true);
        try
        {
            tv.travel.text = LanguageDictionary.stringList["EVO2 POKEMON"];
        }
        catch
        {
            Debug.Log("Error key: EVO2 POKEMON");
            tv.travel.text = "EVO2 POKEMON";
        }

    }

    /// <summary>
    /// Loads the random monster into the catch images with imgOn filled to fill. Status 1 makes
    /// LV3Maps show the catch percent and spawn monstersOJ[pokeCatchIndex] when it fills. Callers
    /// switch the catch and evolution panels themselves.
    /// </summary>
    public void CatchM(float fill)
    {
        tv.lv3Maps.img.sprite = monsters[currentMonster];
        tv.lv3Maps.imgOn.sprite = tv.lv3Maps.img.sprite;
        tv.lv3Maps.imgOn.fillAmount = fill;       
        tv.lv3Maps.img.fillAmount = 1f;
        tv.lv3Maps.statusFillNumber = 1;
        try
        {
            tv.travel.text = LanguageDictionary.stringList["CATCHING POKEMON"];
        }
        catch
        {
            Debug.Log("Error key: CATCHING POKEMON");
            tv.travel.text = "CATCHING POKEMON";
        }
    }
}
