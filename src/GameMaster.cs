/*
 * Saves, restores and clears per-level progress in PlayerPrefs, and also drives the help panel,
 * the rate panel and a delayed scene load. Shared keys carry the scene build index as a suffix,
 * and a switch on that index picks the level-specific keys for levels 1 to 11. SaveData first
 * clears a level's keys through DeleteDataByLevel, then rewrites them through SaveDataByLevel and
 * sets a continueMode flag. On the next load of that scene, Awake sees the flag and leaves
 * haveLoadData false, so the first Update calls LoadData, which restores the shared values, swaps
 * in the saved ball and calls LoadDataByLevel. DeleteData resets the shared keys and removes the
 * flag, so no restore follows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameMaster : MonoBehaviour
{
    /// <summary>
    /// LoadData indexes this array from 0 to 3. For a saved count n it keeps balls[n] as the live
    /// ball and destroys the entries above n, so the array needs at least four entries whenever a
    /// count of 0 to 3 is restored.
    /// </summary>
    public GameObject[] balls;
    /// <summary>
    /// Start sets this to balls.Length, and LoadData replaces it with the saved NumberBall value.
    /// SaveData writes it back, and DeleteData stores 4 in its place.
    /// </summary>
    public int numberBall;
    private LoadingScreen ld;
    public GameObject helpPanel, ratePanel;
    public PluginJava pj;
    public Score sc;
    public SoundManager sm;

    /// <summary>
    /// Holds the most recently awakened instance. The level 11 restore reads dp.ball through it.
    /// </summary>
    public static GameMaster Instance;
    /// <summary>
    /// When ticked in the Inspector, every PlayerPrefs key is wiped in Awake. The wipe happens
    /// after continueMode has already been read into haveLoadData.
    /// </summary>
    public bool deleteAllPlayerPrefs;
    public Diepoint dp;

    /// <summary>
    /// Build index of the active scene. It selects the case in each per-level switch and is
    /// appended to the shared keys, so level 3 uses Score3, NumberBall3 and BallBonus3.
    /// </summary>
    public int levelIndex;

    /// <summary>
    /// False means a restore is pending. Update then runs LoadData once and sets the flag to true.
    /// </summary>
    public bool haveLoadData;
    private void Awake()
    {
        levelIndex = SceneManager.GetActiveScene().buildIndex;
        // A stored continueMode of 1, which SaveData writes, leaves haveLoadData false so Update
        // restores the save. Any other stored value, or a missing key, sets it true and skips the
        // restore.
        if (PlayerPrefs.HasKey("continueMode" + levelIndex)) haveLoadData = PlayerPrefs.GetInt("continueMode" + levelIndex) == 1 ? false : true;
        else
        {
            haveLoadData = true;
        }
        if (deleteAllPlayerPrefs) PlayerPrefs.DeleteAll();
        Instance = this;
        Application.targetFrameRate = 60;
        // pj, sc and sm are looked up in Awake. ld and dp are only found in Start.
        pj = Camera.main.GetComponent<PluginJava>();
        sc = FindObjectOfType<Score>();
        sm = FindObjectOfType<SoundManager>();
    }
    private void Start()
    {
        // The panel stays visible until HelpPanel stores haveHelp. Only the presence of that key
        // is checked, not its value.
        if (helpPanel)
        {
            if (PlayerPrefs.HasKey("haveHelp"))
            {
                helpPanel.SetActive(false);
            }
            else
            {
                helpPanel.SetActive(true);
            }
        }
        // The full ball count is the default here, and LoadData may overwrite it from the save.
        numberBall = balls.Length;
        ld = FindObjectOfType<LoadingScreen>();
        // dp is assigned here in Start, and both LoadData and LoadDataByLevel dereference it.
        // Running the restore from Update guarantees this assignment has already happened.
        dp = FindObjectOfType<Diepoint>();
    }
    private void Update()
    {
        // The pending restore runs on the first frame after Start. Both branches set haveLoadData
        // to true, so it runs at most once unless something clears the flag again.
        if(!haveLoadData)
        {
            // In multimode the save is not applied, but the flag is still set so this check stops
            // firing.
            if(PluginService.Instance.multimode)
            {
                haveLoadData =true;
            }
            else
            {
                LoadData();
                haveLoadData =true;
            }   
        }
    }
    /// <summary>
    /// Hides the help panel and records haveHelp, so Start keeps the panel hidden on later loads.
    /// </summary>
    public void HelpPanel()
    {
        sm.PlaySound(sm.clickSound, sm.volumeSound);
        helpPanel.SetActive(false);
        PlayerPrefs.SetInt("haveHelp", 1);
    }
    /// <summary>
    /// Records haveRate after the rate action. RateLate closes the panel and shows the same object,
    /// but stores nothing.
    /// </summary>
    public void RateNow()
    {
        sm.PlaySound(sm.clickSound, sm.volumeSound);
        pj.RateButton();
        ratePanel.SetActive(false);
        sc.hs.SetActive(true);
        PlayerPrefs.SetInt("haveRate", 1);
    }

    public void RateLate()
    {
        sm.PlaySound(sm.clickSound, sm.volumeSound);
        ratePanel.SetActive(false);
        sc.hs.SetActive(true);
    }
    /// <summary>
    /// ld is only found in Start and stays null when the scene has no LoadingScreen, so the loading
    /// flag is set only when one exists.
    /// </summary>
    public void LevelLoad(int lv)
    {
        if (ld != null)
        {
            ld.isLoading = true;
        }
        // The requested build index is loaded after a 3 second wait.
        StartCoroutine(Delay(3f, lv));
    }

    IEnumerator Delay(float delay, int scene)
    {
        // WaitForSeconds counts scaled time. A lower Time.timeScale stretches the wait, and a
        // timeScale of 0 stops it from ending.
        yield return new WaitForSeconds(delay);
        // The loop yields each frame until the load completes. In the default single mode the new
        // scene replaces the current one, including this object.
        AsyncOperation async = SceneManager.LoadSceneAsync(scene);

        while (!async.isDone)
        {
            yield return null;
        }
    }

    /// <summary>
    /// Writes the current level's state and marks it for continuation. In multimode it does
    /// nothing.
    /// </summary>
    public void SaveData()
    {
        if(PluginService.Instance.multimode)
        {
            //Nothing to do here
        }
        else
        {
            // The score is stored as a string in both cases. LoadData reads score_ex back with
            // Convert.ToInt64 and score with int.Parse, so score_larger must have the same value
            // at load time as at save time.
            if (sc.score_larger)
            {
                PlayerPrefs.SetString("Score" + levelIndex, sc.score_ex + "");
            }
            else
            {
                PlayerPrefs.SetString("Score" + levelIndex, sc.score + "");
            }
            PlayerPrefs.SetInt("NumberBall" + levelIndex, numberBall);
            // With isBallBonus set, the stored count is one higher than isBallBonusCount; a count
            // of 1 with the flag set stores 2. LoadDataByLevel later caps the restored count for
            // most levels.
            if (dp.isBallBonus) PlayerPrefs.SetInt("BallBonus" + levelIndex, dp.isBallBonusCount + 1);
            else
            {
                PlayerPrefs.SetInt("BallBonus" + levelIndex, dp.isBallBonusCount);
            }
            // Clearing before writing matters for indexed keys. If level 3 once saved
            // numberCatched_0 to _4 and the list now holds 2 entries, the old _2 to _4 are
            // removed, so the loader's scan stops after 2. Flags such as X2_3 are only written
            // when true, so this delete is also what makes a cleared flag read as absent.
            DeleteDataByLevel(levelIndex);
            SaveDataByLevel(levelIndex);
            // Awake checks this key on the next load of the scene to decide whether LoadData runs.
            PlayerPrefs.SetInt("continueMode" + levelIndex, 1);
            // SaveDataByLevel has already called Save once at the end of its switch. This call
            // also covers the continueMode key written just above.
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// Restores the shared values first, then swaps the ball, then applies the per-level state,
    /// which may move or lock the ball that was just swapped in.
    /// </summary>
    public void LoadData()
    {
        if(PluginService.Instance.multimode)
        {
            //Nothing to do here 
        }
        else
        {
            // A stored string that is not a valid number makes Convert.ToInt64 or int.Parse throw,
            // and the throw stops the rest of the restore.
            if (PlayerPrefs.HasKey("Score" + levelIndex))
            {
                if (sc.score_larger) sc.score_ex = Convert.ToInt64(PlayerPrefs.GetString("Score" + levelIndex));
                else
                {
                    sc.score = int.Parse(PlayerPrefs.GetString("Score" + levelIndex));
                }
            }
            if (PlayerPrefs.HasKey("NumberBall" + levelIndex))
            {
                numberBall = PlayerPrefs.GetInt("NumberBall" + levelIndex);
            }

            // Only counts 0 to 3 swap balls; 4, the DeleteData value, leaves the scene's balls
            // alone. For a saved count of 2, balls[2] moves to the current ball's position, is
            // made non-kinematic and becomes dp.ball and dp.sp.ball. The old dp.ball is destroyed,
            // balls[3] is destroyed, and balls[0] and balls[1] remain.
            if (numberBall >= 0)
            {
                if (numberBall == 3)
                {
                    // The replacement takes the position of the ball it replaces, and setting
                    // isKinematic to false hands it back to the physics engine.
                    balls[3].transform.position = dp.ball.transform.position;
                    balls[3].GetComponent<Rigidbody2D>().isKinematic = false;
                    Destroy(dp.ball);
                    dp.ball = balls[3];
                    dp.sp.ball = dp.ball;
                }
                else if (numberBall == 2)
                {
                    balls[2].transform.position = dp.ball.transform.position;
                    balls[2].GetComponent<Rigidbody2D>().isKinematic = false;
                    Destroy(dp.ball);
                    dp.ball = balls[2];
                    dp.sp.ball = dp.ball;
                    Destroy(balls[3]);
                }
                else if (numberBall == 1)
                {
                    balls[1].transform.position = dp.ball.transform.position;
                    balls[1].GetComponent<Rigidbody2D>().isKinematic = false;
                    Destroy(dp.ball);
                    dp.ball = balls[1];
                    dp.sp.ball = dp.ball;
                    Destroy(balls[3]);
                    Destroy(balls[2]);
                }
                else if (numberBall == 0)
                {
                    balls[0].transform.position = dp.ball.transform.position;
                    balls[0].GetComponent<Rigidbody2D>().isKinematic = false;
                    Destroy(dp.ball);
                    dp.ball = balls[0];
                    dp.sp.ball = dp.ball;
                    Destroy(balls[3]);
                    Destroy(balls[2]);
                    Destroy(balls[1]);
                }
            }
            // BallBonus is copied as stored here, and LoadDataByLevel then caps it for most
            // levels.
            if (PlayerPrefs.HasKey("BallBonus" + levelIndex))
            {
                dp.isBallBonusCount = PlayerPrefs.GetInt("BallBonus" + levelIndex);
            }
            // The per-level restore runs before sc.UpdateScoreUI, so the multiplier flags and
            // scores it sets are already in place when that call happens.
            LoadDataByLevel(levelIndex);
            sc.UpdateScoreUI();
        }  
    }
    /// <summary>
    /// Resets the shared keys and removes continueMode, so the next Awake leaves haveLoadData true
    /// and nothing is restored. These writes are not followed by a PlayerPrefs.Save call in this
    /// method.
    /// </summary>
    public void DeleteData()
    {
        if(PluginService.Instance.multimode)
        {
            //Nothing to do here 
        }
        else
        {

            Debug.Log("Delete");
            // Both branches store "0", and both int.Parse and Convert.ToInt64 accept that value.
            if (sc.score_larger)
            {
                PlayerPrefs.SetString("Score" + levelIndex, "0");
            }
            else
            {
                PlayerPrefs.SetString("Score" + levelIndex, "0");
            }
            // 4 lies outside the 0 to 3 range that LoadData swaps on, so a reset level keeps all
            // of its balls.
            PlayerPrefs.SetInt("NumberBall" + levelIndex, 4);
            PlayerPrefs.SetInt("BallBonus" + levelIndex, 0);
            DeleteDataByLevel(levelIndex);
            PlayerPrefs.DeleteKey("continueMode" + levelIndex);
        }
    }
    /// <summary>
    /// Removes or zeroes the keys that SaveDataByLevel writes for the given level. SaveData calls
    /// it just before saving, and DeleteData calls it on reset. A level with no case, such as 0 or
    /// 12, leaves PlayerPrefs unchanged. Several cases look up scene objects to learn how many
    /// indexed keys exist, so they need that level's scene to be loaded.
    /// </summary>
    void DeleteDataByLevel(int level)
    {
        switch(level)
        {
            case 1:
                // The key count comes from the current array lengths, so keys at indices beyond
                // the present arrays are not removed.
                LuckyString lk = FindObjectOfType<LuckyString>();
                // Extra-ball flags are zeroed rather than deleted. The loaders read them with
                // GetInt, which also returns 0 for a missing key, so either way they restore as
                // false.
                PlayerPrefs.SetInt("haveExtraballX2", 0);
                PlayerPrefs.SetInt("haveExtraballX4", 0);
                for (int i = 0; i < lk.pbInt.Length; i++)
                {
                    PlayerPrefs.DeleteKey("pbInt_" + i);
                }
                for (int i = 0; i < lk.fpInt.Length; i++)
                {
                    PlayerPrefs.DeleteKey("fpInt_" + i);
                }
                break;
            case 2:
                WordPokeMon lv2 = FindObjectOfType<WordPokeMon>();
                PlayerPrefs.SetInt("haveExtraballX2LV2", 0);
                PlayerPrefs.SetInt("haveExtraballX4LV2", 0);
                for (int i = 0; i < lv2.checkWord.Length; i++)
                {
                    PlayerPrefs.DeleteKey("checkWord_" + i);
                }
                break;
            case 3:
                PlayerPrefs.SetInt("haveExrtaBallX2LV3", 0);
                PlayerPrefs.SetInt("haveExrtaBallX4LV3", 0);
                PlayerPrefs.SetInt("haveExrtaBallX6LV3", 0);
                PlayerPrefs.DeleteKey("haveFinishTravel");
                // These flags are deleted rather than zeroed because SaveDataByLevel writes them
                // only when true, and LoadDataByLevel treats their mere presence as true.
                // levelIndex here equals level, since both callers pass levelIndex.
                PlayerPrefs.DeleteKey("X2_" + levelIndex);
                PlayerPrefs.DeleteKey("X4_" + levelIndex);
                PlayerPrefs.DeleteKey("X6_" + levelIndex);
                // count walks travelSmalls_0, _1 and onward, stopping at the first missing index,
                // so keys after a gap are left in place. It is reset to 0 on each exit so the next
                // scan also starts at index 0.
                int count = 0;
                while (true)
                {
                    if (PlayerPrefs.HasKey("travelSmalls_" + count))
                    {
                        PlayerPrefs.DeleteKey("travelSmalls_" + count);
                        count++;
                    }
                    else
                    {
                        count = 0;
                        break;
                    }
                }
                // currentMap is removed between the scans, and count is already back at 0 from the
                // loop above.
                PlayerPrefs.DeleteKey("currentMap");
                while (true)
                {
                    if (PlayerPrefs.HasKey("numberCatched_" + count))
                    {
                        PlayerPrefs.DeleteKey("numberCatched_" + count);
                        count++;
                    }
                    else
                    {
                        count = 0;
                        break;
                    }
                }
                while (true)
                {
                    if (PlayerPrefs.HasKey("numberEvo1_" + count))
                    {
                        PlayerPrefs.DeleteKey("numberEvo1_" + count);
                        count++;
                    }
                    else
                    {
                        count = 0;
                        break;
                    }
                }
                while (true)
                {
                    if (PlayerPrefs.HasKey("numberEvo2_" + count))
                    {
                        PlayerPrefs.DeleteKey("numberEvo2_" + count);
                        count++;
                    }
                    else
                    {
                        count = 0;
                        break;
                    }
                }
                // Every catch and evolution key is removed, so after SaveDataByLevel runs only the
                // branch it writes is present. The loader chooses which state to restore with
                // HasKey.
                PlayerPrefs.DeleteKey("catchEm_");// Dang bat
                PlayerPrefs.DeleteKey("currentMonster");
                PlayerPrefs.DeleteKey("countCollider");
                PlayerPrefs.DeleteKey("CatChEmfillAmount");
                PlayerPrefs.DeleteKey("evolution_");
                PlayerPrefs.DeleteKey("canEvolution1_");
                PlayerPrefs.DeleteKey("currentMonsterEvo1");
                PlayerPrefs.DeleteKey("Evol1FillAmount");
                PlayerPrefs.DeleteKey("canEvolution2_");
                PlayerPrefs.DeleteKey("currentMonsterEvo2");
                PlayerPrefs.DeleteKey("Evol2FillAmount");
                break;
            case 4:
                // Level 4 clears its saved level number, block list and multiplier flags. The
                // multiplier keys are deleted because the loader treats their presence as set.
                PlayerPrefs.DeleteKey("CurrentLevel");
                PlayerPrefs.DeleteKey("blocks");
                PlayerPrefs.DeleteKey("X2_" + levelIndex);
                PlayerPrefs.DeleteKey("X4_" + levelIndex);
                PlayerPrefs.DeleteKey("X6_" + levelIndex);
                PlayerPrefs.DeleteKey("X8_" + levelIndex);
                PlayerPrefs.SetInt("haveExrtaBallX2LV4", 0);
                PlayerPrefs.SetInt("haveExrtaBallX4LV4", 0);
                PlayerPrefs.SetInt("haveExrtaBallX6LV4", 0);
                PlayerPrefs.SetInt("haveExrtaBallX8LV4", 0);
                break;
            case 5:
                PlayerPrefs.DeleteKey("DollarFill");
                PlayerPrefs.DeleteKey("JackpotCount");
                // Level 5 keys have no underscore, so X8 with level index 5 gives X85, which
                // matches what SaveDataByLevel writes for this level.
                PlayerPrefs.DeleteKey("X8" + levelIndex);
                PlayerPrefs.DeleteKey("X6" + levelIndex);
                PlayerPrefs.DeleteKey("X4" + levelIndex);
                PlayerPrefs.DeleteKey("X2" + levelIndex);
                break;
            case 6:
                // lv6 is used here only for the length of storeMissNumber.
                CircleLv6 lv6 = FindObjectOfType<CircleLv6>();
                PlayerPrefs.SetInt("haveExrtaBallX2LV6", 0);
                PlayerPrefs.SetInt("haveExrtaBallX3LV6", 0);
                PlayerPrefs.SetInt("haveExrtaBallX4LV6", 0);
                PlayerPrefs.SetInt("haveExrtaBallX5LV6", 0);
                PlayerPrefs.SetInt("haveExrtaBallX6LV6", 0);
                PlayerPrefs.SetInt("haveExrtaBallX7LV6", 0);
                PlayerPrefs.SetInt("haveExrtaBallX8LV6", 0);
                PlayerPrefs.SetInt("haveExrtaBallX9LV6", 0);
                PlayerPrefs.SetInt("haveExrtaBallX10LV6", 0);
                if (lv6.storeMissNumber.Length > 0)
                {
                    for (int i = 0; i < lv6.storeMissNumber.Length; i++)
                    {
                        // The keys are storeMissNumber0, storeMissNumber1 and onward, with no
                        // separator.
                        PlayerPrefs.DeleteKey("storeMissNumber" + i);
                    }
                }
                break;
            case 7:
                // Both key strings must match the save and load code character for character,
                // including LevelSccore.
                PlayerPrefs.DeleteKey("score2048");
                PlayerPrefs.DeleteKey("LevelSccore");
                break;
            case 8:
                // Level 8 keys carry no level number in their names.
                PlayerPrefs.DeleteKey("HeartCount_");
                PlayerPrefs.DeleteKey("SkullCount_");
                PlayerPrefs.DeleteKey("StarCount_");
                PlayerPrefs.DeleteKey("X2Count_");
                PlayerPrefs.DeleteKey("X4Count_");
                PlayerPrefs.DeleteKey("X6Count_");
                PlayerPrefs.DeleteKey("_X2_");
                PlayerPrefs.DeleteKey("_X4_");
                PlayerPrefs.DeleteKey("_X6_");
                PlayerPrefs.SetInt("haveExrtaBallX2LV8", 0);
                PlayerPrefs.SetInt("haveExrtaBallX4LV8", 0);
                PlayerPrefs.SetInt("haveExrtaBallX6LV8", 0);
                break;
            case 9:
                // Each LuckyText is handled by its multiScoreValue: 2 uses the intStrings2_ keys
                // and 4 uses intStrings4_. Objects with any other value are skipped.
                LuckyText[] lks = FindObjectsOfType<LuckyText>();
                foreach (LuckyText item in lks)
                {
                    if (item.multiScoreValue == 2)
                    {
                        PlayerPrefs.SetInt("haveExrtaBall2LV9", 0);

                        for (int i = 0; i < item.intStrings.Length; i++)
                        {
                            PlayerPrefs.DeleteKey("intStrings2_" + i);
                        }
                    }
                    else if (item.multiScoreValue == 4)
                    {
                        PlayerPrefs.SetInt("haveExrtaBall4LV9", 0);

                        for (int i = 0; i < item.intStrings.Length; i++)
                        {
                            PlayerPrefs.DeleteKey("intStrings4_" + i);
                        }
                    }
                }
                // Only the key set for the current modePlay is removed, so keys saved under the
                // other mode stay in PlayerPrefs.
                SantaClauseMove s6movess = FindObjectOfType<SantaClauseMove>();
                PlayerPrefs.SetInt("haveExrtaBall6LV9", 0);
                if (s6movess.modePlay)
                {
                    for (int i = 0; i < s6movess.itemsDropSanta.Length; i++)
                    {
                        PlayerPrefs.DeleteKey("Santa1_" + i);
                    }
                    for (int i = 0; i < s6movess.itemsDropColorSanta.Length; i++)
                    {
                        PlayerPrefs.DeleteKey("Santa1Color_" + i);
                    }
                }
                else if (!s6movess.modePlay)
                {
                    for (int i = 0; i < s6movess.itemsDrop.Length; i++)
                    {
                        PlayerPrefs.DeleteKey("Santa0_" + i);
                    }
                    for (int i = 0; i < s6movess.itemsDropColor.Length; i++)
                    {
                        PlayerPrefs.DeleteKey("Santa0Color_" + i);
                    }
                }
                break;
            case 10:
                LightTargetsJackpot ltj = FindObjectOfType<LightTargetsJackpot>();
                PlayerPrefs.SetInt("haveExrtaBallX2LV10", 0);
                PlayerPrefs.SetInt("haveExrtaBallX4LV10", 0);
                // The number of X4Anim_ keys removed follows itemObject.Length in the loaded
                // scene.
                if (ltj.itemObject.Length > 0)
                {
                    for (int i = 0; i < ltj.itemObject.Length; i++)
                    {
                        PlayerPrefs.DeleteKey("X4Anim_" + i);
                    }
                }

                // cp supplies the number of X6Anim_ keys to remove.
                ChangebackgroundPoint cp = FindObjectOfType<ChangebackgroundPoint>();
                PlayerPrefs.SetInt("haveExrtaBallX6LV10", 0);
                if (cp.cirBallPos.Length > 0)
                {
                    for (int i = 0; i < cp.cirBallPos.Length; i++)
                    {
                        PlayerPrefs.DeleteKey("X6Anim_" + i);
                    }
                }
                PlayerPrefs.DeleteKey("_X2_10");
                PlayerPrefs.DeleteKey("_X4_10");
                PlayerPrefs.DeleteKey("_X6_10");
                break;
            case 11:
                LuclacDongho lldh = FindObjectOfType<LuclacDongho>();
                PlayerPrefs.SetInt("haveExrtaBallX2LV11", 0);
                PlayerPrefs.SetInt("haveExrtaBallX4LV11", 0);
                for (int i = 0; i < lldh.checkTime.Length; i++)
                {
                    // Level 11 writes defaults instead of deleting. checkTime 0, XScore 1,
                    // lockedBall 0 and timeCheck 0 are the same values LoadDataByLevel falls back
                    // to when these keys are missing.
                    PlayerPrefs.SetInt("lldh_checkTime_" + i, 0);
                }
                PlayerPrefs.SetInt("XScore", 1);
                PlayerPrefs.SetInt("lblv11.lockedBall", 0);
                PlayerPrefs.SetFloat("lks.timeCheck", 0);
                RandomScore rs = FindObjectOfType<RandomScore>();
                PlayerPrefs.SetInt("haveExrtaBallX6LV11", 0);
                PlayerPrefs.SetInt("_X2_11", 0);
                PlayerPrefs.SetInt("_X4_11", 0);
                PlayerPrefs.SetInt("_X6_11", 0);
                break;
        }
    }
    /// <summary>
    /// Writes the live state of the given level's scene objects. Because SaveData has already
    /// cleared the same keys, true-only flags and indexed lists end up matching the current state
    /// exactly. One PlayerPrefs.Save call follows the switch.
    /// </summary>
    void SaveDataByLevel(int level)
    {
        switch (level)
        {
            case 1:
                LuckyString lk = FindObjectOfType<LuckyString>();
                for (int i = 0; i < lk.pbInt.Length; i++)
                {
                    // Each pbInt and fpInt entry goes to its own key, such as pbInt_0 and pbInt_1.
                    PlayerPrefs.SetInt("pbInt_" + i, lk.pbInt[i]);
                }
                for (int i = 0; i < lk.fpInt.Length; i++)
                {
                    PlayerPrefs.SetInt("fpInt_" + i, lk.fpInt[i]);
                }
                // Booleans are stored as 1 or 0 throughout, and the loaders compare with 1, so any
                // other value reads as false. Levels 1 and 2 use the haveExtraball key spelling,
                // while the other levels use haveExrtaBall, and each loader must use its level's
                // spelling.
                PlayerPrefs.SetInt("haveExtraballX2", lk.haveExtraballX2 ? 1 : 0);
                PlayerPrefs.SetInt("haveExtraballX4", lk.haveExtraballX4 ? 1 : 0);
                break;
            case 2:
                WordPokeMon lv2 = FindObjectOfType<WordPokeMon>();
                for (int i = 0; i < lv2.checkWord.Length; i++)
                {
                    PlayerPrefs.SetInt("checkWord_" + i, lv2.checkWord[i]);
                }
                PlayerPrefs.SetInt("haveExtraballX2LV2", lv2.haveExtraBallX2LV2 ? 1 : 0);
                PlayerPrefs.SetInt("haveExtraballX4LV2", lv2.haveExtraBallX4LV2 ? 1 : 0);
                break;
            case 3:
                TRAVEL tv = FindObjectOfType<TRAVEL>();
                PlayerPrefs.SetInt("haveExrtaBallX2LV3", tv.haveExrtaBallX2LV3 ? 1 : 0);
                PlayerPrefs.SetInt("haveExrtaBallX4LV3", tv.haveExrtaBallX4LV3 ? 1 : 0);
                PlayerPrefs.SetInt("haveExrtaBallX6LV3", tv.haveExrtaBallX6LV3 ? 1 : 0);
                // There are two save shapes. While the travel is unfinished, only the colour state
                // of travelSmalls is stored. Once it is finished, the map, multiplier flags, lists
                // and catch or evolution state are stored instead.
                if (tv && !tv.haveFinishTravel)
                {
                    PlayerPrefs.SetInt("haveFinishTravel", 0);
                    for (int i = 0; i < tv.travelSmalls.Length; i++)
                    {
                        // An entry counts as done when its colour equals colorChange exactly, and
                        // the loader recolours every entry stored as 1.
                        PlayerPrefs.SetInt("travelSmalls_" + i, tv.travelSmalls[i].color == tv.colorChange ? 1 : 0);
                    }
                }
                else if (tv && tv.haveFinishTravel)
                {
                    PlayerPrefs.SetInt("haveFinishTravel", 1);
                    //Lvl3 maps
                    PlayerPrefs.SetInt("currentMap", tv.lv3Maps.currentMap);
                    // Each flag is written only when true. A false flag leaves its key absent
                    // after the earlier delete, and the loader tests with HasKey.
                    if (tv.sc.x2) PlayerPrefs.SetInt("X2_" + levelIndex, 1);
                    if (tv.sc.x4) PlayerPrefs.SetInt("X4_" + levelIndex, 1);
                    if (tv.sc.x6) PlayerPrefs.SetInt("X6_" + levelIndex, 1);
                    // Lists are written at consecutive indices from 0, so the loader's scan reads
                    // them back up to the first missing index.
                    if (tv.numberCatched.Count > 0)
                    {
                        for (int i = 0; i < tv.numberCatched.Count; i++)
                        {
                            PlayerPrefs.SetInt("numberCatched_" + i, tv.numberCatched[i]);
                        }
                    }
                    if (tv.numberEvo1.Count > 0)
                    {
                        for (int i = 0; i < tv.numberEvo1.Count; i++)
                        {
                            PlayerPrefs.SetInt("numberEvo1_" + i, tv.numberEvo1[i]);
                        }
                    }
                    if (tv.numberEvo2.Count > 0)
                    {
                        for (int i = 0; i < tv.numberEvo2.Count; i++)
                        {
                            PlayerPrefs.SetInt("numberEvo2_" + i, tv.numberEvo2[i]);
                        }
                    }

                    // Catch state takes priority over evolution. The keys of the unused state are
                    // deleted, so at most one of catchEm_ and evolution_ remains.
                    if (tv.lv3Maps.lv3Direct.catchEm)
                    {
                        PlayerPrefs.SetInt("catchEm_", 1);
                        PlayerPrefs.DeleteKey("evolution_");
                        PlayerPrefs.SetInt("currentMonster", tv.lv3Maps.lv3Direct.currentMonster);
                        // When a pokemon object exists, its countCollider is saved and the fill
                        // key removed. Otherwise the fill amount is saved and countCollider
                        // removed. The loader checks countCollider first and falls back to
                        // CatChEmfillAmount.
                        if (tv.lv3Maps.pokemon != null)
                        {
                            PlayerPrefs.SetInt("countCollider", tv.lv3Maps.pokemon.GetComponent<MonstersLV3>().countCollider);
                            PlayerPrefs.DeleteKey("CatChEmfillAmount");
                        }
                        else
                        {
                            PlayerPrefs.DeleteKey("countCollider");
                            PlayerPrefs.SetFloat("CatChEmfillAmount", tv.lv3Maps.imgOn.fillAmount);
                        }
                    }
                    else if (tv.lv3Maps.lv3Direct.evolution == true)
                    {
                        PlayerPrefs.DeleteKey("catchEm_");
                        PlayerPrefs.SetInt("evolution_", 1);
                        // Evolution stages 1 and 2 are exclusive: the other stage's keys are
                        // deleted. Both stages save the same imgOnEvo fill amount, each under its
                        // own key.
                        if (tv.lv3Maps.lv3Direct.canEvolution1)
                        {
                            PlayerPrefs.SetInt("canEvolution1_", 1);
                            PlayerPrefs.DeleteKey("canEvolution2_");
                            PlayerPrefs.DeleteKey("currentMonsterEvo2");
                            PlayerPrefs.DeleteKey("Evol2FillAmount");
                            PlayerPrefs.SetInt("currentMonsterEvo1", tv.lv3Maps.lv3Direct.currentMonsterEvo1);
                            PlayerPrefs.SetFloat("Evol1FillAmount", tv.lv3Maps.imgOnEvo.fillAmount);
                        }
                        else if (tv.lv3Maps.lv3Direct.canEvolution2)
                        {
                            PlayerPrefs.DeleteKey("canEvolution1_");
                            PlayerPrefs.DeleteKey("currentMonsterEvo1");
                            PlayerPrefs.DeleteKey("Evol1FillAmount");
                            PlayerPrefs.SetInt("canEvolution2_", 1);
                            PlayerPrefs.SetInt("currentMonsterEvo2", tv.lv3Maps.lv3Direct.currentMonsterEvo2);
                            PlayerPrefs.SetFloat("Evol2FillAmount", tv.lv3Maps.imgOnEvo.fillAmount);
                        }
                    }
                    else
                    {
                        PlayerPrefs.DeleteKey("evolution_");
                        PlayerPrefs.DeleteKey("catchEm_");
                    }
                }
                break;
            case 4:
                // rd4 supplies the extra-ball flags and the current level number, while the block
                // layout comes from the object named Grid.
                ReadDataLv4 rd4 = FindObjectOfType<ReadDataLv4>();
                PlayerPrefs.SetInt("haveExrtaBallX2LV4", rd4.haveExtraBallX2LV4 ? 1 : 0);
                PlayerPrefs.SetInt("haveExrtaBallX4LV4", rd4.haveExtraBallX4LV4 ? 1 : 0);
                PlayerPrefs.SetInt("haveExrtaBallX6LV4", rd4.haveExtraBallX6LV4 ? 1 : 0);
                PlayerPrefs.SetInt("haveExrtaBallX8LV4", rd4.haveExtraBallX8LV4 ? 1 : 0);
                // The block list joins the Grid's child names with a leading comma, so children
                // named 3 and 7 give ",3,7". The loader parses each name with int.Parse, so the
                // names must be integers.
                GameObject par = GameObject.Find("Grid");
                PlayerPrefs.SetInt("CurrentLevel", rd4.currentLevel);
                string s = string.Empty;
                foreach (Transform childObject in par.transform)
                {
                    GameObject childObject2 = childObject.gameObject;
                    Transform thisChild = childObject2.transform;
                    if (thisChild.gameObject != par.transform.gameObject)
                    {
                        s = s + "," + thisChild.name;
                    }
                }
                PlayerPrefs.SetString("blocks", s);
                // Each multiplier flag is written only when set, so on load the presence of its
                // key means true.
                if (sc.x2)
                {
                    PlayerPrefs.SetInt("X2_" + levelIndex, 1);
                }
                if (sc.x4)
                {
                    PlayerPrefs.SetInt("X4_" + levelIndex, 1);
                }
                if (sc.x6)
                {
                    PlayerPrefs.SetInt("X6_" + levelIndex, 1);
                }
                if (sc.x8)
                {
                    PlayerPrefs.SetInt("X8_" + levelIndex, 1);
                }
                break;
            case 5:
                DollarFill df = FindObjectOfType<DollarFill>();
                if (df)
                {
                    PlayerPrefs.SetFloat("DollarFill", df.img.fillAmount);
                }
                // DollarFill, Jackpot and ManagerScript are each optional here, and a missing one
                // skips its keys. The multiplier keys are written only when a ManagerScript
                // exists.
                Jackpot jp = FindObjectOfType<Jackpot>();
                if (jp)
                {
                    PlayerPrefs.SetInt("JackpotCount", jp.count);
                }
                ManagerScript ms = FindObjectOfType<ManagerScript>();
                if (ms)
                {
                    // Only the highest active multiplier is saved, checked from x8 down. With x6
                    // and x2 both set, only X65 is written.
                    if (sc.x8)
                    {
                        PlayerPrefs.SetInt("X8" + levelIndex, 1);
                    }
                    else if (sc.x6)
                    {
                        PlayerPrefs.SetInt("X6" + levelIndex, 1);
                    }
                    else if (sc.x4)
                    {
                        PlayerPrefs.SetInt("X4" + levelIndex, 1);
                    }
                    else if (sc.x2)
                    {
                        PlayerPrefs.SetInt("X2" + levelIndex, 1);
                    }
                }
                break;
            case 6:
                CircleLv6 lv6 = FindObjectOfType<CircleLv6>();
                PlayerPrefs.SetInt("haveExrtaBallX2LV6", lv6.haveExtraBallX2LV6 ? 1 : 0);
                PlayerPrefs.SetInt("haveExrtaBallX3LV6", lv6.haveExtraBallX3LV6 ? 1 : 0);
                PlayerPrefs.SetInt("haveExrtaBallX4LV6", lv6.haveExtraBallX4LV6 ? 1 : 0);
                PlayerPrefs.SetInt("haveExrtaBallX5LV6", lv6.haveExtraBallX5LV6 ? 1 : 0);
                PlayerPrefs.SetInt("haveExrtaBallX6LV6", lv6.haveExtraBallX6LV6 ? 1 : 0);
                PlayerPrefs.SetInt("haveExrtaBallX7LV6", lv6.haveExtraBallX7LV6 ? 1 : 0);
                PlayerPrefs.SetInt("haveExrtaBallX8LV6", lv6.haveExtraBallX8LV6 ? 1 : 0);
                PlayerPrefs.SetInt("haveExrtaBallX9LV6", lv6.haveExtraBallX9LV6 ? 1 : 0);
                PlayerPrefs.SetInt("haveExrtaBallX10LV6", lv6.haveExtraBallX10LV6 ? 1 : 0);
                if (lv6.storeMissNumber.Length > 0)
                {
                    for (int i = 0; i < lv6.storeMissNumber.Length; i++)
                    {
                        PlayerPrefs.SetInt("storeMissNumber" + i, lv6.storeMissNumber[i]);
                    }
                }
                break;
            case 7:
                MiniShoot ms7 = FindObjectOfType<MiniShoot>();
                // The score is saved as a string and read back with Convert.ToInt64.
                PlayerPrefs.SetString("score2048", ms7.score + "");
                PlayerPrefs.SetInt("LevelSccore", sc.subTimesMaxScore);
                break;
            case 8:
                HeartSkullStar hs8 = FindObjectOfType<HeartSkullStar>();
                PlayerPrefs.SetInt("haveExrtaBallX2LV8", hs8.haveExtraBallX2LV8 ? 1 : 0);
                PlayerPrefs.SetInt("haveExrtaBallX4LV8", hs8.haveExtraBallX4LV8 ? 1 : 0);
                PlayerPrefs.SetInt("haveExrtaBallX6LV8", hs8.haveExtraBallX6LV8 ? 1 : 0);
                PlayerPrefs.SetInt("HeartCount_", hs8.heartCount);
                PlayerPrefs.SetInt("SkullCount_", hs8.skullCount);
                PlayerPrefs.SetInt("StarCount_", hs8.starCount);
                PlayerPrefs.SetInt("X2Count_", hs8.x2Count);
                PlayerPrefs.SetInt("X4Count_", hs8.x4Count);
                PlayerPrefs.SetInt("X6Count_", hs8.x6Count);
                // Level 8 stores each multiplier as 0 or 1, so these keys exist after every save
                // and the loader reads their values.
                PlayerPrefs.SetInt("_X2_", sc.x2 ? 1 : 0);
                PlayerPrefs.SetInt("_X4_", sc.x4 ? 1 : 0);
                PlayerPrefs.SetInt("_X6_", sc.x6 ? 1 : 0);
                break;
            case 9:
                LuckyText[] lks = FindObjectsOfType<LuckyText>();
                foreach (LuckyText item in lks)
                {
                    if (item.multiScoreValue == 2)
                    {
                        PlayerPrefs.SetInt("haveExrtaBall2LV9", item.haveExtraball ? 1 : 0);

                        for (int i = 0; i < item.intStrings.Length; i++)
                        {
                            PlayerPrefs.SetInt("intStrings2_" + i, item.intStrings[i]);
                        }
                    }
                    else if (item.multiScoreValue == 4)
                    {
                        PlayerPrefs.SetInt("haveExrtaBall4LV9", item.haveExtraball ? 1 : 0);

                        for (int i = 0; i < item.intStrings.Length; i++)
                        {
                            PlayerPrefs.SetInt("intStrings4_" + i, item.intStrings[i]);
                        }
                    }
                }
                SantaClauseMove s6moves = FindObjectOfType<SantaClauseMove>();
                PlayerPrefs.SetInt("haveExrtaBall6LV9", s6moves.haveExtraball ? 1 : 0);
                // The item arrays for the current modePlay are saved as 1 where a slot still holds
                // an object and 0 where it is null. On load, a 0 calls the matching drop method
                // for that index.
                if (s6moves.modePlay)
                {
                    for (int i = 0; i < s6moves.itemsDropSanta.Length; i++)
                    {
                        if (s6moves.itemsDropSanta[i] != null)
                        {
                            PlayerPrefs.SetInt("Santa1_" + i, 1);
                        }
                        else
                        {
                            PlayerPrefs.SetInt("Santa1_" + i, 0);
                        }

                    }
                    for (int i = 0; i < s6moves.itemsDropColorSanta.Length; i++)
                    {
                        if (s6moves.itemsDropColorSanta[i] != null)
                        {
                            PlayerPrefs.SetInt("Santa1Color_" + i, 1);
                        }
                        else
                        {
                            PlayerPrefs.SetInt("Santa1Color_" + i, 0);
                        }
                    }
                }
                else if (!s6moves.modePlay)
                {
                    for (int i = 0; i < s6moves.itemsDrop.Length; i++)
                    {
                        if (s6moves.itemsDrop[i] != null)
                        {
                            PlayerPrefs.SetInt("Santa0_" + i, 1);
                        }
                        else
                        {
                            PlayerPrefs.SetInt("Santa0_" + i, 0);
                        }
                    }
                    for (int i = 0; i < s6moves.itemsDropColor.Length; i++)
                    {
                        if (s6moves.itemsDropColor[i] != null)
                        {
                            PlayerPrefs.SetInt("Santa0Color_" + i, 1);
                        }
                        else
                        {
                            PlayerPrefs.SetInt("Santa0Color_" + i, 0);
                        }
                    }
                }
                break;
            case 10:
                LightTargetsJackpot ltj = FindObjectOfType<LightTargetsJackpot>();
                PlayerPrefs.SetInt("haveExrtaBallX2LV10", ltj.haveExtraBallX2LV10 ? 1 : 0);
                PlayerPrefs.SetInt("haveExrtaBallX4LV10", ltj.haveExtraBallX4LV10 ? 1 : 0);
                if (ltj.itemObject.Length > 0)
                {
                    for (int i = 0; i < ltj.itemObject.Length; i++)
                    {
                        // An item counts as lit when its Animator is enabled; the loader
                        // re-enables those Animators and counts them.
                        PlayerPrefs.SetInt("X4Anim_" + i, ltj.itemObject[i].GetComponent<Animator>().enabled ? 1 : 0);
                    }
                }

                ChangebackgroundPoint cp = FindObjectOfType<ChangebackgroundPoint>();
                PlayerPrefs.SetInt("haveExrtaBallX6LV10", cp.haveExtraBallX6Lv10 ? 1 : 0);
                if (cp.cirBallPos.Length > 0)
                {
                    for (int i = 0; i < cp.cirBallPos.Length; i++)
                    {
                        // X6Anim_ records whether each cirBallPos object is active.
                        PlayerPrefs.SetInt("X6Anim_" + i, cp.cirBallPos[i].gameObject.activeSelf ? 1 : 0);
                    }
                }
                PlayerPrefs.SetInt("_X2_10", sc.x2 ? 1 : 0);
                PlayerPrefs.SetInt("_X4_10", sc.x4 ? 1 : 0);
                PlayerPrefs.SetInt("_X6_10", sc.x6 ? 1 : 0);
                break;
            case 11:
                LuclacDongho lldh = FindObjectOfType<LuclacDongho>();
                PlayerPrefs.SetInt("haveExrtaBallX2LV11", lldh.haveExtraBallX2 ? 1 : 0);
                PlayerPrefs.SetInt("haveExrtaBallX4LV11", lldh.haveExtraBallX4 ? 1 : 0);
                for (int i = 0; i < lldh.checkTime.Length; i++)
                {
                    PlayerPrefs.SetInt("lldh_checkTime_" + i, lldh.checkTime[i]);
                }
                // LockBallLevel11 and LuckyStars supply the lock state and its timer.
                LockBallLevel11 locklv11 = FindObjectOfType<LockBallLevel11>();
                LuckyStars lukck = FindObjectOfType<LuckyStars>();
                if (locklv11.lockedBall)
                {
                    PlayerPrefs.SetInt("lblv11.lockedBall", 1);
                    // The remaining time is stored relative to now: with timeCheck 50 and
                    // Time.time 30, 20 is saved. When the time has already run out, nothing is
                    // written and the earlier reset to 0 stands.
                    if ((lukck.timeCheck - Time.time) > 0)
                    {
                        PlayerPrefs.SetFloat("lks.timeCheck", (lukck.timeCheck - Time.time));
                    }
                }
                PlayerPrefs.SetInt("XScore", lldh.cookuClock.Xscore);
                RandomScore rs = FindObjectOfType<RandomScore>();
                PlayerPrefs.SetInt("haveExrtaBallX6LV11", rs.haveExtraBallX6 ? 1 : 0);
                PlayerPrefs.SetInt("_X2_11", sc.x2 ? 1 : 0);
                PlayerPrefs.SetInt("_X4_11", sc.x4 ? 1 : 0);
                PlayerPrefs.SetInt("_X6_11", sc.x6 ? 1 : 0);
                break;
        }
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Reapplies what SaveDataByLevel stored to the scene's objects and refreshes their displays.
    /// Most cases end by capping dp.isBallBonusCount: 2 for levels 1 and 2, 3 for levels 3, 8, 9
    /// and 10, 4 for level 4 and 9 for level 6. Levels 5, 7 and 11 keep the loaded value, so a
    /// stored BallBonus of 5 becomes 3 on level 3 but stays 5 on level 5.
    /// </summary>
    void LoadDataByLevel(int level)
    {
        switch (level)
        {
            case 1:
                LuckyString lk = FindObjectOfType<LuckyString>();
                // With no LuckyString found, the case ends early and the ball bonus cap is not
                // applied.
                if (lk == null) break;
                lk.haveExtraballX2 = PlayerPrefs.GetInt("haveExtraballX2") == 1 ? true : false;
                lk.haveExtraballX4 = PlayerPrefs.GetInt("haveExtraballX4") == 1 ? true : false;
                for (int i = 0; i < lk.pbInt.Length; i++)
                {
                    // Entries without a key keep their scene values. UpdateStatusPinball and
                    // UpdateStatusFlipper each run after their array is filled.
                    if (PlayerPrefs.HasKey("pbInt_" + i))
                    {
                        lk.pbInt[i] = PlayerPrefs.GetInt("pbInt_" + i);
                    }
                }
                lk.UpdateStatusPinball();
                for (int i = 0; i < lk.fpInt.Length; i++)
                {
                    if (PlayerPrefs.HasKey("fpInt_" + i))
                    {
                        lk.fpInt[i] = PlayerPrefs.GetInt("fpInt_" + i);
                    }
                }
                lk.UpdateStatusFlipper();
                if (dp.isBallBonusCount > 2) dp.isBallBonusCount = 2;
                break;

            case 2:
                WordPokeMon lv2 = FindObjectOfType<WordPokeMon>();
                lv2.haveExtraBallX2LV2 = PlayerPrefs.GetInt("haveExtraballX2LV2") == 1 ? true : false;
                lv2.haveExtraBallX4LV2 = PlayerPrefs.GetInt("haveExtraballX4LV2") == 1 ? true : false;
                for (int i = 0; i < lv2.checkWord.Length; i++)
                {
                    if (PlayerPrefs.HasKey("checkWord_" + i))
                    {
                        lv2.checkWord[i] = PlayerPrefs.GetInt("checkWord_" + i);
                    }
                }
                lv2.UpdateColorText();
                if (dp.isBallBonusCount > 2) dp.isBallBonusCount = 2;
                break;

            case 3:
                TRAVEL tv = FindObjectOfType<TRAVEL>();
                // GetInt with a default of 0 makes a missing key read as false.
                tv.haveExrtaBallX2LV3 = PlayerPrefs.GetInt("haveExrtaBallX2LV3", 0) == 1 ? true : false;
                tv.haveExrtaBallX4LV3 = PlayerPrefs.GetInt("haveExrtaBallX4LV3", 0) == 1 ? true : false;
                tv.haveExrtaBallX6LV3 = PlayerPrefs.GetInt("haveExrtaBallX6LV3", 0) == 1 ? true : false;
                if (tv)
                {
                    // haveFinishTravel decides which of the two save shapes is read back.
                    tv.haveFinishTravel = PlayerPrefs.GetInt("haveFinishTravel") == 1 ? true : false;
                }
                if (tv && !tv.haveFinishTravel)
                {
                    for (int i = 0; i < tv.travelSmalls.Length; i++)
                    {
                        if (PlayerPrefs.HasKey("travelSmalls_" + i))
                        {
                            int value = PlayerPrefs.GetInt("travelSmalls_" + i);
                            if (value == 1)
                            {
                                tv.travelSmalls[i].color = tv.colorChange;
                            }
                        }
                    }
                }
                else if (tv && tv.haveFinishTravel)
                {
                    // A finished travel recolours every entry instead of reading the per-index
                    // keys.
                    for (int i = 0; i < tv.travelSmalls.Length; i++)
                    {
                        tv.travelSmalls[i].color = tv.colorChange;
                    }
                    if (PlayerPrefs.HasKey("currentMap"))
                    {
                        tv.lv3Maps.currentMap = PlayerPrefs.GetInt("currentMap");
                        // The saved map index selects a sprite from lv3Maps.sprites, so it must
                        // lie within that array.
                        tv.lv3Maps.imgOn.sprite = tv.lv3Maps.sprites[tv.lv3Maps.currentMap];
                        tv.lv3Maps.lv3Direct.finishSelectMap = true;
                    }

                    // The presence of X2_3 and its siblings means the flag was set at save time.
                    // The flag is raised and its label coloured cyan.
                    if (PlayerPrefs.HasKey("X2_" + levelIndex))
                    {
                        tv.sc.x2 = true;
                        tv.x2.color = Color.cyan;
                    }
                    if (PlayerPrefs.HasKey("X4_" + levelIndex))
                    {
                        tv.sc.x4 = true;
                        tv.x4.color = Color.cyan;
                    }
                    if (PlayerPrefs.HasKey("X6_" + levelIndex))
                    {
                        tv.sc.x6 = true;
                        tv.x6.color = Color.cyan;
                    }
                    // Each scan appends values from consecutive indices starting at 0 until a key
                    // is missing, then resets the counter for the next list. The lists are added
                    // to, not cleared first.
                    int counteLv3 = 0;
                    while (true)
                    {
                        if (PlayerPrefs.HasKey("numberCatched_" + counteLv3))
                        {
                            tv.numberCatched.Add(PlayerPrefs.GetInt("numberCatched_" + counteLv3));
                            counteLv3++;
                        }
                        else
                        {
                            counteLv3 = 0;
                            break;
                        }
                    }
                    while (true)
                    {
                        if (PlayerPrefs.HasKey("numberEvo1_" + counteLv3))
                        {
                            tv.numberEvo1.Add(PlayerPrefs.GetInt("numberEvo1_" + counteLv3));
                            counteLv3++;
                        }
                        else
                        {
                            counteLv3 = 0;
                            break;
                        }
                    }
                    while (true)
                    {
                        if (PlayerPrefs.HasKey("numberEvo2_" + counteLv3))
                        {
                            tv.numberEvo2.Add(PlayerPrefs.GetInt("numberEvo2_" + counteLv3));
                            counteLv3++;
                        }
                        else
                        {
                            counteLv3 = 0;
                            break;
                        }
                    }
                    // Catch state is tested before evolution, mirroring the save, which leaves at
                    // most one of the two keys.
                    if (PlayerPrefs.HasKey("catchEm_"))
                    {
                        tv.lv3Maps.lv3Direct.catchEm = true;

                        if (PlayerPrefs.HasKey("currentMonster"))
                        {
                            // The saved monster index goes to both pokeCatchIndex and
                            // currentMonster.
                            tv.lv3Maps.lv3Direct.pokeCatchIndex = tv.lv3Maps.lv3Direct.currentMonster = PlayerPrefs.GetInt("currentMonster");
                        }
                        // A saved countCollider means a monster object existed at save time, so
                        // AddMonster creates one before its count is restored. Otherwise the saved
                        // fill amount is applied and passed to CatchM.
                        if (PlayerPrefs.HasKey("countCollider"))
                        {
                            tv.lv3Maps.AddMonster(tv.lv3Maps.lv3Direct.currentMonster);
                            if (tv.lv3Maps.pokemon != null)
                            {
                                tv.lv3Maps.pokemon.GetComponent<MonstersLV3>().countCollider = PlayerPrefs.GetInt("countCollider");
                            }
                        }
                        else if (PlayerPrefs.HasKey("CatChEmfillAmount"))
                        {
                            tv.lv3Maps.imgOn.fillAmount = PlayerPrefs.GetFloat("CatChEmfillAmount");
                            tv.lv3Maps.lv3Direct.CatchM(tv.lv3Maps.imgOn.fillAmount);
                        }
                    }
                    else if (PlayerPrefs.HasKey("evolution_") == true)
                    {
                        tv.lv3Maps.lv3Direct.evolution = true;
                        // Stage 1 is checked before stage 2. Each stage restores its monster index
                        // and fill amount, then passes the fill to Evol1 or Evol2.
                        if (PlayerPrefs.HasKey("canEvolution1_"))
                        {
                            tv.lv3Maps.lv3Direct.canEvolution1 = true;
                            if (PlayerPrefs.HasKey("currentMonsterEvo1"))
                            {
                                tv.lv3Maps.lv3Direct.currentMonsterEvo1 = PlayerPrefs.GetInt("currentMonsterEvo1");
                            }
                            if (PlayerPrefs.HasKey("Evol1FillAmount"))
                            {
                                tv.lv3Maps.imgOnEvo.fillAmount = PlayerPrefs.GetFloat("Evol1FillAmount");
                                tv.lv3Maps.lv3Direct.Evol1(tv.lv3Maps.imgOnEvo.fillAmount);
                            }
                        }
                        else if (PlayerPrefs.HasKey("canEvolution2_"))
                        {
                            tv.lv3Maps.lv3Direct.canEvolution2 = true;
                            if (PlayerPrefs.HasKey("currentMonsterEvo2"))
                            {
                                tv.lv3Maps.lv3Direct.currentMonsterEvo2 = PlayerPrefs.GetInt("currentMonsterEvo2");

                            }
                            if (PlayerPrefs.HasKey("Evol2FillAmount"))
                            {
                                tv.lv3Maps.imgOnEvo.fillAmount = PlayerPrefs.GetFloat("Evol2FillAmount");
                                tv.lv3Maps.lv3Direct.Evol2(tv.lv3Maps.imgOnEvo.fillAmount);
                            }
                        }
                    }
                }
                if (dp.isBallBonusCount > 3) dp.isBallBonusCount = 3;
                break;

            case 4:
                ReadDataLv4 rd4 = FindObjectOfType<ReadDataLv4>();

                rd4.haveExtraBallX2LV4 = PlayerPrefs.GetInt("haveExrtaBallX2LV4", 0) == 1 ? true : false;
                rd4.haveExtraBallX4LV4 = PlayerPrefs.GetInt("haveExrtaBallX4LV4", 0) == 1 ? true : false;
                rd4.haveExtraBallX6LV4 = PlayerPrefs.GetInt("haveExrtaBallX6LV4", 0) == 1 ? true : false;
                rd4.haveExtraBallX8LV4 = PlayerPrefs.GetInt("haveExrtaBallX8LV4", 0) == 1 ? true : false;

                GameObject par = GameObject.Find("Grid");

                if (PlayerPrefs.HasKey("CurrentLevel"))
                {
                    rd4.currentLevel = PlayerPrefs.GetInt("CurrentLevel");
                    if (rd4.levelText)
                    {
                        try
                        {
                            // The label text comes from LanguageDictionary. If the lookup throws,
                            // for example when there is no Level entry, a plain "Level " prefix is
                            // used instead.
                            rd4.levelText.text = LanguageDictionary.stringList["Level"] + " " + rd4.currentLevel;
                        }
                        catch
                        {
                            Debug.Log("Error key: Level");
                            rd4.levelText.text = "Level " + rd4.currentLevel;
                        }
                    }
                }

                List<int> il = new List<int>();
                if (PlayerPrefs.HasKey("blocks"))
                {
                    // Splitting on commas and line breaks with empty entries removed drops the
                    // leading comma, so ",3,7" yields 3 and 7. A name that is not an integer makes
                    // int.Parse throw.
                    string[] strings = PlayerPrefs.GetString("blocks").Split(new string[] { "\r\n", "," }, StringSplitOptions.RemoveEmptyEntries);
                    if (strings.Length > 0)
                    {
                        for (int i = 0; i < strings.Length; i++)
                        {
                            il.Add(int.Parse(strings[i]));
                        }
                    }
                }
                // ids is replaced even when no blocks key exists; it then becomes an empty list
                // before genBrick runs for the restored currentLevel.
                rd4.ids = il;
                rd4.genBrick(rd4.currentLevel);


                if (PlayerPrefs.HasKey("X2_" + levelIndex))
                {
                    sc.x2 = true;
                    rd4.x2.color = Color.cyan;
                }
                if (PlayerPrefs.HasKey("X4_" + levelIndex))
                {
                    sc.x4 = true;
                    rd4.x4.color = Color.cyan;
                }
                if (PlayerPrefs.HasKey("X6_" + levelIndex))
                {
                    sc.x6 = true;
                    rd4.x6.color = Color.cyan;
                }
                if (PlayerPrefs.HasKey("X8_" + levelIndex))
                {
                    sc.x8 = true;
                    rd4.x8.color = Color.cyan;
                }
                if (dp.isBallBonusCount > 4) dp.isBallBonusCount = 4;
                break;

            case 5:
                DollarFill df = FindObjectOfType<DollarFill>();
                if (df)
                {
                    // A missing DollarFill key reads as 0, and FillActivity runs after the fill is
                    // set.
                    df.img.fillAmount = PlayerPrefs.GetFloat("DollarFill");
                    df.FillActivity();
                }
                Jackpot jp = FindObjectOfType<Jackpot>();
                if (jp)
                {
                    // The jackpot advances by calling updateChange once per saved count. A missing
                    // key reads as 0, so no calls are made.
                    int count = PlayerPrefs.GetInt("JackpotCount");
                    if (count > 0)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            jp.updateChange();
                        }
                    }
                }
                ManagerScript ms = FindObjectOfType<ManagerScript>();
                if (ms)
                {
                    // All four flags are read, but the save writes only the highest one, so only
                    // that flag becomes true. The label colours cascade downward: a saved x6
                    // colours the x2, x4 and x6 labels with xColor, while sc.x2 and sc.x4 stay
                    // false.
                    sc.x8 = PlayerPrefs.GetInt("X8" + levelIndex) == 1 ? true : false;
                    sc.x6 = PlayerPrefs.GetInt("X6" + levelIndex) == 1 ? true : false;
                    sc.x4 = PlayerPrefs.GetInt("X4" + levelIndex) == 1 ? true : false;
                    sc.x2 = PlayerPrefs.GetInt("X2" + levelIndex) == 1 ? true : false;
                    if (sc.x8)
                    {
                        ms.x2.color = ms.xColor;
                        ms.x4.color = ms.xColor;
                        ms.x6.color = ms.xColor;
                        ms.x8.color = ms.xColor;
                    }
                    else if (sc.x6)
                    {
                        ms.x2.color = ms.xColor;
                        ms.x4.color = ms.xColor;
                        ms.x6.color = ms.xColor;
                    }
                    else if (sc.x4)
                    {
                        ms.x2.color = ms.xColor;
                        ms.x4.color = ms.xColor;
                    }
                    else if (sc.x2)
                    {
                        ms.x2.color = ms.xColor;
                    }
                }
                break;

            case 6:
                CircleLv6 lv6 = FindObjectOfType<CircleLv6>();
                lv6.haveExtraBallX2LV6 = PlayerPrefs.GetInt("haveExrtaBallX2LV6", 0) == 1 ? true : false;
                lv6.haveExtraBallX3LV6 = PlayerPrefs.GetInt("haveExrtaBallX3LV6", 0) == 1 ? true : false;
                lv6.haveExtraBallX4LV6 = PlayerPrefs.GetInt("haveExrtaBallX4LV6", 0) == 1 ? true : false;
                lv6.haveExtraBallX5LV6 = PlayerPrefs.GetInt("haveExrtaBallX5LV6", 0) == 1 ? true : false;
                lv6.haveExtraBallX6LV6 = PlayerPrefs.GetInt("haveExrtaBallX6LV6", 0) == 1 ? true : false;
                lv6.haveExtraBallX7LV6 = PlayerPrefs.GetInt("haveExrtaBallX7LV6", 0) == 1 ? true : false;
                lv6.haveExtraBallX8LV6 = PlayerPrefs.GetInt("haveExrtaBallX8LV6", 0) == 1 ? true : false;
                lv6.haveExtraBallX9LV6 = PlayerPrefs.GetInt("haveExrtaBallX9LV6", 0) == 1 ? true : false;
                lv6.haveExtraBallX10LV6 = PlayerPrefs.GetInt("haveExrtaBallX10LV6", 0) == 1 ? true : false;
                if (lv6.storeMissNumber.Length > 0)
                {
                    for (int i = 0; i < lv6.storeMissNumber.Length; i++)
                    {
                        // Missing keys read as 0. Each entry equal to 10 calls OnOutCircle once,
                        // so two such entries call it twice.
                        lv6.storeMissNumber[i] = PlayerPrefs.GetInt("storeMissNumber" + i);
                        if (lv6.storeMissNumber[i] == 10)
                        {
                            lv6.OnOutCircle();
                        }
                    }
                }
                if (dp.isBallBonusCount > 9) dp.isBallBonusCount = 9;
                break;

            case 7:
                // Both values keep their scene defaults when their keys are missing.
                MiniShoot ms7 = FindObjectOfType<MiniShoot>();
                if (PlayerPrefs.HasKey("score2048"))
                {
                    ms7.score = Convert.ToInt64(PlayerPrefs.GetString("score2048"));
                }
                if (PlayerPrefs.HasKey("LevelSccore"))
                {
                    sc.subTimesMaxScore = PlayerPrefs.GetInt("LevelSccore");
                }
                break;

            case 8:
                HeartSkullStar hs8 = FindObjectOfType<HeartSkullStar>();
                hs8.haveExtraBallX2LV8 = PlayerPrefs.GetInt("haveExrtaBallX2LV8", 0) == 1 ? true : false;
                hs8.haveExtraBallX4LV8 = PlayerPrefs.GetInt("haveExrtaBallX4LV8", 0) == 1 ? true : false;
                hs8.haveExtraBallX6LV8 = PlayerPrefs.GetInt("haveExrtaBallX6LV8", 0) == 1 ? true : false;
                // Each count keeps its scene value when its key is missing.
                if (PlayerPrefs.HasKey("HeartCount_"))
                {
                    hs8.heartCount = PlayerPrefs.GetInt("HeartCount_");
                }
                if (PlayerPrefs.HasKey("SkullCount_"))
                {
                    hs8.skullCount = PlayerPrefs.GetInt("SkullCount_");
                }
                if (PlayerPrefs.HasKey("StarCount_"))
                {
                    hs8.starCount = PlayerPrefs.GetInt("StarCount_");
                }
                if (PlayerPrefs.HasKey("X2Count_"))
                {
                    hs8.x2Count = PlayerPrefs.GetInt("X2Count_");
                }
                if (PlayerPrefs.HasKey("X4Count_"))
                {
                    hs8.x4Count = PlayerPrefs.GetInt("X4Count_");
                }
                if (PlayerPrefs.HasKey("X6Count_"))
                {
                    hs8.x6Count = PlayerPrefs.GetInt("X6Count_");
                }
                if (PlayerPrefs.HasKey("_X2_"))
                {
                    // A higher multiplier also whitens the lower labels, so a saved _X6_ of 1
                    // turns the x6, x4 and x2 texts white. sc.x2 and sc.x4 still follow their own
                    // keys.
                    sc.x2 = PlayerPrefs.GetInt("_X2_") == 1 ? true : false;
                    if (sc.x2)
                    {
                        if (hs8.x2Text)
                        {
                            hs8.x2Text.color = Color.white;
                        }
                    }
                }
                if (PlayerPrefs.HasKey("_X4_"))
                {
                    sc.x4 = PlayerPrefs.GetInt("_X4_") == 1 ? true : false;
                    if (sc.x4)
                    {
                        if (hs8.x4Text)
                        {
                            hs8.x4Text.color = Color.white;
                        }
                        if (hs8.x2Text)
                        {
                            hs8.x2Text.color = Color.white;
                        }
                    }
                }
                if (PlayerPrefs.HasKey("_X6_"))
                {
                    sc.x6 = PlayerPrefs.GetInt("_X6_") == 1 ? true : false;
                    if (sc.x6)
                    {
                        if (hs8.x6Text)
                        {
                            hs8.x6Text.color = Color.white;
                        }
                        if (hs8.x4Text)
                        {
                            hs8.x4Text.color = Color.white;
                        }
                        if (hs8.x2Text)
                        {
                            hs8.x2Text.color = Color.white;
                        }
                    }
                }
                // FullUpdate runs once all counts and flags are set.
                hs8.FullUpdate();
                if (dp.isBallBonusCount > 3) dp.isBallBonusCount = 3;
                break;

            case 9:

                LuckyText[] lks = FindObjectsOfType<LuckyText>();
                foreach (LuckyText item in lks)
                {
                    // Missing intStrings keys read as 0. UpdateStatus is called for every
                    // LuckyText, including those whose multiScoreValue is neither 2 nor 4.
                    if (item.multiScoreValue == 2)
                    {
                        item.haveExtraball = PlayerPrefs.GetInt("haveExrtaBall2LV9", 0) == 1 ? true : false;

                        for (int i = 0; i < item.intStrings.Length; i++)
                        {
                            item.intStrings[i] = PlayerPrefs.GetInt("intStrings2_" + i);
                        }
                    }
                    else if (item.multiScoreValue == 4)
                    {
                        item.haveExtraball = PlayerPrefs.GetInt("haveExrtaBall4LV9", 0) == 1 ? true : false;

                        for (int i = 0; i < item.intStrings.Length; i++)
                        {
                            item.intStrings[i] = PlayerPrefs.GetInt("intStrings4_" + i);
                        }
                    }
                    item.UpdateStatus();
                }
                SantaClauseMove s6move = FindObjectOfType<SantaClauseMove>();
                s6move.haveExtraball = PlayerPrefs.GetInt("haveExrtaBall6LV9", 0) == 1 ? true : false;
                if (s6move.modePlay)
                {
                    for (int i = 0; i < s6move.itemsDropSanta.Length; i++)
                    {
                        if (PlayerPrefs.HasKey("Santa1_" + i))
                        {
                            int value = PlayerPrefs.GetInt("Santa1_" + i);
                            // A stored 0 means the slot was empty at save time, so the drop method
                            // is called for that index. A 1 or a missing key leaves the item in
                            // place.
                            if (value == 0)
                            {
                                s6move.SantaItemDrop(i);
                            }
                        }
                    }
                    for (int i = 0; i < s6move.itemsDropColorSanta.Length; i++)
                    {
                        if (PlayerPrefs.HasKey("Santa1Color_" + i))
                        {
                            int value = PlayerPrefs.GetInt("Santa1Color_" + i);
                            if (value == 0)
                            {
                                s6move.SantaColorItemDrop(i);
                            }
                        }
                    }
                }
                else if (!s6move.modePlay)
                {
                    for (int i = 0; i < s6move.itemsDrop.Length; i++)
                    {
                        if (PlayerPrefs.HasKey("Santa0_" + i))
                        {
                            int value = PlayerPrefs.GetInt("Santa0_" + i);
                            if (value == 0)
                            {
                                s6move.SantaItemDrop(i);
                            }
                        }
                    }
                    for (int i = 0; i < s6move.itemsDropColor.Length; i++)
                    {
                        if (PlayerPrefs.HasKey("Santa0Color_" + i))
                        {
                            int value = PlayerPrefs.GetInt("Santa0Color_" + i);
                            if (value == 0)
                            {
                                s6move.SantaColorItemDrop(i);
                            }
                        }
                    }
                }
                if (dp.isBallBonusCount > 3) dp.isBallBonusCount = 3;
                break;

            case 10:
                LightTargetsJackpot ltj = FindObjectOfType<LightTargetsJackpot>();

                // GetInt with a default of 0 makes a missing extra-ball key read as false.
                ltj.haveExtraBallX2LV10 = PlayerPrefs.GetInt("haveExrtaBallX2LV10", 0) == 1 ? true : false;
                ltj.haveExtraBallX4LV10 = PlayerPrefs.GetInt("haveExrtaBallX4LV10", 0) == 1 ? true : false;
                if (ltj.itemObject.Length > 0)
                {
                    for (int i = 0; i < ltj.itemObject.Length; i++)
                    {
                        if (PlayerPrefs.HasKey("X4Anim_" + i))
                        {
                            if (PlayerPrefs.GetInt("X4Anim_" + i) == 1)
                            {
                                // currentActiveItems is incremented from its current value for
                                // each lit item. Exactly 4 lit switches sp.sprite to sprites[5]
                                // and sets canUpdateChange. When port and unicornOn are set, it
                                // also shows the port and makes its first child a trigger.
                                ltj.currentActiveItems++;
                                ltj.itemObject[i].GetComponent<Animator>().enabled = true;
                            }
                        }
                    }
                    if (ltj.currentActiveItems == 4)
                    {
                        ltj.sp.sprite = ltj.sprites[5];
                        ltj.canUpdateChange = true;
                        if (ltj.port && ltj.unicornOn)
                        {
                            ltj.port.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
                            ltj.port.transform.GetChild(0).GetComponent<Collider2D>().isTrigger = true;
                            ltj.port.GetComponent<SpriteRenderer>().enabled = true;
                        }
                    }
                }

                ChangebackgroundPoint cp = FindObjectOfType<ChangebackgroundPoint>();

                // cp supplies the X6Anim_ count and the extra-ball flag.
                cp.haveExtraBallX6Lv10 = PlayerPrefs.GetInt("haveExrtaBallX6LV10", 0) == 1 ? true : false;
                if (cp.cirBallPos.Length > 0)
                {
                    for (int i = 0; i < cp.cirBallPos.Length; i++)
                    {
                        if (PlayerPrefs.HasKey("X6Anim_" + i))
                        {
                            if (PlayerPrefs.GetInt("X6Anim_" + i) == 1)
                            {
                                cp.totalBallActive++;
                                cp.cirBallPos[i].gameObject.SetActive(true);
                            }
                        }
                    }
                    // With exactly 7 active cirBallPos objects and not already in solo mode, the
                    // ball is frozen, its collider disabled, it is tagged BALL and moved to this
                    // GameMaster's position. It is then handed to cp as currentBallOJ before
                    // soloMiniGame and EndSoloMiniGame run in that order.
                    if (cp.totalBallActive == 7 && !cp.isSolo)
                    {
                        dp.ball.GetComponent<Rigidbody2D>().isKinematic = true;
                        dp.ball.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                        dp.ball.GetComponent<Collider2D>().enabled = false;
                        dp.ball.gameObject.tag = "BALL";
                        dp.ball.transform.position = transform.position;
                        cp.currentBallOJ = dp.ball.gameObject;
                        cp.soloMiniGame();
                        cp.EndSoloMiniGame();
                    }
                }
                if (PlayerPrefs.HasKey("_X2_10"))
                {
                    // A multiplier is restored only when ltj and its label exist. The label's
                    // alpha is set to 1 and the matching sc flag is raised.
                    if (ltj && ltj.x2 && PlayerPrefs.GetInt("_X2_10") == 1)
                    {
                        Color c = ltj.x2.color;
                        c.a = 1;
                        ltj.x2.color = c;
                        sc.x2 = true;
                    }
                }
                if (PlayerPrefs.HasKey("_X4_10"))
                {
                    if (ltj && ltj.x4 && PlayerPrefs.GetInt("_X4_10") == 1)
                    {
                        Color c = ltj.x4.color;
                        c.a = 1;
                        ltj.x4.color = c;
                        sc.x4 = true;
                    }
                }
                if (PlayerPrefs.HasKey("_X6_10"))
                {
                    if (ltj && ltj.x6 && PlayerPrefs.GetInt("_X6_10") == 1)
                    {
                        Color c = ltj.x6.color;
                        c.a = 1;
                        ltj.x6.color = c;
                        sc.x6 = true;
                    }
                }
                if (dp.isBallBonusCount > 3) dp.isBallBonusCount = 3;
                break;

            case 11:
                LuclacDongho lldh = FindObjectOfType<LuclacDongho>();
                lldh.haveExtraBallX2 = PlayerPrefs.GetInt("haveExrtaBallX2LV11", 0) == 1 ? true : false;
                lldh.haveExtraBallX4 = PlayerPrefs.GetInt("haveExrtaBallX4LV11", 0) == 1 ? true : false;
                for (int i = 0; i < lldh.checkTime.Length; i++)
                {
                    // Missing keys default to 0, and each offs entry is enabled only when its
                    // checkTime is 1.
                    lldh.checkTime[i] = PlayerPrefs.GetInt("lldh_checkTime_" + i, 0);
                    lldh.cookuClock.offs[i].enabled = lldh.checkTime[i] == 1 ? true : false;
                }
                // XScore defaults to 1 and is shown as X followed by the value, such as X3.
                lldh.cookuClock.Xscore = PlayerPrefs.GetInt("XScore", 1);
                lldh.cookuClock.multiScore.text = "X" + lldh.cookuClock.Xscore;
                LockBallLevel11 locklv11 = FindObjectOfType<LockBallLevel11>();
                LuckyStars lukck = FindObjectOfType<LuckyStars>();
                // A locked ball is locked again, and the timer is rebuilt from the saved remaining
                // seconds plus the current Time.time: 20 saved and loaded at Time.time 2 gives a
                // timeCheck of 22.
                if (PlayerPrefs.GetInt("lblv11.lockedBall", 0) == 1)
                {
                    locklv11.LockBall(Instance.dp.ball);
                    lukck.timeCheck = PlayerPrefs.GetFloat("lks.timeCheck", 0) + Time.time;
                    lukck.activeGear = true;
                    lukck.isLockBall = true;
                }
                RandomScore s = FindObjectOfType<RandomScore>();
                s.haveExtraBallX6 = PlayerPrefs.GetInt("haveExrtaBallX6LV11", 0) == 1 ? true : false;
                // Level 11 multiplier keys are read with a default of 0. Each true flag activates
                // its indicator object when one is assigned: x6 from RandomScore, and x2 and x4
                // from LuclacDongho.
                sc.x2 = PlayerPrefs.GetInt("_X2_11", 0) == 1 ? true : false;
                sc.x4 = PlayerPrefs.GetInt("_X4_11", 0) == 1 ? true : false;
                sc.x6 = PlayerPrefs.GetInt("_X6_11", 0) == 1 ? true : false;
                if (sc.x6)
                {
                    if (s.x6On) s.x6On.SetActive(true);
                }
                if (sc.x4)
                {
                    if (lldh.x4On) lldh.x4On.SetActive(true);
                }
                if (sc.x2)
                {
                    if (lldh.x2On) lldh.x2On.SetActive(true);
                }
                break;
        }

    }
}
