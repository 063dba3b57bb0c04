/*
 * Drives the main menu. On start it reads saved scores and counters from PlayerPrefs and passes
 * each one, with a leaderboard id, to pj's AddScore or AddScore_Ex, skipping any empty id. Each
 * frame it derives a multiplayer level from the current hour once EZ_Time is ready, and routes the
 * Escape key to whichever dialog is open. Button handlers toggle the exit, settings, coming-soon
 * and multiplayer panels through Animator states, with the shared flags deciding which panels may
 * open together. Play sets PluginService.Instance.multimode, then loads a scene after a one second
 * delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
public class ButtonMainMenu : MonoBehaviour
{

    public GameObject exitButton, pokedex, multiplayer, getOn, removeAds;
    private SoundManager sm;
    private LoadingScreen ld;
    private bool settinsOn = false, exit = false, comingsoon = false, mainMenuButtonAnim = false;
    private Animator anim;
    private PluginJava pj;
    private int seed = -1;
    private int levelMutltiplayer = 1;
    private bool canPlay = false;
    public int[] numberTable;
    // Use this for initialization
    void Start()
    {
        StartCoroutine(LateStart());

        // One slot per build scene except two. The loop below reads saved high scores for indices
        // 1 to Length, so pj.leaderBoardId needs at least Length + 1 entries.
        numberTable = new int[SceneManager.sceneCountInBuildSettings - 2];
        pj = Camera.main.GetComponent<PluginJava>();
        pj.ShowBanner();
        sm = FindObjectOfType<SoundManager>();
        ld = FindObjectOfType<LoadingScreen>();
        anim = GetComponent<Animator>();
        for (int i = 0; i < numberTable.Length; i++)
        {
            // Only the key with suffix 9 is read for each index, and a missing or empty value
            // skips that index. Convert.ToInt64 and int.Parse throw on text that isn't a whole
            // number, which would end Start before the counters below are submitted.
            if (PlayerPrefs.HasKey("hs_" + (i + 1) + "_" + 9) && PlayerPrefs.GetString("hs_" + (i + 1) + "_" + 9) != null
                && PlayerPrefs.GetString("hs_" + (i + 1) + "_" + 9) != string.Empty)
            {
                string point = PlayerPrefs.GetString("hs_" + (i + 1) + "_" + 9);
                if (point.Contains("/"))
                {
                    // A value such as "1200/7" splits into points 1200 and level 7. Line breaks
                    // also count as separators and empty pieces are dropped, so a trailing line
                    // break gives the same two parts.
                    string[] pointSplit = point.Split(new string[] { "\r\n", "/" }, StringSplitOptions.RemoveEmptyEntries);
                    long pointNumber = System.Convert.ToInt64(pointSplit[0]);
                    int level = int.Parse(pointSplit[1]);
                    if (pj.leaderBoardId[i + 1] != null && pj.leaderBoardId[i + 1] != string.Empty)
                    {
                        pj.AddScore_Ex(pointNumber, pj.leaderBoardId[i + 1]);
                    }
                    if (Googleid.leaderboard_top_score_2048_level != null && Googleid.leaderboard_top_score_2048_level != string.Empty)
                    {
                        // The level goes to one shared leaderboard id, so every index with a saved
                        // level submits to that same id again.
                        pj.AddScore(level, Googleid.leaderboard_top_score_2048_level);
                    }
                }
                else
                {
                    long pointNumber = System.Convert.ToInt64(PlayerPrefs.GetString("hs_" + (i + 1) + "_" + 9));
                    if (pj.leaderBoardId[i + 1] != null && pj.leaderBoardId[i + 1] != string.Empty)
                    {
                        pj.AddScore_Ex(pointNumber, pj.leaderBoardId[i + 1]);
                    }
                }
            }
        }
        // Each counter is submitted only if its key exists. Three of them are seeded with 0 when
        // absent, so later reads find a value.
        if (PlayerPrefs.HasKey("WinNumber"))
        {
            if (Googleid.leaderboard_top_win_multiplayer != null && Googleid.leaderboard_top_win_multiplayer != string.Empty)
            {
                pj.AddScore(PlayerPrefs.GetInt("WinNumber"), Googleid.leaderboard_top_win_multiplayer);
            }
        }
        if (PlayerPrefs.HasKey("PokemonFound"))
        {
            if (Googleid.leaderboard_top_catch_pokemon != null && Googleid.leaderboard_top_catch_pokemon != string.Empty)
            {
                pj.AddScore(PlayerPrefs.GetInt("PokemonFound"), Googleid.leaderboard_top_catch_pokemon);
            }
        }
        else
        {
            PlayerPrefs.SetInt("PokemonFound", 0);
        }
        if (PlayerPrefs.HasKey("TimesPokemonFound"))
        {
            if (Googleid.leaderboard_top_found_pokemon != null && Googleid.leaderboard_top_found_pokemon != string.Empty)
            {
                pj.AddScore(PlayerPrefs.GetInt("TimesPokemonFound"), Googleid.leaderboard_top_found_pokemon);
            }
        }
        else
        {
            PlayerPrefs.SetInt("TimesPokemonFound", 0);
        }
        if (PlayerPrefs.HasKey("top_breakout_level_unlocked"))
        {
            if (Googleid.leaderboard_top_breakout_level_unlocked != null && Googleid.leaderboard_top_breakout_level_unlocked != string.Empty)
            {
                pj.AddScore(PlayerPrefs.GetInt("top_breakout_level_unlocked"), Googleid.leaderboard_top_breakout_level_unlocked);
            }
        }
        if (PlayerPrefs.HasKey("top_score_from_spin_slot_machine_in_1_time_play"))
        {
            if (Googleid.leaderboard_top_score_from_spin_slot_machine_in_1_time_play != null && Googleid.leaderboard_top_score_from_spin_slot_machine_in_1_time_play != string.Empty)
            {
                pj.AddScore(PlayerPrefs.GetInt("top_score_from_spin_slot_machine_in_1_time_play"), Googleid.leaderboard_top_score_from_spin_slot_machine_in_1_time_play);
            }
        }
        if (PlayerPrefs.HasKey("topscorexx"))
        {
            if (Googleid.leaderboard_top_completed_score_x10 != null && Googleid.leaderboard_top_completed_score_x10 != string.Empty)
            {
                pj.AddScore(PlayerPrefs.GetInt("topscorexx"), Googleid.leaderboard_top_completed_score_x10);
            }
        }
        else
        {
            PlayerPrefs.SetInt("topscorexx", 0);
        }




    }
    IEnumerator LateStart()
    {
        yield return new WaitForEndOfFrame();
    }
    // Update is called once per frame
    void Update()
    {
        // The hour is the seed, so within one hour Random.Range rolls the same level and the label
        // changes only when the hour changes. Until EZ_Time is ready, seed stays -1, which makes
        // Play load level 1.
        if (EZ_Time.isReady && seed != EZ_Time.myDateTime.Hour)
        {
            seed = EZ_Time.myDateTime.Hour;
            UnityEngine.Random.InitState(seed);
            if (multiplayer)
            {
                if (seed != -1)
                {
                    // The int overload of Range excludes its upper bound, so the level is 1 to 10.
                    levelMutltiplayer = UnityEngine.Random.Range(1, 11);
                    multiplayer.GetComponentInChildren<Text>().text = "MultiPlayer (LV " + levelMutltiplayer + ")";
                }
                else
                {
                    multiplayer.GetComponentInChildren<Text>().text = "MultiPlayer (LV 1)";
                }
            }
        }
        // Escape closes the open panel in this order: settings, then the multiplayer buttons, then
        // coming soon. With none of those open it toggles the exit dialog, so it also closes an
        // open exit dialog.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!settinsOn && !comingsoon && !mainMenuButtonAnim)
                ExitPanel();
            else if (settinsOn)
                Setttings();
            else if (mainMenuButtonAnim)
                MultiPlayer();
            else if (comingsoon)
                ComingSoon();
        }
    }
    public void buttonAcceptPopupInvitation()
    {
        pj.buttonAcceptPopupInvitation();

    }

    /// <summary>
    /// Starts the quik game unity.
    /// </summary>
    public void StartQuikGameUnity()
    {
        pj.StartQuikGameUnity();
    }

    /// <summary>
    /// Invites the players unity.
    /// </summary>
    public void invitePlayersUnity()
    {
        pj.invitePlayers();
    }

    /// <summary>
    /// Sees the invitations unity.
    /// </summary>
    public void SeeInvitationsUnity()
    {
        pj.buttonSeeInvitations();
    }

    public void MultiPlayer()
    {
        // The online check comes first, then sign-in. A signed-out player is sent to sign-in
        // instead of seeing the multiplayer buttons.
        // Closing the open multiplayer buttons needs neither.
        if (mainMenuButtonAnim || pj.isOnline())
        {

            if (mainMenuButtonAnim || pj.CheckSigninGoogle())
            {
                // Toggling is blocked while the exit dialog or settings are open. The flag flips
                // before the animation is chosen, so the clip played matches the new state.
                if (!exit && !settinsOn)
                {
                    sm.PlaySoundUnlimit(sm.clickSound, sm.volumeSound);
                    mainMenuButtonAnim = !mainMenuButtonAnim;
                    if (mainMenuButtonAnim)
                        anim.Play("MainMenuButtonAnim");
                    else
                        anim.Play("MainMenuButtonAnimRevert");

                }
            }
            else
            {
                pj.signinGoogle();
            }
        }
        else
        {
            pj.ShowToast("You are offline!");
        }
    }
    public void ComingSoon()
    {
        // Blocked while exit or settings is open. Each accepted call flips the flag and plays
        // either the open clip or the revert clip to match.
        if (!exit && !settinsOn)
        {
            sm.PlaySoundUnlimit(sm.clickSound, sm.volumeSound);
            comingsoon = !comingsoon;
            if (comingsoon)
                anim.Play("ComingsoonDialog");
            else
                anim.Play("ComingsoonDialogRevert");

        }
    }
    /// <summary>
    /// With ads true, multimode is cleared and the last scene in build settings loads. With false,
    /// multimode is set and the hourly level loads as a build index from 1 to 10, or index 1 before
    /// the hour is known.
    /// </summary>
    public void Play(bool ads)
    {
        sm.PlaySoundUnlimit(sm.clickSound, sm.volumeSound);
        pj.unShowBanner();
        if (ads)
        {
            PluginService.Instance.multimode = false;
            LevelLoad(SceneManager.sceneCountInBuildSettings - 1);
        }
        else
        {
            PluginService.Instance.multimode = true;
            if (seed != -1)
                LevelLoad(levelMutltiplayer);
            else
                LevelLoad(1);
        }
    }
    public void MoreGame()
    {
        sm.PlaySoundUnlimit(sm.clickSound, sm.volumeSound);

    }
    public void ExitPanel()
    {
        // Opens only when no other panel is open. Closing goes through the same check, since exit
        // itself isn't tested.
        if (!comingsoon && !settinsOn && !mainMenuButtonAnim)
        {
            sm.PlaySoundUnlimit(sm.clickSound, sm.volumeSound);
            exit = !exit;
            if (exit)
                anim.Play("ExitDialog");
            else
                anim.Play("ExitDialogRevert");
        }
    }
    public void QuitGame()
    {
        sm.PlaySoundUnlimit(sm.clickSound, sm.volumeSound);
        Application.Quit();
    }
    public void Setttings()
    {
        // Only the exit dialog and coming soon block this, so settings can open or close while the
        // multiplayer buttons are shown.
        if (!exit && !comingsoon)
        {
            sm.PlaySoundUnlimit(sm.clickSound, sm.volumeSound);
            settinsOn = !settinsOn;
            if (settinsOn)
                anim.Play("SettingsDialog");
            else
                anim.Play("SettingsDialogRevert");
        }
    }
    public void Rate()
    {
        sm.PlaySoundUnlimit(sm.clickSound, sm.volumeSound);
        pj.RateButton();
    }
    private void LevelLoad(int level)
    {
        // ld is optional. When present, its isLoading flag is raised before the one second wait.
        if (ld != null)
            ld.isLoading = true;
        StartCoroutine(Delay(1f, level));
    }

    IEnumerator Delay(float delay, int scene)
    {
        yield return new WaitForSeconds(delay);
        // After the delay, the coroutine yields once per frame until the asynchronous load reports
        // done.
        AsyncOperation async = SceneManager.LoadSceneAsync(scene);

        while (!async.isDone)
        {
            float progress = Mathf.Clamp01(async.progress / 0.9f);
            yield return null;
        }
    }
}
