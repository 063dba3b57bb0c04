/*
 * Watches the main ball every frame and decides what happens when it leaves the camera view. In
 * single-player, leaving below the starting height either uses up a bonus ball or an extra-ball
 * count and respawns the ball at the launcher, or ends that ball through GameOverEvent; every
 * other case just respawns it. While the ball is in play, it is also reset when it flies off the
 * top or stays still through a check window. GameOverEvent either hands the next spare ball from
 * GameMaster to the spring or, with none left, records high scores, posts leaderboards and shows
 * the score screen. resetBall flags a reset so that the CheckZoom flags are cleared once the
 * spring is ready again.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
//Xử lý điểm
public class Diepoint : MonoBehaviour
{
    /// <summary>
    /// Each 6-second cycle is split into two halves of this length, and the stuck check runs once
    /// in the second half.
    /// </summary>
    private float timeCheckBallstuck = 3f;
    public bool autoResetball = true;
    public GameObject ball;
    Vector3 ballpoint;
    private GameMaster gm;
    public Spring sp;
    public Score sc;
    public int orderLayer;
    private PortSpring psp;
    private PluginJava pj;
    public AudioClip lostBall;
    public SoundManager sm;
    private ReadDataLv4 data;
    public bool isBallBonus = false;
    public int isBallBonusCount = 0;
    private int isBallBonusCountCheck = 0;
    public Sprite ballBackup;
    private ManagerScript msc;
    bool haveCheck = false;
    Vector2 ballcheckOld;
    PauseMenu pau;
    public bool testMode = false;
    CheckZoom[] checkZooms;
    bool haveResetCheckZoom = false;
    float tempY;
    MiniShoot ms;
    public ActivePort[] atps;
    int levelIndex;
    public Text extraBallText;
    public ChangebackgroundPoint cbp;
    public LockBallLevel11 lockBallLevel11;
    /// <summary>
    /// Test mode is copied from PluginService when one exists. In test mode a ball leaving view is
    /// only respawned.
    /// </summary>
    void Awake()
    {
        PluginService myService = FindObjectOfType<PluginService>();
        if (myService)
        {
            testMode = myService.testMode;
        }
    }
    void Start()
    {
        // Y position at start. Only a ball that leaves view at or below this height can count as
        // lost.
        tempY = transform.position.y;
        checkZooms = FindObjectsOfType<CheckZoom>();
        pau = FindObjectOfType<PauseMenu>();
        msc = FindObjectOfType<ManagerScript>();
        data = FindObjectOfType<ReadDataLv4>();
        ms = FindObjectOfType<MiniShoot>();
        pj = Camera.main.GetComponent<PluginJava>();
        sp = FindObjectOfType<Spring>();
        // The respawn point is the spring's x with the ball's starting y and z.
        ballpoint = new Vector3(sp.transform.position.x, ball.transform.position.y, ball.transform.position.z);
        // The sorting order and sprite are kept so spare balls and the normal look after an extra
        // ball can be restored.
        orderLayer = ball.GetComponent<SpriteRenderer>().sortingOrder;
        ballBackup = ball.GetComponent<SpriteRenderer>().sprite;
        gm = FindObjectOfType<GameMaster>();
        psp = FindObjectOfType<PortSpring>();
        sc = GameMaster.Instance.sc;
        sm = GameMaster.Instance.sm;
        levelIndex = SceneManager.GetActiveScene().buildIndex;
        // The sync happens only when no extra balls are set. A positive starting count therefore
        // differs from the check value 0 and is shown on the first frame the ball is visible.
        if(extraBallText && isBallBonusCount<=0){
            extraBallText.gameObject.SetActive(false);
            isBallBonusCountCheck = isBallBonusCount;
        }

    }
    void Update()
    {
        if (ball)
        {
            if (!ball.GetComponent<Renderer>().IsVisibleFrom(Camera.main))
            {
                if (!PluginService.Instance.multimode  && !testMode && ball.transform.position.y <= tempY)
                {
                    // No bonus ball and no extra balls remain, so this ball is lost unless level
                    // 11 holds a locked ball.
                    if (!isBallBonus && isBallBonusCount<=0)
                    {
                        if(lockBallLevel11){
                            // A locked ball takes over: the main ball is stopped and moved to its
                            // place, and the locked object is destroyed, so no ball is lost.
                            if(lockBallLevel11.lockedBall){
                                lockBallLevel11.DropBall();
                                ball.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
                                ball.transform.position = lockBallLevel11.lockedBall.transform.position;
                                DestroyObject(lockBallLevel11.lockedBall);
                            }else{
                                GameOverEvent();
                            }
                        }else{
                            GameOverEvent();
                        }
                    }
                    else
                    {
                        ball.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
                        ball.transform.position = ballpoint;
                        if(psp)
                        {
                            psp.OpenPort();
                        }
                        // A bonus ball is used before the count. With the flag set, only the flag
                        // is cleared; otherwise a count of 2 becomes 1 and the label shows 1.
                        if (isBallBonus)
                        {
                            isBallBonus = false;
                        }
                        else
                        {
                            isBallBonusCount--;
                        }
                        // Once the count reaches 0, the normal sprite comes back and the label
                        // hides.
                        if(extraBallText && isBallBonusCount<=0){
                            ball.GetComponent<SpriteRenderer>().sprite = ballBackup;
                            extraBallText.gameObject.SetActive(false);
                        }
                        if(extraBallText && isBallBonusCount>0){
                            extraBallText.gameObject.SetActive(true);
                            try{
								extraBallText.text = LanguageDictionary.stringList["Extra Ball"]+": " + isBallBonusCount;
							}
                            catch{
                                Debug.Log("Error key: Extra Ball");
                                extraBallText.text = "Extra Ball: " + isBallBonusCount;
                            }
                        }
                    }
                }
                else
                {
                    // In multiplayer, in test mode, or when the ball leaves view above the start
                    // height, the ball is only respawned and no ball is lost.
                    ball.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
                    ball.transform.position = ballpoint;
                    if(psp)
                    {
                        psp.OpenPort();
                    }
                }
            }
            else
            {
                // The label is refreshed only when the count has changed since it was last shown.
                if(extraBallText && isBallBonusCount>0 && isBallBonusCountCheck!=isBallBonusCount){
                    isBallBonusCountCheck = isBallBonusCount;
                    extraBallText.gameObject.SetActive(true);
                    try{
								extraBallText.text = LanguageDictionary.stringList["Extra Ball"]+": " + isBallBonusCount;
							}
                            catch{
                                Debug.Log("Error key: Extra Ball");
                                extraBallText.text = "Extra Ball" + ": " + isBallBonusCount;
                            }
                }
                if (sp.ready == false && autoResetball)
                {
                    if(!ball.GetComponent<Renderer>().IsVisibleFrom(Camera.main))
                        {
                        // A ball out of view at or above the camera's y has gone off the top and
                        // is put back.
                        if(ball.transform.position.y>=Camera.main.transform.position.y)
                        {
                            resetBall();
                        }
                    }

                    // Time.time % 6 above 3 is the second half of the cycle, and haveCheck limits
                    // the check to once per half. At 9.2 s, 9.2 % 6 = 3.2, so the check runs; at
                    // 7.5 s the result is 1.5, so haveCheck is cleared.
                    if(Time.time%(2*timeCheckBallstuck)>timeCheckBallstuck && !haveCheck)
                    {
                        haveCheck = true;
                        // The ball counts as stuck when it moved less than 0.02 on both axes since
                        // the last sample. It is reset only if it sits at or above pau.posCompare;
                        // otherwise the old sample is kept.
                        if(Mathf.Abs(ballcheckOld.x-ball.transform.position.x)<0.02f)
                            {
                                if(Mathf.Abs(ballcheckOld.y-ball.transform.position.y)<0.02f)
                            {
                                if(pau && pau.posCompare != null)
                                {
                                    if(ball.transform.position.y>=pau.posCompare.position.y)
                                    {
                                        resetBall();   
                                    }  
                                }
                            }
                                else
                            {
                                // Any movement replaces the sample used by the next cycle.
                                ballcheckOld=ball.transform.position; 
                            }
                        }
                        else
                    {
                        ballcheckOld=ball.transform.position;
                    }
                    }
                    else if (Time.time%(2*timeCheckBallstuck)<timeCheckBallstuck && haveCheck)
                    {
                        haveCheck = false;
                        
                    }
                }
                else if (sp.ready && haveResetCheckZoom == true)
                {
                    if (checkZooms.Length > 0)
                    {
                        foreach (var item in checkZooms)
                        {
                            item.haveEnter = false;
                        }
                    }
                    haveResetCheckZoom = false;

                }
            }
        }
    }

    /// <summary>
    /// Removes the lost ball, then either brings in the next spare ball or, with none left, ends
    /// the game.
    /// </summary>
    private void GameOverEvent()
    {
        Destroy(ball);
        if (data != null)
        {
            // Both level-4 timers at index 0 and 3 are zeroed when either is above zero.
            if (data.timeDurations[0] > 0 || data.timeDurations[3] > 0)
            {
                data.timeDurations[0] = 0;
                data.timeDurations[3] = 0;
            }
        }
        if (lostBall)
        {
            sm.PlaySound(lostBall, sm.volumeSound);
        }
        // Spare balls are taken from the end of the array. With numberBall 2, balls[1] is moved to
        // the launcher, given to the spring and made dynamic, and numberBall becomes 1.
        if (gm.numberBall >= 1)
        {
            gm.balls[gm.numberBall - 1].transform.position = ballpoint;
            if(psp)
            {
                psp.OpenPort();
            }
            sp.ball = gm.balls[gm.numberBall - 1];
            ball = gm.balls[gm.numberBall - 1];
            gm.balls[gm.numberBall - 1].GetComponent<Rigidbody2D>().isKinematic = false;
            gm.balls[gm.numberBall - 1].GetComponent<SpriteRenderer>().sortingOrder = orderLayer;
            gm.numberBall--;
            // Every ActivePort is set ticked and the background is restored for the new ball.
            if(atps.Length>0){
                foreach (var item in atps)
                {
                    item.ticked = true;
                }
            }
            if(cbp){
                cbp.restoreBg();
            }
        }
        else
        {
            // heighScores is kept ascending, with index 0 the lowest and 9 the best. A higher
            // score replaces index 0, the array is sorted, and index 9 is posted.
            if (!sc.score_larger)
            {
                if (sc.score > sc.heighScores[0])
                {
                    sc.heighScores[0] = sc.score;
                    Array.Sort(sc.heighScores);
                    if(pj.leaderBoardId[levelIndex]!=null && pj.leaderBoardId[levelIndex]!=string.Empty){
                        pj.AddScore(sc.heighScores[9],pj.leaderBoardId[levelIndex]);
                    }
                }
            }
            else
            { 
                // With MiniShoot present, entries rank by subTimesMaxScore and then by score_ex.
                // The scan runs from the top slot down and stops at the first entry the new one
                // beats.
                if (ms!=null)
                {
                    if(Googleid.leaderboard_top_score_2048_level!=null && Googleid.leaderboard_top_score_2048_level!=string.Empty){
                        pj.AddScore(sc.highScoresubTimesTop, Googleid.leaderboard_top_score_2048_level);
                    }
                    if(pj.leaderBoardId[levelIndex]!=null && pj.leaderBoardId[levelIndex]!=string.Empty){
                        pj.AddScore_Ex(sc.score_ex, pj.leaderBoardId[levelIndex]);
                    }
                    //Xét điểm cao cho độ khó và điểm
                    for (int i = 9; i >= 0; i--)
                    {
                        //Nếu độ khó cao hơn
                        if (sc.subTimesMaxScore > sc.subTimesMaxScore_hs[i])
                        {
                            //Đẩy các điểm thấp xuống
                            for (int j = 0; j < i; j++)
                            {
                                // Entries below slot i move down one place and index 0 drops out.
                                // With subTimesMaxScore_hs[8] at 3 and [9] at 7, a new 5 fails at
                                // 9, wins at 8, shifts slots 1..8 into 0..7 and lands at 8.
                                sc.subTimesMaxScore_hs[j] = sc.subTimesMaxScore_hs[j + 1];
                                sc.heighScores_ex[j] = sc.heighScores_ex[j + 1];
                                // Each slot is saved as score/subTimes under hs_, then the level
                                // index, then the slot.
                                PlayerPrefs.SetString("hs_" + levelIndex + "_" + j, sc.heighScores_ex[j] + "/" + sc.subTimesMaxScore_hs[j]);
                            }
                            //Lưu điểm và độ khó mới
                            sc.subTimesMaxScore_hs[i] = sc.subTimesMaxScore;
                            sc.heighScores_ex[i] = sc.score_ex;
                            PlayerPrefs.SetString("hs_" + levelIndex + "_" + i, sc.heighScores_ex[i] + "/" + sc.subTimesMaxScore_hs[i]);
                            // Only one slot takes the new entry.
                            break;
                        }

                        //Nếu độ khó bằng nhau thì xét tiếp điểm
                        if (sc.subTimesMaxScore == sc.subTimesMaxScore_hs[i])
                        {
                            // When difficulty is equal, a score_ex that is not higher keeps the
                            // scan moving down.
                            if (sc.score_ex > sc.heighScores_ex[i])
                            {
                                for (int j = 0; j < i; j++)
                                {
                                    sc.subTimesMaxScore_hs[j] = sc.subTimesMaxScore_hs[j + 1];
                                    sc.heighScores_ex[j] = sc.heighScores_ex[j + 1];
                                    PlayerPrefs.SetString("hs_" + levelIndex + "_" + j, sc.heighScores_ex[j] + "/" + sc.subTimesMaxScore_hs[j]);
                                }
                                //Lưu điểm và độ khó mới
                                sc.subTimesMaxScore_hs[i] = sc.subTimesMaxScore;
                                sc.heighScores_ex[i] = sc.score_ex;
                                PlayerPrefs.SetString("hs_" + levelIndex + "_" + i, sc.heighScores_ex[i] + "/" + sc.subTimesMaxScore_hs[i]);
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // The same replace-lowest-and-sort scheme as heighScores, applied to score_ex.
                    if (sc.score_ex > sc.heighScores_ex[0])
                    {
                        sc.heighScores_ex[0] = sc.score_ex;
                        Array.Sort(sc.heighScores_ex);
                        if(pj.leaderBoardId[levelIndex]!=null && pj.leaderBoardId[levelIndex]!=string.Empty){
                            pj.AddScore_Ex(sc.heighScores_ex[9],pj.leaderBoardId[levelIndex]);
                        }
                    }
                }

            }
            // The unlocked level and the slot-machine total are posted and saved at every game
            // end, not only on a record.
            if(data!=null)
            {
                pj.AddScore(data.currentLevel,Googleid.leaderboard_top_breakout_level_unlocked);
                PlayerPrefs.SetInt("top_breakout_level_unlocked", data.currentLevel);
            }
            if(msc!=null)
            {
                pj.AddScore(msc.totalScore,Googleid.leaderboard_top_score_from_spin_slot_machine_in_1_time_play);
                PlayerPrefs.SetInt("top_score_from_spin_slot_machine_in_1_time_play", msc.totalScore);
            }
            if (!sc.score_larger)
            {
                pj.GA_GetEvent("Table "+levelIndex+": Score: " + sc.score + "/HighScore: " + sc.heighScores[9]);
            }
            else
            {
                pj.GA_GetEvent("Table "+levelIndex+": Score: " + sc.score_ex + "/HighScore: " + sc.heighScores_ex[9]);
            }
            // Scores stop, saved game data is cleared in single-player, and the results are shown.
            sc.pause = true;
            if(!PluginService.Instance.multimode)
                gm.DeleteData();
            sc.show(true);
            // The counter cycles 0, 1, 2 and back to 0.
            if(PluginService.Instance.checkEventShowInterstitial>=2){

                PluginService.Instance.checkEventShowInterstitial=0;
            }else{
                PluginService.Instance.checkEventShowInterstitial++;
            }
        }
    }
    /// <summary>
    /// Split-ball clones that hit this object are destroyed and dropped from ballClones, only when
    /// level data exists. Destroy takes effect at the end of the frame, so Remove still finds the
    /// reference.
    /// </summary>
    void OnCollisionEnter2D(Collision2D col)
    {
        if(col.gameObject.tag=="SpliteBall" && data!=null && col.gameObject!=null)
        {
            Destroy(col.gameObject);
            data.ballClones.Remove(col.gameObject);
        }
    }

    /// <summary>
    /// Puts the ball back on the launcher without losing it and flags the CheckZoom reset for
    /// Update.
    /// </summary>
    public void resetBall()
    {
        ball.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
        ball.transform.position = ballpoint;
        if(psp)
        {
            psp.OpenPort();
        }
        haveResetCheckZoom = true;
    }
}
