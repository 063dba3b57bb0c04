/*
 * Runs the in-level pause menu: pausing and resuming by Escape key, button or app suspension, the
 * mute toggle, the restart and leave confirmation dialogs, the high-score panel, and three sliders
 * that tune ball mass, ball gravity scale and flipper force. Each slider's physical value is
 * stored in PlayerPrefs under a key ending in the scene's build index, next to a Default key
 * captured the first time the level runs, and the On/Off objects show whether the current value
 * still equals that default. While isPause is set, Update compares each slider with its last
 * applied value and pushes any change to the balls or flippers and to PlayerPrefs. The isloading
 * flag marks an open dialog or a started scene load, which makes Escape close dialogs instead of
 * toggling pause. Scene changes go through the Delay coroutine.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

public class PauseMenu : MonoBehaviour {
    /// <summary>
    /// Update applies slider edits only while this is true; Pause, UnPause and the Escape toggle
    /// set it.
    /// </summary>
    public bool isPause = false;
    public GameObject pauseMenuCanvas;

    LoadingScreen loadingScreen;
    SoundManager sm;
    Animator anim;
    bool isloading;
    Score sc;
    /// <summary>
    /// These two flags tell Escape which dialog to close while isloading is set.
    /// </summary>
    bool menuShow;
    bool highScoreShow;
    public Text confirmDialog;
    /// <summary>
    /// Chooses what onMainMenu does after confirmation: true when the dialog came from Menu(),
    /// false when it came from ReStart().
    /// </summary>
    bool startDialogQuit;
    PluginJava pj;
    bool leaveroom;
    /// <summary>
    /// Filled in reverse rank order by UpdateTextHeighScore.
    /// </summary>
    public Text[] hsText = new Text[10];
    Diepoint dp;
    public Transform posCompare;
    public Slider massBall;
    public Slider gravityBall;
    public Slider forcePaddles;
    public GameObject massBallOn;
    public GameObject massBallOff;
    public GameObject gravityBallOn;
    public GameObject gravityBallOff;
    public GameObject forcePaddlesOn;
    public GameObject forcePaddlesOff;
    /// <summary>
    /// Last slider values already applied. Update compares against them to detect a drag, and the
    /// Default methods reset them so that restoring a default is not then seen as a user change.
    /// </summary>
    float oldvalueMass;
    float oldvalueGravity;
    float oldvalueForcePaddles;
    /// <summary>
    /// Only elements 0 and 1 are ever written, and the first-run default is captured only when
    /// there are exactly two.
    /// </summary>
    public Flipper2d[] flippers;
    /// <summary>
    /// Collected once in Start, so balls created later are not touched by the mass and gravity
    /// settings.
    /// </summary>
    GameObject[] balls;
    public Image sound;
    public Sprite soundOff, soundOn;
    bool mute;
    public Text massBallOj, gravityBallOj, forcePaddlesOj;
    public int levelIndex;
    public GameObject pauseButton;
    Spring sp;
    /// <summary>
    /// Order matters: sc must be set before UpdateTextHeighScore reads it, sm before
    /// forcePaddlesControl plays its click, and levelIndex before any PlayerPrefs key is built.
    /// </summary>
    void Start() {
        dp = FindObjectOfType<Diepoint>();
        pj = Camera.main.GetComponent<PluginJava>();
        loadingScreen = FindObjectOfType<LoadingScreen>();
        sc = GameMaster.Instance.sc;
        sm = GameMaster.Instance.sm;
        sp = FindObjectOfType<Spring>();
        UpdateTextHeighScore();
        anim = GetComponent<Animator>();
        balls = GameObject.FindGameObjectsWithTag("Ball");
        levelIndex = SceneManager.GetActiveScene().buildIndex;
        //forcePaddles
        if (forcePaddles != null) {
            // On a level's first run the current force is saved as both the current and the
            // default value; later runs restore the saved one.
            if (PlayerPrefs.HasKey("forcePaddles" + levelIndex)) {
                if (PlayerPrefs.GetFloat("forcePaddles" + levelIndex) != PlayerPrefs.GetFloat("forcePaddlesDefault" + levelIndex)) {
                    forcePaddlesOn.SetActive(false);
                    forcePaddlesOff.SetActive(true);
                } else {
                    forcePaddlesOn.SetActive(true);
                    forcePaddlesOff.SetActive(false);
                }
                // Inverse of the 400*v+600 mapping used when applying the slider, so a stored
                // force of 800 gives a slider value of 0.5.
                forcePaddles.value = (PlayerPrefs.GetFloat("forcePaddles" + levelIndex) - 600) / 400;
            } else {
                forcePaddlesOn.SetActive(true);
                forcePaddlesOff.SetActive(false);
                // With any other flipper count no key is written, so this first-run branch runs
                // again next time.
                if (flippers.Length == 2) {
                    forcePaddles.value = (flippers[0].flipForce - 600) / 400;
                    PlayerPrefs.SetFloat("forcePaddles" + levelIndex, flippers[0].flipForce);
                    PlayerPrefs.SetFloat("forcePaddlesDefault" + levelIndex, flippers[0].flipForce);
                }
            }
            oldvalueForcePaddles = forcePaddles.value;
        }
        //massBall
        if (massBall != null) {
            if (PlayerPrefs.HasKey("massBall" + levelIndex)) {
                if (PlayerPrefs.GetFloat("massBall" + levelIndex) != PlayerPrefs.GetFloat("massBallDefault" + levelIndex)) {
                    massBallOn.SetActive(false);
                    massBallOff.SetActive(true);
                } else {
                    massBallOn.SetActive(true);
                    massBallOff.SetActive(false);
                }
                // A stored mass of 0.04 gives (0.04-0.02)/0.04 = 0.5.
                massBall.value = (PlayerPrefs.GetFloat("massBall" + levelIndex) - 0.02f) / 0.04f;
            } else {
                massBallOn.SetActive(true);
                massBallOff.SetActive(false);
                // First-run mass and gravity defaults come from the ball that dp refers to.
                massBall.value = (dp.ball.GetComponent<Rigidbody2D>().mass - 0.02f) / 0.04f;
                PlayerPrefs.SetFloat("massBall" + levelIndex, dp.ball.GetComponent<Rigidbody2D>().mass);
                PlayerPrefs.SetFloat("massBallDefault" + levelIndex, dp.ball.GetComponent<Rigidbody2D>().mass);
            }
            oldvalueMass = massBall.value;
        }
        //gravityBall
        if (gravityBall != null) {
            if (PlayerPrefs.HasKey("gravityBall" + levelIndex)) {
                if (PlayerPrefs.GetFloat("gravityBall" + levelIndex) != PlayerPrefs.GetFloat("gravityBallDefault" + levelIndex)) {
                    gravityBallOn.SetActive(false);
                    gravityBallOff.SetActive(true);
                } else {
                    gravityBallOn.SetActive(true);
                    gravityBallOff.SetActive(false);
                }
                // A stored gravity scale of 1 gives (1-0.5)/1 = 0.5.
                gravityBall.value = (PlayerPrefs.GetFloat("gravityBall" + levelIndex) - 0.5f) / 1f;
            } else {
                gravityBallOn.SetActive(true);
                gravityBallOff.SetActive(false);
                gravityBall.value = (dp.ball.GetComponent<Rigidbody2D>().gravityScale - 0.5f) / 1f;
                PlayerPrefs.SetFloat("gravityBall" + levelIndex, dp.ball.GetComponent<Rigidbody2D>().gravityScale);
                PlayerPrefs.SetFloat("gravityBallDefault" + levelIndex, dp.ball.GetComponent<Rigidbody2D>().gravityScale);
            }
            oldvalueGravity = gravityBall.value;
        }
        // Opens the settings panel with the flipper-force slider selected.
        forcePaddlesControl();
        // Loops until a PluginService exists, then hides the banner for play.
        PluginService pluginIns = null;
        while (pluginIns == null) {
            pluginIns = FindObjectOfType<PluginService>();
        }
        pluginIns.unShowBanner();
    }
    /// <summary>
    /// Unmuting sets the SoundManager volumes and every AudioSource present to 1, not back to the
    /// levels they had before muting.
    /// </summary>
    public void Mute() {
        sm.PlaySound(sm.clickSound, sm.volumeSound);
        mute = !mute;
        if (mute) {
            sound.sprite = soundOff;
            sm.volumeMusic = 0;
            sm.volumeSound = 0;
            AudioSource[] objects = FindObjectsOfType<AudioSource>();
            if (objects.Length > 0) {
                foreach (AudioSource ob in objects)
                    ob.volume = 0;
            }
        } else {
            sound.sprite = soundOn;
            sm.volumeMusic = 1;
            sm.volumeSound = 1;
            AudioSource[] objects = FindObjectsOfType<AudioSource>();
            if (objects.Length > 0) {
                foreach (AudioSource ob in objects)
                    ob.volume = 1;
            }
        }
    }
    /// <summary>
    /// Each of the three tab methods shows one slider and highlights its label in cyan; if any
    /// label is unassigned, only the click sound plays.
    /// </summary>
    public void massBallControl() {
        sm.PlaySoundUnlimit(sm.clickSound, sm.volumeSound);
        if (massBallOj && gravityBallOj && forcePaddlesOj) {
            massBall.gameObject.SetActive(true);
            gravityBall.gameObject.SetActive(false);
            forcePaddles.gameObject.SetActive(false);
            massBallOj.color = Color.cyan;
            gravityBallOj.color = Color.white;
            forcePaddlesOj.color = Color.white;
        }
    }
    public void gravityBallControl() {
        sm.PlaySoundUnlimit(sm.clickSound, sm.volumeSound);
        if (massBallOj && gravityBallOj && forcePaddlesOj) {
            massBall.gameObject.SetActive(false);
            gravityBall.gameObject.SetActive(true);
            forcePaddles.gameObject.SetActive(false);
            massBallOj.color = Color.white;
            gravityBallOj.color = Color.cyan;
            forcePaddlesOj.color = Color.white;
        }
    }
    public void forcePaddlesControl() {
        sm.PlaySoundUnlimit(sm.clickSound, sm.volumeSound);
        if (massBallOj && gravityBallOj && forcePaddlesOj) {
            massBall.gameObject.SetActive(false);
            gravityBall.gameObject.SetActive(false);
            forcePaddles.gameObject.SetActive(true);
            massBallOj.color = Color.white;
            gravityBallOj.color = Color.white;
            forcePaddlesOj.color = Color.cyan;
        }
    }
    /// <summary>
    /// Loads the saved default, writes it back as the current value, applies it to both flippers,
    /// and syncs oldvalueForcePaddles so Update does not flag it as an off-default edit.
    /// </summary>
    public void forcePaddlesDefault() {
        sm.PlaySound(sm.clickSound, sm.volumeSound);
        forcePaddlesOn.SetActive(true);
        forcePaddlesOff.SetActive(false);
        forcePaddles.value = (PlayerPrefs.GetFloat("forcePaddlesDefault" + levelIndex) - 600) / 400;
        PlayerPrefs.SetFloat("forcePaddles" + levelIndex, 400 * forcePaddles.value + 600);
        flippers[0].flipForce = 400 * forcePaddles.value + 600;
        flippers[1].flipForce = 400 * forcePaddles.value + 600;
        oldvalueForcePaddles = forcePaddles.value;
    }
    /// <summary>
    /// Same reset as forcePaddlesDefault, applied to the mass of every collected ball that has a
    /// Rigidbody2D.
    /// </summary>
    public void massDefault() {
        sm.PlaySound(sm.clickSound, sm.volumeSound);
        massBallOn.SetActive(true);
        massBallOff.SetActive(false);
        massBall.value = (PlayerPrefs.GetFloat("massBallDefault" + levelIndex) - 0.02f) / 0.04f;
        PlayerPrefs.SetFloat("massBall" + levelIndex, 0.04f * massBall.value + 0.02f);
        if (balls.Length > 0) {
            foreach (GameObject ball in balls)
                if (ball.GetComponent<Rigidbody2D>() != null) ball.GetComponent<Rigidbody2D>().mass = 0.04f * massBall.value + 0.02f;
        }
        oldvalueMass = massBall.value;
    }
    /// <summary>
    /// Same reset for gravity scale, using the 1*v+0.5 mapping.
    /// </summary>
    public void gravityDefault() {
        sm.PlaySound(sm.clickSound, sm.volumeSound);
        gravityBallOn.SetActive(true);
        gravityBallOff.SetActive(false);
        gravityBall.value = (PlayerPrefs.GetFloat("gravityBallDefault" + levelIndex) - 0.5f) / 1f;
        PlayerPrefs.SetFloat("gravityBall" + levelIndex, 1f * gravityBall.value + 0.5f);
        if (balls.Length > 0) {
            foreach (GameObject ball in balls)
                if (ball.GetComponent<Rigidbody2D>() != null) ball.GetComponent<Rigidbody2D>().gravityScale = 1f * gravityBall.value + 0.5f;
        }
        oldvalueGravity = gravityBall.value;
    }
    /// <summary>
    /// Array element i goes to text slot Length-1-i, so with 10 scores element 0 is shown in
    /// hsText[9]. Entries of zero or less show "...". With score_larger set, values go through
    /// RoundTextScore, and when highScoresubTimes exists each entry is shown as
    /// score/subTimesMaxScore_hs and both parts must be positive.
    /// </summary>
    public void UpdateTextHeighScore() {
        if (!sc.score_larger) {
            for (int i = 0; i < sc.heighScores.Length; i++) {
                if (sc.heighScores[i] > 0)
                    hsText[sc.heighScores.Length - i - 1].text = string.Empty + sc.heighScores[i];
                else
                    hsText[sc.heighScores.Length - i - 1].text = "...";
            }
        } else {
            if (sc.highScoresubTimes != null) {
                for (int i = 0; i < sc.subTimesMaxScore_hs.Length; i++) {
                    if (sc.heighScores_ex[i] > 0 && sc.subTimesMaxScore_hs[i] > 0)
                        hsText[sc.subTimesMaxScore_hs.Length - i - 1].text = sc.RoundTextScore(sc.heighScores_ex[i]) + "/" + sc.subTimesMaxScore_hs[i];
                    else
                        hsText[sc.heighScores_ex.Length - i - 1].text = "...";
                }
            } else {
                for (int i = 0; i < sc.heighScores_ex.Length; i++) {
                    if (sc.heighScores_ex[i] > 0)
                        hsText[sc.heighScores_ex.Length - i - 1].text = string.Empty + sc.RoundTextScore(sc.heighScores_ex[i]);
                    else
                        hsText[sc.heighScores_ex.Length - i - 1].text = "...";
                    // Only this branch writes the scores to PlayerPrefs, one key per rank.
                    PlayerPrefs.SetString("hs_" + levelIndex + "_" + i, sc.heighScores_ex[i] + string.Empty);
                }
            }
        }
    }
    /// <summary>
    /// Auto-pauses on suspension only once the spring reports flipperReady, and not while a dialog
    /// or load is active, after the game has ended, or in multiplayer mode.
    /// </summary>
    void OnApplicationPause(bool pauseStatus) {
        if (sp && sp.flipperReady) {
            // Pause() sets isPause; coming back leaves it, so an open pause menu stays paused.
            if (pauseStatus && !isloading && !sc.pause && !PluginService.Instance.multimode) {
                Pause();
                Time.timeScale = 0.00001f;
            }
        }
    }
    void OnApplicationQuit() {
        // As in Pause(), a finished game (results panel showing) is not saved.
        if (!PluginService.Instance.multimode && !sc.pause) {
            GameMaster.Instance.SaveData();
        }
    }
    void Update() {
        if (isPause) {
            // A slider value v gives mass 0.04*v+0.02, so 0.5 gives 0.04. Any change marks the
            // setting as off-default, even if the slider comes back to the default value.
            if (massBall.value != oldvalueMass) {
                massBallOn.SetActive(false);
                massBallOff.SetActive(true);
                PlayerPrefs.SetFloat("massBall" + levelIndex, 0.04f * massBall.value + 0.02f);
                if (balls.Length > 0) {
                    foreach (GameObject ball in balls)
                        if (ball.GetComponent<Rigidbody2D>() != null) ball.GetComponent<Rigidbody2D>().mass = 0.04f * massBall.value + 0.02f;
                }
                oldvalueMass = massBall.value;
            }
            if (gravityBall.value != oldvalueGravity) {
                gravityBallOn.SetActive(false);
                gravityBallOff.SetActive(true);
                PlayerPrefs.SetFloat("gravityBall" + levelIndex, 1f * gravityBall.value + 0.5f);
                if (balls.Length > 0) {
                    foreach (GameObject ball in balls)
                        if (ball.GetComponent<Rigidbody2D>() != null) ball.GetComponent<Rigidbody2D>().gravityScale = 1f * gravityBall.value + 0.5f;
                }
                oldvalueGravity = gravityBall.value;
            }
            // A slider value v gives force 400*v+600, so 0.25 gives 700 on both flippers.
            if (forcePaddles.value != oldvalueForcePaddles) {
                forcePaddlesOn.SetActive(false);
                forcePaddlesOff.SetActive(true);
                PlayerPrefs.SetFloat("forcePaddles" + levelIndex, 400 * forcePaddles.value + 600);
                flippers[0].flipForce = 400 * forcePaddles.value + 600;
                flippers[1].flipForce = 400 * forcePaddles.value + 600;
                oldvalueForcePaddles = forcePaddles.value;
            }
        }
        // Escape is ignored after the game ends and in multiplayer mode. While a dialog is open or
        // a load has started, it closes whichever dialog is shown instead of toggling pause.
        if (Input.GetKeyDown(KeyCode.Escape) && !sc.pause && !PluginService.Instance.multimode) {
            if (!isloading) {
                isPause = !isPause;
                if (isPause) Pause();
                else UnPause();
            } else {
                if (menuShow) CloseMenu();
                if (highScoreShow) CloseHeighScore();
            }
        }
    }
    /// <summary>
    /// Saves progress unless the game has ended, then sets the time scale to 0.00001 rather than 0,
    /// shows the banner and plays the menu's entry animation.
    /// </summary>
    void Pause() {
        if (!sc.pause) {
            GameMaster.Instance.SaveData();
        }
        sm.PlaySoundUnlimit(sm.clickSound, sm.volumeSound);
        Time.timeScale = 0.00001f;
        isPause = true;
        pj.ShowBanner();
        if (anim) {
            anim.Play("PauseMenuDialogRevert");
            loadingScreen.facePanel.SetActive(false);
        }
    }
    /// <summary>
    /// Public entry point for the on-screen pause button.
    /// </summary>
    public void PauseButton() {
        Pause();
    }
    /// <summary>
    /// Restores normal time and hides the banner. UnPause plays PauseMenuDialog to reverse the
    /// PauseMenuDialogRevert clip that Pause plays.
    /// </summary>
    void UnPause() {
        sm.PlaySoundUnlimit(sm.clickSound, sm.volumeSound);
        Time.timeScale = 1f;
        pj.unShowBanner();
        isPause = false;
        if (anim) {
            anim.Play("PauseMenuDialog");
        }
    }
    /// <summary>
    /// Unpauses through UnPause, which also plays the click and resets the time scale.
    /// </summary>
    public void Resume() {
        sm.PlaySoundUnlimit(sm.clickSound, sm.volumeSound);
        Time.timeScale = 1f;
        isPause = false;
        UnPause();
    }
    /// <summary>
    /// Resets the ball only when it is at or above posCompare's height; the game unpauses either
    /// way.
    /// </summary>
    public void ResetBall() {
        sm.PlaySound(sm.clickSound, sm.volumeSound);
        if (dp && posCompare != null) {
            if (dp.ball.transform.position.y >= posCompare.position.y) {
                dp.resetBall();
            }
        }
        Time.timeScale = 1f;
        isPause = false;
        UnPause();
    }
    /// <summary>
    /// Only opens the confirmation dialog; OnReStart does the reload. If the translation lookup
    /// throws, the English prompt is used instead.
    /// </summary>
    public void ReStart() {
        sm.PlaySoundUnlimit(sm.clickSound, sm.volumeSound);
        if (confirmDialog) {
            try {
                confirmDialog.text = LanguageDictionary.stringList["Do you want to restart level now?"];
            } catch {
                Debug.Log("Error key: Do you want to restart level now?");
                confirmDialog.text = "Do you want to restart level now?";
            }
        }
        startDialogQuit = false;
        if (anim) {
            anim.Play("MenuDialogAnim");
            isloading = true;
            menuShow = true;
        }
    }
    /// <summary>
    /// Deletes saved data so the reloaded level starts fresh. Setting isloading keeps Escape from
    /// toggling pause during the load.
    /// </summary>
    public void OnReStart() {
        sm.PlaySound(sm.clickSound, sm.volumeSound);
        GameMaster.Instance.DeleteData();
        if (loadingScreen != null) loadingScreen.isLoading = true;
        isloading = true;
        pj.ShowInterstitial();
        pj.unShowBanner();
        StartCoroutine(Delay(0.00003f, levelIndex));
    }
    /// <summary>
    /// Confirm handler shared by both dialogs. After Menu() it loads the last scene in build
    /// settings and calls LeaveRoom, keeping saved data. After ReStart() it deletes the data and
    /// reloads this level.
    /// </summary>
    public void onMainMenu() {
        sm.PlaySoundUnlimit(sm.clickSound, sm.volumeSound);
        if (loadingScreen != null) loadingScreen.isLoading = true;
        menuShow = false;
        isloading = true;
        pj.ShowInterstitial();
        pj.unShowBanner();
        if (startDialogQuit) {
            StartCoroutine(Delay(0.00003f, SceneManager.sceneCountInBuildSettings - 1));
            pj.LeaveRoom();
        } else {
            GameMaster.Instance.DeleteData();
            StartCoroutine(Delay(0.00003f, levelIndex));
        }
    }
    /// <summary>
    /// Opens the same dialog as ReStart but marks it as a leave request, so onMainMenu takes the
    /// quit path.
    /// </summary>
    public void Menu() {
        sm.PlaySound(sm.clickSound, sm.volumeSound);
        if (confirmDialog) {
            try {
                confirmDialog.text = LanguageDictionary.stringList["Do you want to leave level now?"];
            } catch {
                Debug.Log("Error key: Do you want to leave level now?");
                confirmDialog.text = "Do you want to leave level now?";
            }
        }
        startDialogQuit = true;
        if (anim) {
            anim.Play("MenuDialogAnim");
            isloading = true;
            menuShow = true;
        }
    }
    /// <summary>
    /// Clearing isloading lets Escape toggle pause again.
    /// </summary>
    public void CloseMenu() {
        sm.PlaySound(sm.clickSound, sm.volumeSound);
        if (anim) {
            anim.Play("MenuDialogAnimRevert");
            isloading = false;
            menuShow = false;
        }
    }

    /// <summary>
    /// Setting isloading here makes Escape close this panel instead of unpausing.
    /// </summary>
    public void HeighScore() {
        sm.PlaySound(sm.clickSound, sm.volumeSound);
        if (anim) {
            anim.Play("HeighScoreDialogAnim");
            isloading = true;
            highScoreShow = true;
        }
    }

    public void CloseHeighScore() {
        sm.PlaySound(sm.clickSound, sm.volumeSound);
        if (anim) {
            anim.Play("HeighScoreDialogAnimRevert");
            isloading = false;
            highScoreShow = false;
        }
    }
    /// <summary>
    /// WaitForSeconds counts scaled time, so at the pause scale of 0.00001 a delay of 0.00003 lasts
    /// about 3 real seconds, while at scale 1 it is almost immediate. The load then runs
    /// asynchronously and is polled each frame until it is done.
    /// </summary>
    IEnumerator Delay(float delay, int scene) {
        yield return new WaitForSeconds(delay);
        AsyncOperation async = SceneManager.LoadSceneAsync(scene);
        while (!async.isDone) {
            yield return null;
        }
    }
}
