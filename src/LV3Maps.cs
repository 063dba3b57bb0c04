/*
 * Drives the level three map panel. randomMap cycles random map sprites at an interval that grows
 * by speedDecrease each cycle until timeRun seconds pass, then marks the map as selected on
 * LV3DirectSelections. Each frame it shows a label chosen by statusFillNumber and spawns the
 * caught monster when the catch fill reaches 1. When the evolution fill reaches 1, it waits two
 * seconds, resets the panel, records the evolution in PlayerPrefs, adds score, and may unlock
 * evolution achievements.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class LV3Maps : MonoBehaviour
{

    public float timeRun = 5f;
    public float deltaRun = 0.1f;
    public float speedDecrease = 0.002f;
    public Sprite[] sprites;
    /// <summary>
    /// Stays -1 until Delay picks a sprite; DelayUpdate indexes sprites with it.
    /// </summary>
    public int currentMap = -1;
    bool isStart;
    public Image img;
    public Image imgOn;
    public LV3DirectSelections lv3Direct;
    float countTime;
    public GameObject pokemon;
    public Text percent;
    public int countCollider;
    /// <summary>
    /// 1 shows the catch fill percent, 2 shows countCollider, 3 shows the evolution fill percent,
    /// and any other value hides the label.
    /// </summary>
    public int statusFillNumber;
    public GameObject catchOj;
    public GameObject evoOj;
    public Image imgBase;
    public Image imgOnBase;
    public Image imgEvo;
    public Image imgOnEvo;
    public int scoreCatch;
    public int scoreEvo;
    public GameObject explose;
    /// <summary>
    /// Count of completed evolutions for this object's lifetime; it is not saved.
    /// </summary>
    int numberevoled;
    PluginJava pj;
    void Start()
    {
        pj = Camera.main.GetComponent<PluginJava>();    
        if (catchOj && evoOj)
        {
            catchOj.SetActive(true);
            evoOj.SetActive(false);
        }
        if (imgOn)
        {
            imgOn.fillAmount = 1f;
        }
        percent.enabled = false;
    }

    void Update()
    {


        if (statusFillNumber == 1 && imgOn)
        {
            percent.enabled = true;
            percent.text = "" + Mathf.RoundToInt(imgOn.fillAmount * 100);
        }
        else
        if(statusFillNumber == 2)
        {
            percent.enabled = true;
            percent.text = "" + countCollider;
        }
        else
        if (statusFillNumber == 3 && imgOnEvo)
        {
            percent.enabled = true;
            percent.text = "" + Mathf.RoundToInt(imgOnEvo.fillAmount * 100);
        }
        else
        {
            percent.enabled = false;
        }


        // Clamps to 1 so the equality check below can fire.
        if (imgOnEvo.fillAmount > 1)
        {
            imgOnEvo.fillAmount = 1;
        }
        if (imgOnEvo.fillAmount == 1 && lv3Direct.evolution)
        {
            // Clearing evolution first makes this trigger once per completed fill rather than
            // every frame during the two-second wait.
            lv3Direct.evolution = false;
            StartCoroutine(DelayUpdate("EVOLUTED POKEMON"));
        }





        if(imgOn.fillAmount > 1)
        {
            imgOn.fillAmount = 1;
        }
        if (imgOn.fillAmount == 1 && lv3Direct.catchEm)
        {
            // Empties both images when the catch fill is full. A monster spawns only if no pokemon
            // object exists and an index is pending.
            img.fillAmount = 0;
            imgOn.fillAmount = 0;
            if (lv3Direct && !pokemon && lv3Direct.pokeCatchIndex > -1)
            {
                AddMonster(lv3Direct.pokeCatchIndex);
            }
        }
        if (sprites.Length > 0 && countTime > Time.time)
        {


            // Each 2*deltaRun cycle adds speedDecrease once, which lengthens the interval Delay
            // waits between sprite swaps. With 0.1 and 0.002, after three cycles Delay waits 0.106
            // s.
            if (Time.time % (2 * deltaRun) > deltaRun && !isStart)
            {
                deltaRun += speedDecrease;
                isStart = true;

            }
            if (Time.time % (2 * deltaRun) < deltaRun && isStart)
            {
                isStart = false;
            }
        }
    }

    public void AddMonster(int id)
    {
         // Clears the pending index so the same catch spawns only once.
         pokemon = Instantiate<GameObject>(lv3Direct.monstersOJ[id], transform.position, Quaternion.identity);
        lv3Direct.pokeCatchIndex = -1;

    }

    /// <summary>
    /// Swaps in a random sprite, then reschedules itself with the current deltaRun until countTime
    /// passes; the last pass sets finishSelectMap. A missing img skips the swap but keeps the
    /// timing.
    /// </summary>
    IEnumerator Delay(float sc)
    {
        yield return new WaitForSeconds(sc);
        if (img)
        {
            currentMap = Random.Range(0, sprites.Length);
            img.sprite = sprites[currentMap];
            imgOn.sprite = img.sprite;
        }
        if (countTime > Time.time)
        {
            StartCoroutine(Delay(deltaRun));
        }
        else
        {

            lv3Direct.finishSelectMap = true;
        }
    }

    IEnumerator DelayUpdate(string st)
    {
        yield return new WaitForSeconds(2f);
        lv3Direct.tv.travel.text = st;
        // Restores the catch image to the selected map sprite, and status 0 hides the percent
        // label.
        imgOn.sprite = sprites[currentMap];
        catchOj.SetActive(true);
        evoOj.SetActive(false);

        statusFillNumber = 0;
        lv3Direct.canEvolution1 = false;
        lv3Direct.canEvolution2 = false;
        imgOnEvo.fillAmount = 0;

        // Both the evo1 and evo2 records are updated on each completed evolution, using
        // currentMonsterEvo1 and currentMonsterEvo2 as they stand. A first record bumps
        // PokemonFound and submits it when a leaderboard id is set; later records increment the
        // per-index count.
        if (!PlayerPrefs.HasKey("PokemonEvo1_" + lv3Direct.currentMonsterEvo1))
        {
            if (PlayerPrefs.HasKey("PokemonFound"))
            {
                PlayerPrefs.SetInt("PokemonFound", PlayerPrefs.GetInt("PokemonFound") + 1);
            }
            else
            {
                PlayerPrefs.SetInt("PokemonFound", 1);
            }

            PlayerPrefs.SetInt("PokemonEvo1_" + lv3Direct.currentMonsterEvo1, 1);
            if(Googleid.leaderboard_top_catch_pokemon!=null && Googleid.leaderboard_top_catch_pokemon != string.Empty)
            {
                pj.AddScore(PlayerPrefs.GetInt("PokemonFound"), Googleid.leaderboard_top_catch_pokemon);
            }
        }
        else
        {
            PlayerPrefs.SetInt("PokemonEvo1_" + lv3Direct.currentMonsterEvo1, PlayerPrefs.GetInt("PokemonEvo1_" + lv3Direct.currentMonsterEvo1) + 1);
        }
        if (!PlayerPrefs.HasKey("PokemonEvo2_" + lv3Direct.currentMonsterEvo2))
        {
            if (PlayerPrefs.HasKey("PokemonFound"))
            {
                PlayerPrefs.SetInt("PokemonFound", PlayerPrefs.GetInt("PokemonFound") + 1);
            }
            else
            {
                PlayerPrefs.SetInt("PokemonFound", 1);
            }
            if (Googleid.leaderboard_top_catch_pokemon != null && Googleid.leaderboard_top_catch_pokemon != string.Empty)
            {
                pj.AddScore(PlayerPrefs.GetInt("PokemonFound"), Googleid.leaderboard_top_catch_pokemon);
            }
            PlayerPrefs.SetInt("PokemonEvo2_" + lv3Direct.currentMonsterEvo2, 1);
        }
        else
        {
            PlayerPrefs.SetInt("PokemonEvo2_" + lv3Direct.currentMonsterEvo2, PlayerPrefs.GetInt("PokemonEvo2_" + lv3Direct.currentMonsterEvo2) + 1);
        }
        lv3Direct.tv.sc.AddScore(scoreEvo, transform.position);
        numberevoled++;




        // Checked only when the count is exactly 5 or 10. Unlocking needs pj online, and the saved
        // key stops further requests.
        if (numberevoled == 5 )
        {
            if (!PlayerPrefs.HasKey(Googleid.achievement_evolution_5_pokemons))
            {
                if (pj.isOnline())
                {
                    pj.UnlockAchievement(Googleid.achievement_evolution_5_pokemons);
                    PlayerPrefs.SetInt(Googleid.achievement_evolution_5_pokemons, 1);
                }
            }
        }
        else
        if (numberevoled == 10)
        {
            if (!PlayerPrefs.HasKey(Googleid.achievement_evolution_10_pokemons))
            {
                if (pj.isOnline())
                {
                    pj.UnlockAchievement(Googleid.achievement_evolution_10_pokemons);
                    PlayerPrefs.SetInt(Googleid.achievement_evolution_10_pokemons, 1);
                }
            }
        }
    }


    public void randomMap()
    {
        // countTime marks when the spin ends; it also gates the deltaRun growth in Update.
        countTime = timeRun + Time.time;

        StartCoroutine(Delay(deltaRun));
    }


}
