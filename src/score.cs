/*
 * Tracks the player's score for one level, keeps a per-level top-ten list in PlayerPrefs, and
 * drives the results panel, scene reloads, score achievements and a timed two-player match. Awake
 * loads the stored list and converts old int entries to strings. Start and a delayed
 * UpdatelateStart set up the labels and, in multiplayer, poll the plugin service every second.
 * Update then refreshes the best-score label, runs the match clock and checks achievements each
 * frame. Points arrive through the AddScore overloads, which apply the highest active multiplier
 * flag and then call UpdateScoreUI; with score_larger set, scoring moves to the long score_ex,
 * which wraps at maxValue and counts each wrap in subTimesMaxScore.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Needs a Text on its own GameObject, a PluginJava on the main camera, and scene objects of type
/// LoadingScreen, GameMaster and Spring; Diepoint and DisConnectControl are used only when found.
/// </summary>
public class Score : MonoBehaviour {

	Text scoreText;
	public Text heighScoreText;
	public Text highScoreTitle;
	public Text timeMatch;
	public Text meWin;
	public Text youWin;
	/// <summary>
	/// Seconds left in the match as last rounded by Update; it starts at 0, so the first
	/// multiplayer frame takes the branch that computes it.
	/// </summary>
	int time;
	int timeM = 180;
	public int score;
	public int heighScore;
	/// <summary>
	/// Top-ten list for int scoring, sorted ascending in Awake so slot 9 holds the best; each slot
	/// persists under the key hs_&lt;build index&gt;_&lt;slot&gt;.
	/// </summary>
	public int[] heighScores=new int[10];
	/// <summary>
	/// Labels for the list, filled in reverse so hsText[0] shows slot 9.
	/// </summary>
	public Text[] hsText = new Text[10];
	/// <summary>
	/// Long form of the list, used instead of heighScores when score_larger is set.
	/// </summary>
	public long[] heighScores_ex=new long[10];
	/// <summary>
	/// Results panel, hidden in Awake and opened by show.
	/// </summary>
	public GameObject hs;
	LoadingScreen ld;
	/// <summary>
	/// Set by show and cleared by Close; LevelLoad reads it to choose how long to wait before
	/// loading.
	/// </summary>
	public bool pause;
	SoundManager sm;
	public GameObject scoreTextEffect;
	public Color colorTextScoreEffect = Color.white;
	GameMaster gm;
	/// <summary>
	/// Multiplier flags for the AddScore overloads: only the highest set flag counts, checked from
	/// x12 down, so with x3 and x7 both on each point is worth 7.
	/// </summary>
	public bool x2;
	public bool x3;
	public bool x4;
	public bool x5;
	public bool x6;
	public bool x7;
	public bool x8;
	public bool x9;
	public bool x10;
	public bool x11;
	public bool x12;
	PluginJava pj;
	/// <summary>
	/// Becomes true once the match result has been reported, so Update settles a match only once.
	/// </summary>
	public bool haveFinish;
	public DisConnectControl dcn;
	Spring sp;
    /// <summary>
    /// Switches scoring, display and storage from the int score to the long score_ex.
    /// </summary>
    public bool score_larger;
    public long score_ex;
    public long heighScore_ex;
    int levelIndex;
    public Text subTimesMaxScoreText;
    public Text highScoresubTimes;
    /// <summary>
    /// Starts at 1 and goes up by one each time score_ex wraps past maxValue; shown on screen as
    /// the LV value.
    /// </summary>
    public int subTimesMaxScore = 1;
    /// <summary>
    /// Level of the stored top entry, compared in Update against subTimesMaxScore.
    /// </summary>
    public int highScoresubTimesTop = 1;
    /// <summary>
    /// Wrap limit for score_ex, set to long.MaxValue in Awake.
    /// </summary>
    public long maxValue;
    /// <summary>
    /// Level stored with each slot, used only when highScoresubTimes is assigned.
    /// </summary>
    public int[] subTimesMaxScore_hs = new int[10];
    public MiniShoot miniShoot;
    Diepoint dp;

    // Use this for initialization
    void Awake () {
        maxValue = long.MaxValue;
		// The score label must be on this GameObject; UpdateScoreUI writes to it.
		scoreText=GetComponent<Text>();
		pj=Camera.main.GetComponent<PluginJava>();
		ld = FindObjectOfType<LoadingScreen>();
		gm=FindObjectOfType<GameMaster>();
		sp=FindObjectOfType<Spring>();
		// The build index is part of every storage key, so each level keeps its own top ten.
		levelIndex=SceneManager.GetActiveScene().buildIndex;
        // There are three load paths: an int list; a long list without levels when
        // highScoresubTimes is not assigned; and a long list whose entries carry a level when it
        // is.
        if (!score_larger)
        {
            for (int i = 0; i < heighScores.Length; i++)
            {
                if (PlayerPrefs.HasKey("hs_" + levelIndex + "_" + i))
                {
                    // A nonzero int under the key is an entry in the older int form. It is read,
                    // the int key is deleted and the value is rewritten as a string, so later
                    // loads take the string branch.
                    if (PlayerPrefs.GetInt("hs_" + levelIndex + "_" + i) != 0)
                    {
                        heighScores[i] = PlayerPrefs.GetInt("hs_" + levelIndex + "_" + i);
                        PlayerPrefs.DeleteKey("hs_" + levelIndex + "_" + i);
                        PlayerPrefs.SetString("hs_" + levelIndex + "_" + i, heighScores[i] + string.Empty);
                    }
                    else if (PlayerPrefs.GetString("hs_" + levelIndex + "_" + i) != null && PlayerPrefs.GetString("hs_" + levelIndex + "_" + i) != string.Empty)
                    {
                        // int.Parse throws if the stored string is not a plain whole number.
                        heighScores[i] = int.Parse(PlayerPrefs.GetString("hs_" + levelIndex + "_" + i));
                    }
                }
            }
            // The ascending sort moves the best entry to slot 9, and slots with no key stay 0 and
            // sink to the bottom. For example, stored values 50, 300 and 120 leave slots 0 to 6 at
            // 0 and slots 7 to 9 as 50, 120 and 300.
            System.Array.Sort(heighScores);
            heighScore = heighScores[9];
            heighScoreText.text = RoundTextScore(heighScore);
        }
        else
        {
            if (highScoresubTimes == null)
            {
                for (int i = 0; i < heighScores_ex.Length; i++)
                {
                    if (PlayerPrefs.HasKey("hs_" + levelIndex + "_" + i))
                    {
                        if (PlayerPrefs.GetInt("hs_" + levelIndex + "_" + i) != 0)
                        {
                            heighScores_ex[i] = PlayerPrefs.GetInt("hs_" + levelIndex + "_" + i);
                            PlayerPrefs.DeleteKey("hs_" + levelIndex + "_" + i);
                            PlayerPrefs.SetString("hs_" + levelIndex + "_" + i, heighScores_ex[i] + string.Empty);
                        }
                        else if (PlayerPrefs.GetString("hs_" + levelIndex + "_" + i) != null && PlayerPrefs.GetString("hs_" + levelIndex + "_" + i) != string.Empty)
                        {
                            // Convert.ToInt64 lets this list hold values beyond the int range.
                            heighScores_ex[i] = System.Convert.ToInt64(PlayerPrefs.GetString("hs_" + levelIndex + "_" + i));
                        }
                    }
                }
                System.Array.Sort(heighScores_ex);
                heighScore_ex = heighScores_ex[9];
                if (heighScoreText)
                {
                    heighScoreText.text = RoundTextScore(heighScore_ex);
                }
            }
            else
            {
                if (highScoresubTimes)
                {
                    for (int i = 0; i < heighScores_ex.Length; i++)
                    {
                        if (PlayerPrefs.HasKey("hs_" + levelIndex + "_" + i))
                        {
                            if (PlayerPrefs.GetInt("hs_" + levelIndex + "_" + i) != 0)
                            {
                                heighScores_ex[i] = PlayerPrefs.GetInt("hs_" + levelIndex + "_" + i);
                                subTimesMaxScore_hs[i] = 1;
                                PlayerPrefs.DeleteKey("hs_" + levelIndex + "_" + i);
                                // A converted int entry gets level 1 and is stored in the
                                // score/level form.
                                PlayerPrefs.SetString("hs_" + levelIndex + "_" + i, heighScores_ex[i] + "/1");
                            }
                            else if (PlayerPrefs.GetString("hs_" + levelIndex + "_" + i) != null && PlayerPrefs.GetString("hs_" + levelIndex + "_" + i) != string.Empty)
                            {
                                string tmpheistr = PlayerPrefs.GetString("hs_" + levelIndex + "_" + i);
                                if (tmpheistr.Contains("/"))
                                {
                                    // Splitting "4500/3" gives score 4500 and level 3. A string
                                    // without a slash is taken as a level 1 entry and rewritten in
                                    // slash form.
                                    var tmpstrs = tmpheistr.Split(new string[] { "\r\n", "/" }, System.StringSplitOptions.RemoveEmptyEntries);
                                    heighScores_ex[i] = System.Convert.ToInt64(tmpstrs[0]);
                                    subTimesMaxScore_hs[i] = int.Parse(tmpstrs[1]);
                                }
                                else
                                {
                                    heighScores_ex[i] = System.Convert.ToInt64(tmpheistr);
                                    subTimesMaxScore_hs[i] = 1;
                                    PlayerPrefs.SetString("hs_" + levelIndex + "_" + i, heighScores_ex[i] + "/" + 1);
                                }
                            }
                        }
                    }
                    // No sort is done on this path; slot 9 is taken in the order the slots were
                    // saved.
                    heighScore_ex = heighScores_ex[9];
                    if (heighScoreText)
                    {
                        heighScoreText.text = RoundTextScore(heighScore_ex);
                    }
                    highScoresubTimesTop = subTimesMaxScore_hs[9];
                    if (highScoresubTimes)
                    {
						// The label prefix comes from LanguageDictionary; if that lookup throws, a
						// plain "LV" prefix is used instead. The same fallback appears wherever
						// the LV text is set.
						try{
							highScoresubTimes.text = LanguageDictionary.stringList["LV"] + ": " + highScoresubTimesTop;
						}
						catch{
							Debug.Log("Error key: LV");
							highScoresubTimes.text = "LV: " + highScoresubTimesTop;
						}
                    }
                }
            }
        }

        // The results panel stays hidden until show opens it.
        if (hs)
		hs.SetActive(false);
		// A DisConnectControl assigned in the inspector is kept; otherwise one is searched for in
		// the scene.
		if(dcn==null)
		dcn=FindObjectOfType<DisConnectControl>();
	}
	
	// Use this for initialization
	void Start () {
        // Diepoint is optional; AddScore_Ex(long, Vector3) only touches it when it was found.
        dp = FindObjectOfType<Diepoint>();
		// A stored scoreEffectOn other than 1 turns off the floating +N labels for this scene by
		// dropping the prefab reference, which the AddScore overloads check before spawning one.
		if(PlayerPrefs.HasKey("scoreEffectOn") && PlayerPrefs.GetFloat("scoreEffectOn")!=1f){
            scoreTextEffect = null;
            PlayerPrefs.SetFloat("scoreEffectOn",0);
        }
		// The multiplayer setup runs one second after Start.
		Invoke("UpdatelateStart",1f);
        // Shows the starting score and writes the stored list into hsText, which also saves it
        // back.
        UpdateScoreUI();
        UpdateTextHeighScore();
    }
	void UpdatelateStart(){
		// In a match, heighScoreText shows the opponent's score from the plugin service instead of
		// a best score, and the timer and win labels are made visible.
		if (PluginService.Instance.multimode) {
			// Resets this player's score on the service and requests the other player's score.
			PluginService.Instance.setScore(0);
			PluginService.Instance.GetScore("0");	
			if (heighScoreText)
            {
                heighScoreText.text = PluginService.Instance.scoreOtherUser;
            }
			if(meWin!=null)
				meWin.text="Win: "+PluginService.Instance.meWin().ToString();
			youWin.text="Win: "+PluginService.Instance.youWinT;
			if(timeMatch){
				timeMatch.gameObject.SetActive(true);
			}
			if(youWin){
				youWin.gameObject.SetActive(true);
			}
			if(meWin){
				meWin.gameObject.SetActive(true);
			}
		}
		// The polling coroutine is started in both modes, but it only does work in multiplayer.
		StartCoroutine(updateInforPlayer());
	}
	/// <summary>
	/// Once a second, copies any reported opponent name and win counts into the labels. check can
	/// reach at most 3, so check&lt;10 always holds and the coroutine restarts itself every second
	/// for as long as multimode is on; it stops once multimode is off.
	/// </summary>
	IEnumerator updateInforPlayer(){
		yield return new WaitForSeconds (1f);
		int check = 0;
		if(PluginService.Instance.multimode){
			if(PluginService.Instance.youWinT!="0"){
				youWin.text="Win: "+PluginService.Instance.youWinT;
				check++;
			}
			if(meWin){
				if(PluginService.Instance.meWin()>=0){
					meWin.text="Win: "+PluginService.Instance.meWin().ToString();
					check++;
				}
			}

			if(highScoreTitle){
				if(PluginService.Instance.nameOtherUser!="A Friend"){
					highScoreTitle.text=PluginService.Instance.nameOtherUser;
					check++;
				}
			}

			if(check<10){
				StartCoroutine(updateInforPlayer());
			}
		}
	}

	// Update is called once per frame
	void Update () {
		if(PluginService.Instance.multimode){
			// Any reported opponent score other than "0" overwrites the label every frame.
			if(PluginService.Instance.scoreOtherUser!="0")
            {
                heighScoreText.text = PluginService.Instance.scoreOtherUser;
            }

			// The match clock counts down from timeM (180 s) since level load. The result is
			// settled once, when the rounded remainder has first dropped below zero.
			if (time >= 0) {
				time=(Mathf.RoundToInt(timeM-Time.timeSinceLevelLoad));
			} else if (!haveFinish) {
				time=0;
				PluginService.Instance.finishmatch();
				// myscore holds the opponent's score parsed from scoreOtherUser; int.Parse throws
				// on text that is not a number.
				int myscore = int.Parse(PluginService.Instance.scoreOtherUser);
                // In long mode the comparison uses score_ex cast to int.
                if (score_larger) {
                    score = (int)score_ex;
                }
				// The three comparisons cover every case, so haveFinish is set here and the result
				// is reported once.
				if(myscore>score){
					if(dcn){
						dcn.Result (PluginService.Instance.nameOtherUser, score, myscore,"Lose");
					}
					haveFinish=true;
				}else if(myscore<score){
					if(dcn){
						dcn.Result (PluginService.Instance.nameOtherUser, score, myscore,"Win");
					}

					// A win raises the locally saved win count and posts meWin()+1 to the
					// multiplayer win leaderboard.
					PlayerPrefs.SetInt("WinNumber",PluginService.Instance.meWin()+1);
					PluginService.Instance.AddScore(PluginService.Instance.meWin()+1,Googleid.leaderboard_top_win_multiplayer);
					haveFinish =true;
				}else if(myscore==score){
					if(dcn){
						dcn.Result (PluginService.Instance.nameOtherUser, score, myscore,"Draw");
					}
					haveFinish=true;
				}
			}

			// Pads the seconds to three digits: 125 shows as "Time: 125", 45 as "Time: 045" and 7
			// as "Time: 007".
			if (timeMatch && time >= 0) {
                if (time > 99)
                {
                    timeMatch.text = "Time: " + time;
                }
                else if (time > 9)
                {
                    timeMatch.text = "Time: 0" + time;
                }
                else
                {
                    timeMatch.text = "Time: 00" + time;
                }
			}
		}
		// Outside a match, the best-score label shows the larger of the live score and stored slot
		// 9. This makes it rise with the score once a record is being set.
		if(!PluginService.Instance.multimode){
            if (!score_larger) {
                if (score > heighScores[9]) {
                    heighScore = score;
                    heighScoreText.text = RoundTextScore(heighScore);
                } else {
                    heighScore = heighScores[9];
                    heighScoreText.text = RoundTextScore(heighScore);
                }
            }else
			{
                if(highScoresubTimes == null){
                    if (score_ex > heighScores_ex[9]) {
                        heighScore_ex = score_ex;
                        heighScoreText.text = RoundTextScore(heighScore_ex);
                    } else {
                        heighScore_ex = heighScores_ex[9];
                        heighScoreText.text = RoundTextScore(heighScore_ex);
                    }
                }
                else
                {
                    // With levels tracked, a higher level beats any score: reaching LV 3 while the
                    // top entry is LV 2 shows the live score as best even if it is smaller. At
                    // equal levels the scores are compared; at a lower level the label keeps its
                    // last text.
                    if(subTimesMaxScore> highScoresubTimesTop){
                        highScoresubTimesTop = subTimesMaxScore;
						try{
							highScoresubTimes.text = LanguageDictionary.stringList["LV"] + ": " + subTimesMaxScore;
						}
						catch{
							Debug.Log("Error key: LV");
							highScoresubTimes.text = "LV: " + subTimesMaxScore;
						}
						heighScore_ex = score_ex;
						heighScoreText.text = RoundTextScore(heighScore_ex);
                    }else if(subTimesMaxScore == highScoresubTimesTop)
					{
						if (score_ex > heighScores_ex[9])
						{
							heighScore_ex = score_ex;
							heighScoreText.text = RoundTextScore(heighScore_ex);
						}
						else
						{
							heighScore_ex = heighScores_ex[9];
							heighScoreText.text = RoundTextScore(heighScore_ex);
						}
					}
                }
            }
        }
		// Achievements are checked every frame in both modes.
		UpdateAchievent();

	}
	/// <summary>
	/// Checks thresholds from 20,000,000 down, acts on the highest one reached that is not yet
	/// marked in PlayerPrefs, and then returns, so at most one unlock happens per frame. Either
	/// score or score_ex can reach a threshold. With 3,000,000 points and nothing marked, 2,000,000
	/// unlocks this frame and 1,000,000 unlocks the next frame. When offline it still returns at
	/// that threshold, so lower ones wait.
	/// </summary>
	void UpdateAchievent(){
		if (score >= 20000000 || score_ex>=20000000) 
		{
			if (!PlayerPrefs.HasKey (Googleid.achievement_20000000_score)) 
			{
				if (pj.isOnline ()) 
				{
					pj.UnlockAchievement (Googleid.achievement_20000000_score);
					// The local mark, keyed by the achievement id, is written only after an online
					// unlock, so an offline check is tried again on later frames.
					PlayerPrefs.SetInt (Googleid.achievement_20000000_score, 1);
				}
				return;
			} 
		}
		if (score >= 10000000 || score_ex >= 10000000) 
		{
			if (!PlayerPrefs.HasKey (Googleid.achievement_10000000_score)) 
			{
				if (pj.isOnline ()) {
					pj.UnlockAchievement (Googleid.achievement_10000000_score);
					PlayerPrefs.SetInt (Googleid.achievement_10000000_score, 1);
				}
				return;
			} 
		}
		if (score >= 5000000 || score_ex >= 5000000)
		{
			if (!PlayerPrefs.HasKey (Googleid.achievement_5000000_score)) 
			{
				if (pj.isOnline ()) {
					pj.UnlockAchievement (Googleid.achievement_5000000_score);
					PlayerPrefs.SetInt (Googleid.achievement_5000000_score, 1);
				}
				return;
			} 
		}
		if (score >= 2000000 || score_ex >= 2000000)
		{
			if (!PlayerPrefs.HasKey (Googleid.achievement_2000000_score)) 
			{
				if (pj.isOnline ()) {
					pj.UnlockAchievement (Googleid.achievement_2000000_score);
					PlayerPrefs.SetInt (Googleid.achievement_2000000_score, 1);
				}
				return;
			} 
		}
		if (score >=1000000 || score_ex>=1000000 )
		{
			if (!PlayerPrefs.HasKey (Googleid.achievement_1000000_score)) 
			{
				if (pj.isOnline ()) {
					pj.UnlockAchievement (Googleid.achievement_1000000_score);					
					PlayerPrefs.SetInt (Googleid.achievement_1000000_score, 1);
				}
				return;
			} 
		}
		// The lowest threshold needs no return because nothing follows it.
		if (score >= 500000 || score_ex >= 500000)
		{
			if (!PlayerPrefs.HasKey (Googleid.achievement_500000_score)) 
			{
				if (pj.isOnline ()) {
					pj.UnlockAchievement (Googleid.achievement_500000_score);
					PlayerPrefs.SetInt (Googleid.achievement_500000_score, 1);
				}
			} 
		}
	}
    /// <summary>
    /// Clamps the active score at 0 from below, so -30 becomes 0, then redraws the score label and,
    /// if one is assigned, the LV label.
    /// </summary>
    public void UpdateScoreUI()
    {
        if (!score_larger)
        {
            if (score <= 0)
            {
                score = 0;
            }
            scoreText.text = RoundTextScore(score);
            if (subTimesMaxScoreText)
            {
				try{
					subTimesMaxScoreText.text = LanguageDictionary.stringList["LV"] + ": " + subTimesMaxScore;
				}
				catch{
					Debug.Log("Error key: LV");
					subTimesMaxScoreText.text = "LV: " + subTimesMaxScore;
				}
            }
        }
        else
        {
            if (score_ex <= (long ) 0)
            {
                score_ex = 0;
            }
            if (subTimesMaxScoreText)
            {
				try{
					subTimesMaxScoreText.text = LanguageDictionary.stringList["LV"] + ": " + subTimesMaxScore;
				}
				catch{
					Debug.Log("Error key: LV");
					subTimesMaxScoreText.text = "LV: " + subTimesMaxScore;
				}
                // With an LV label assigned, the long score is shown in full digits; without one,
                // it goes through RoundTextScore.
                scoreText.text = score_ex + string.Empty;
            }else{
                scoreText.text = RoundTextScore(score_ex);
            }
        }
    }
    /// <summary>
    /// Writes the stored list into hsText in reverse, so the top row shows slot 9, and saves every
    /// slot back to PlayerPrefs under the keys Awake reads. Slots at 0 or below show as "...".
    /// </summary>
    public void UpdateTextHeighScore()
    {
        if (!score_larger)
        {
            for (int i = 0; i < heighScores.Length; i++)
            {
                if (heighScores[i] > 0)
                {
                    hsText[heighScores.Length - i - 1].text = string.Empty + heighScores[i];
                }
                else
                {
                    hsText[heighScores.Length - i - 1].text = "...";
                }
                // Saving as a string keeps the key in the form Awake reads without converting it.
                PlayerPrefs.SetString("hs_" + levelIndex + "_" + i, heighScores[i] + string.Empty);
            }
        }
        else
        {
            if (highScoresubTimes == null)
            {
                for (int i = 0; i < heighScores_ex.Length; i++)
                {
                    if (heighScores_ex[i] > 0)
                    {
                        hsText[heighScores_ex.Length - i - 1].text = string.Empty + RoundTextScore(heighScores_ex[i]);
                    }
                    else
                    {
                        hsText[heighScores_ex.Length - i - 1].text = "...";
                    }
                    PlayerPrefs.SetString("hs_" + levelIndex + "_" + i, heighScores_ex[i] + string.Empty);
                }
            }
            else
            {
                for (int i = 0; i < subTimesMaxScore_hs.Length; i++)
                {
                    // A row is shown as score/level, for example "4500/3", and saved in the same
                    // slash form that Awake splits.
                    if (heighScores_ex[i] > 0 && subTimesMaxScore_hs[i] > 0)
                    {
                        hsText[subTimesMaxScore_hs.Length - i - 1].text = RoundTextScore(heighScores_ex[i]) + "/" + subTimesMaxScore_hs[i];
                    }
                    else
                    {
                        hsText[heighScores_ex.Length - i - 1].text = "...";
                    }
                    PlayerPrefs.SetString("hs_" + levelIndex + "_" + i, heighScores_ex[i] + "/" + subTimesMaxScore_hs[i]);

                }
            }
        }

    }
	/// <summary>
	/// Refreshes and saves the list first. Then, if a results panel exists and shw is true, it
	/// nearly stops scaled time and opens either the list or the rate panel.
	/// </summary>
	public void show(bool shw){
        UpdateTextHeighScore();
        if (hs && shw){	
			Time.timeScale=0.00001f;
			// Paused as well, as Close undoes, so Menu and Restart load without a scaled wait.
			pause=true;
			// The rate panel is shown instead of the list until a haveRate key exists, unless the
			// GameMaster has no rate panel.
			if(PlayerPrefs.HasKey("haveRate") || !gm.ratePanel){
				hs.SetActive(true);
			}else{
				gm.ratePanel.SetActive(true);
			}
		}
	}
	/// <summary>
	/// Restores normal time only when a results panel exists, matching the condition under which
	/// show paused it.
	/// </summary>
	public void Close(){
		if(hs){
			pause=false;
			Time.timeScale = 1;
		}
	}
	/// <summary>
	/// Loads the last scene in build settings and shows an interstitial right after the load is
	/// scheduled.
	/// </summary>
	public void Menu(){
		LevelLoad(SceneManager.sceneCountInBuildSettings-1);
		pj.ShowInterstitial ();
	}
	/// <summary>
	/// Reloads the current level by its build index and shows an interstitial.
	/// </summary>
	public void Restart(){
		LevelLoad(levelIndex);
		pj.ShowInterstitial ();
	}
	/// <summary>
	/// Marks the loading screen busy and loads scene lv after a wait. WaitForSeconds runs on scaled
	/// time, so at the paused scale of 0.00001 a 0.00001 s wait still takes about one real second,
	/// while a 1 s wait would take about 100,000 real seconds.
	/// </summary>
	public void LevelLoad(int lv){
		if(ld!=null){
			ld.isLoading=true;
		}
		if(!pause){
			StartCoroutine(Delay(1f,lv));
		}else{
			StartCoroutine(Delay(0.00001f,lv));
		}
	}

	/// <summary>
	/// Sets the time scale back to 1 before the async load starts, so the next scene runs at normal
	/// speed, then yields each frame until loading finishes.
	/// </summary>
	IEnumerator Delay(float delay,int scene){
		yield return new WaitForSeconds(delay);
		Time.timeScale=1f;
		AsyncOperation async;
		async = SceneManager.LoadSceneAsync(scene);
		
		while(!async.isDone){
			yield return null;
		}
	}
	/// <summary>
	/// Same as Delay, but loads the scene by name.
	/// </summary>
	IEnumerator DelayName(float delay,string sceneName){
		yield return new WaitForSeconds(delay);
		Time.timeScale=1f;
		AsyncOperation async;
		async = SceneManager.LoadSceneAsync(sceneName);
		
		while(!async.isDone){
			yield return null;
		}
	}



	/// <summary>
	/// Adds sc times the active multiplier to score, spawns a one-second floating label at pos,
	/// sends the score to the match service in multiplayer, and redraws the UI. It does nothing
	/// while sp.ready is true. With score_larger set, the call is passed to AddScore_Ex instead.
	/// </summary>
	public void AddScore(int sc,Vector3 pos){
        if (score_larger) {
            AddScore_Ex(sc,pos);
            return;
        }
        if(sp.ready){
			return;
		}
		// In this overload the multiplier is applied to negative sc too. Under x12, sc=25 adds 300
		// and the label reads "+300".
		if(x12){
			score+=12*sc;
			if(scoreTextEffect){
				GameObject temp = Instantiate(scoreTextEffect,pos,Quaternion.identity);
				temp.GetComponent<AddScoreTextEffect>().score.text=((sc>=0)?"+":"-")+12*sc;
				temp.GetComponent<AddScoreTextEffect>().score.color=colorTextScoreEffect;
				DestroyObject(temp,1f);
			}
		}else if(x11){
			score+=11*sc;
			if(scoreTextEffect){
				GameObject temp = Instantiate(scoreTextEffect,pos,Quaternion.identity);
				temp.GetComponent<AddScoreTextEffect>().score.text=((sc>=0)?"+":"-")+11*sc;
				temp.GetComponent<AddScoreTextEffect>().score.color=colorTextScoreEffect;
				DestroyObject(temp,1f);
			}
		}else if(x10){
			score+=10*sc;
			if(scoreTextEffect){
				GameObject temp = Instantiate(scoreTextEffect,pos,Quaternion.identity);
				temp.GetComponent<AddScoreTextEffect>().score.text=((sc>=0)?"+":"-")+10*sc;
				temp.GetComponent<AddScoreTextEffect>().score.color=colorTextScoreEffect;
				DestroyObject(temp,1f);
			}
		}else if(x9){
			score+=9*sc;
			if(scoreTextEffect){
				GameObject temp = Instantiate(scoreTextEffect,pos,Quaternion.identity);
				temp.GetComponent<AddScoreTextEffect>().score.text=((sc>=0)?"+":"-")+9*sc;
				temp.GetComponent<AddScoreTextEffect>().score.color=colorTextScoreEffect;
				DestroyObject(temp,1f);
			}
		}else if(x8){
			score+=8*sc;
			if(scoreTextEffect){
				GameObject temp = Instantiate(scoreTextEffect,pos,Quaternion.identity);
				temp.GetComponent<AddScoreTextEffect>().score.text=((sc>=0)?"+":"-")+8*sc;
				temp.GetComponent<AddScoreTextEffect>().score.color=colorTextScoreEffect;
				DestroyObject(temp,1f);
			}
		}else if(x7){
			score+=7*sc;
			if(scoreTextEffect){
				GameObject temp = Instantiate(scoreTextEffect,pos,Quaternion.identity);
				temp.GetComponent<AddScoreTextEffect>().score.text=((sc>=0)?"+":"-")+7*sc;
				temp.GetComponent<AddScoreTextEffect>().score.color=colorTextScoreEffect;
				DestroyObject(temp,1f);
			}
		}else if(x6){
			score+=6*sc;
			if(scoreTextEffect){
				GameObject temp = Instantiate(scoreTextEffect,pos,Quaternion.identity);
				temp.GetComponent<AddScoreTextEffect>().score.text=((sc>=0)?"+":"-")+6*sc;
				temp.GetComponent<AddScoreTextEffect>().score.color=colorTextScoreEffect;
				DestroyObject(temp,1f);
			}
		}else if(x5){
			score+=5*sc;
			if(scoreTextEffect){
				GameObject temp = Instantiate(scoreTextEffect,pos,Quaternion.identity);
				temp.GetComponent<AddScoreTextEffect>().score.text=((sc>=0)?"+":"-")+5*sc;
				temp.GetComponent<AddScoreTextEffect>().score.color=colorTextScoreEffect;
				DestroyObject(temp,1f);
			}
		}else if(x4){
			score+=4*sc;
			if(scoreTextEffect){
				GameObject temp = Instantiate(scoreTextEffect,pos,Quaternion.identity);
				temp.GetComponent<AddScoreTextEffect>().score.text=((sc>=0)?"+":"-")+4*sc;
				temp.GetComponent<AddScoreTextEffect>().score.color=colorTextScoreEffect;
				DestroyObject(temp,1f);
			}
		}else if(x3){
			score+=3*sc;
			if(scoreTextEffect){
				GameObject temp = Instantiate(scoreTextEffect,pos,Quaternion.identity);
				temp.GetComponent<AddScoreTextEffect>().score.text=((sc>=0)?"+":"-")+3*sc;
				temp.GetComponent<AddScoreTextEffect>().score.color=colorTextScoreEffect;
				DestroyObject(temp,1f);
			}
		}else if(x2){
			score+=2*sc;
			if(scoreTextEffect){
				GameObject temp = Instantiate(scoreTextEffect,pos,Quaternion.identity);
				temp.GetComponent<AddScoreTextEffect>().score.text=((sc>=0)?"+":"-")+2*sc;
				temp.GetComponent<AddScoreTextEffect>().score.color=colorTextScoreEffect;
				DestroyObject(temp,1f);
			}
		}else{
			score+=sc;
			if(scoreTextEffect){
				GameObject temp = Instantiate(scoreTextEffect,pos,Quaternion.identity);
				temp.GetComponent<AddScoreTextEffect>().score.text=((sc>=0)?"+":"-")+sc;
				temp.GetComponent<AddScoreTextEffect>().score.color=colorTextScoreEffect;
				DestroyObject(temp,1f);
			}
		}
        if (PluginService.Instance.multimode)
        {
            pj.setScore(score);
        }
        UpdateScoreUI();
	}
	/// <summary>
	/// Same multiplier rule without a label. Negative sc is added unscaled, so -10 under x4
	/// subtracts 10, not 40.
	/// </summary>
	public void AddScore(int sc){
        if (score_larger) {
            AddScore_Ex(sc);
            return;
        }
        if (sp.ready) {
            return;
        }
        if (sc > 0) {
            if (x12) {
                score += 12 * sc;
            } else if (x11) {
                score += 11 * sc;
            } else if (x10) {
                score += 10 * sc;
            } else if (x9) {
                score += 9 * sc;
            } else if (x8) {
                score += 8 * sc;
            } else if (x7) {
                score += 7 * sc;
            } else if (x6) {
                score += 6 * sc;
            } else if (x5) {
                score += 5 * sc;
            } else if (x4) {
                score += 4 * sc;
            } else if (x3) {
                score += 3 * sc;
            } else if (x2) {
                score += 2 * sc;
            } else {
                score += sc;
            }
        }else {          
            score += sc;
        }
        if (PluginService.Instance.multimode) {
            pj.setScore(score);
        }
        UpdateScoreUI();
	}
    /// <summary>
    /// Long version with a wrap: when the addition would reach or pass maxValue, score_ex becomes
    /// the overshoot and subTimesMaxScore goes up by one. For example, with score_ex at maxValue-5
    /// and 12*sc=10, the gap 5 is not greater than 10, so tmp is -5 and score_ex becomes 5.
    /// </summary>
    public void AddScore_Ex(long sc, Vector3 pos)
    {
        if (sp.ready)
        {
            return;
        }
        if (x12)
        {
            // The gap to maxValue is compared with the addition before adding, so no sum past
            // long.MaxValue is ever computed.
            if (maxValue - score_ex > 12 * sc)
            {
                score_ex += 12 * sc;
            }
            else
            {
                long tmp = score_ex - maxValue;
                score_ex = tmp + ( 12 * sc);
                // On a wrap, miniShoot.score is set to 2, and in this overload only, Diepoint's
                // isBallBonusCount goes up by one.
                subTimesMaxScore++;
                if (miniShoot)
                {
                    miniShoot.score = 2;
                    if (dp)
                    {
                        dp.isBallBonusCount += 1;
                    }
                }
            }
            if (scoreTextEffect)
            {
                GameObject temp = Instantiate(scoreTextEffect, pos, Quaternion.identity);
                temp.GetComponent<AddScoreTextEffect>().score.text = ((sc >= 0) ? "+" : "-") + RoundTextScore(12 * sc);
                temp.GetComponent<AddScoreTextEffect>().score.color = colorTextScoreEffect;
                DestroyObject(temp, 1f);
            }
        }
        else if (x11)
        {
            if (maxValue - score_ex > 11 * sc)
            {
                score_ex += 11 * sc;
            }
            else
            {
                long tmp = score_ex - maxValue;
                score_ex = tmp + ( 11 * sc);
                subTimesMaxScore++;
                if (miniShoot)
                {
                    miniShoot.score = 2;
                    if (dp)
                    {
                        dp.isBallBonusCount += 1;
                    }
                }
            }
            if (scoreTextEffect)
            {
                GameObject temp = Instantiate(scoreTextEffect, pos, Quaternion.identity);
                temp.GetComponent<AddScoreTextEffect>().score.text = ((sc >= 0) ? "+" : "-") + RoundTextScore(11 * sc);
                temp.GetComponent<AddScoreTextEffect>().score.color = colorTextScoreEffect;
                DestroyObject(temp, 1f);
            }
        }
        else if (x10)
        {
            if (maxValue - score_ex > 10 * sc)
            {
                score_ex += 10 * sc;
            }
            else
            {
                long tmp = score_ex - maxValue;
                score_ex = tmp + ( 10 *sc);
                subTimesMaxScore++;
                if (miniShoot)
                {
                    miniShoot.score = 2;
                    if (dp)
                    {
                        dp.isBallBonusCount += 1;
                    }
                }
            }
            if (scoreTextEffect)
            {
                GameObject temp = Instantiate(scoreTextEffect, pos, Quaternion.identity);
                temp.GetComponent<AddScoreTextEffect>().score.text = ((sc >= 0) ? "+" : "-") + RoundTextScore(10 * sc);
                temp.GetComponent<AddScoreTextEffect>().score.color = colorTextScoreEffect;
                DestroyObject(temp, 1f);
            }
        }
        else if (x9)
        {
            if (maxValue - score_ex > 9 * sc)
            {
                score_ex += 9 * sc;
            }
            else
            {
                long tmp = score_ex - maxValue;
                score_ex = tmp + ( 9 * sc);
                subTimesMaxScore++;
                if (miniShoot)
                {
                    miniShoot.score = 2;
                    if (dp)
                    {
                        dp.isBallBonusCount += 1;
                    }
                }
            }
            if (scoreTextEffect)
            {
                GameObject temp = Instantiate(scoreTextEffect, pos, Quaternion.identity);
                temp.GetComponent<AddScoreTextEffect>().score.text = ((sc >= 0) ? "+" : "-") + RoundTextScore(9 * sc);
                temp.GetComponent<AddScoreTextEffect>().score.color = colorTextScoreEffect;
                DestroyObject(temp, 1f);
            }
        }
        else if (x8                        )
        {
            if (maxValue - score_ex > 8 * sc)
            {
                score_ex += 8 * sc;
            }
            else
            {
                long tmp = score_ex - maxValue;
                score_ex = tmp + ( 8 * sc);
                subTimesMaxScore++;
                if (miniShoot)
                {
                    miniShoot.score = 2;
                    if (dp)
                    {
                        dp.isBallBonusCount += 1;
                    }
                }
            }
            if (scoreTextEffect)
            {
                GameObject temp = Instantiate(scoreTextEffect, pos, Quaternion.identity);
                temp.GetComponent<AddScoreTextEffect>().score.text = ((sc >= 0) ? "+" : "-") + RoundTextScore(8 * sc);
                temp.GetComponent<AddScoreTextEffect>().score.color = colorTextScoreEffect;
                DestroyObject(temp, 1f);
            }
        }
        else if (x7)
        {
            if (maxValue - score_ex > 7 * sc)
            {
                score_ex += 7 * sc;
            }
            else
            {
                long tmp = score_ex - maxValue;
                score_ex = tmp + ( 7 * sc);
                subTimesMaxScore++;
                if (miniShoot)
                {
                    miniShoot.score = 2;
                    if (dp)
                    {
                        dp.isBallBonusCount += 1;
                    }
                }
            }
            if (scoreTextEffect)
            {
                GameObject temp = Instantiate(scoreTextEffect, pos, Quaternion.identity);
                temp.GetComponent<AddScoreTextEffect>().score.text = ((sc >= 0) ? "+" : "-") + RoundTextScore(7 * sc);
                temp.GetComponent<AddScoreTextEffect>().score.color = colorTextScoreEffect;
                DestroyObject(temp, 1f);
            }
        }
        else if (x6)
        {
            if (maxValue - score_ex > 6 * sc)
            {
                score_ex += 6 * sc;
            }
            else
            {
                long tmp = score_ex - maxValue;
                score_ex = tmp + ( 6 * sc);
                subTimesMaxScore++;
                if (miniShoot)
                {
                    miniShoot.score = 2;
                    if (dp)
                    {
                        dp.isBallBonusCount += 1;
                    }
                }
            }
            if (scoreTextEffect)
            {
                GameObject temp = Instantiate(scoreTextEffect, pos, Quaternion.identity);
                temp.GetComponent<AddScoreTextEffect>().score.text = ((sc >= 0) ? "+" : "-") + RoundTextScore(6 * sc);
                temp.GetComponent<AddScoreTextEffect>().score.color = colorTextScoreEffect;
                DestroyObject(temp, 1f);
            }
        }
        else if (x5)
        {
            if (maxValue - score_ex > 5 * sc)
            {
                score_ex += 5 * sc;
            }
            else
            {
                long tmp = score_ex - maxValue;
                score_ex = tmp + ( 5 * sc);
                subTimesMaxScore++;
                if (miniShoot)
                {
                    miniShoot.score = 2;
                    if (dp)
                    {
                        dp.isBallBonusCount += 1;
                    }
                }
            }
            if (scoreTextEffect)
            {
                GameObject temp = Instantiate(scoreTextEffect, pos, Quaternion.identity);
                temp.GetComponent<AddScoreTextEffect>().score.text = ((sc >= 0 )? "+" : "-") + RoundTextScore(5 * sc);
                temp.GetComponent<AddScoreTextEffect>().score.color = colorTextScoreEffect;
                DestroyObject(temp, 1f);
            }
        }
        else if (x4)
        {
            if (maxValue - score_ex > 4 * sc)
            {
                score_ex += 4 * sc;
            }
            else
            {
                long tmp = score_ex - maxValue;
                score_ex = tmp + ( 4 * sc);
                subTimesMaxScore++;
                if (miniShoot)
                {
                    miniShoot.score = 2;
                    if (dp)
                    {
                        dp.isBallBonusCount += 1;
                    }
                }
            }
            if (scoreTextEffect)
            {
                GameObject temp = Instantiate(scoreTextEffect, pos, Quaternion.identity);
                temp.GetComponent<AddScoreTextEffect>().score.text = ((sc >= 0)? "+" : "-") + RoundTextScore(4 * sc);
                temp.GetComponent<AddScoreTextEffect>().score.color = colorTextScoreEffect;
                DestroyObject(temp, 1f);
            }
        }
        else if (x3)
        {
            if (maxValue - score_ex > 3 * sc)
            {
                score_ex += 3 * sc;
            }
            else
            {
                long tmp = score_ex - maxValue;
                score_ex = tmp + ( 3 * sc);
                subTimesMaxScore++;
                if (miniShoot)
                {
                    miniShoot.score = 2;
                    if (dp)
                    {
                        dp.isBallBonusCount += 1;
                    }
                }
            }
            if (scoreTextEffect)
            {
                GameObject temp = Instantiate(scoreTextEffect, pos, Quaternion.identity);
                temp.GetComponent<AddScoreTextEffect>().score.text = ((sc >= 0)? "+" : "-") + RoundTextScore(3 * sc);
                temp.GetComponent<AddScoreTextEffect>().score.color = colorTextScoreEffect;
                DestroyObject(temp, 1f);
            }
        }
        else if (x2)
        {
            if (maxValue - score_ex > 2 * sc)
            {
                score_ex += 2 * sc;
            }
            else
            {
                long tmp = score_ex - maxValue;
                score_ex = tmp + ( 2 * sc);
                subTimesMaxScore++;
                if (miniShoot)
                {
                    miniShoot.score = 2;
                    if (dp)
                    {
                        dp.isBallBonusCount += 1;
                    }
                }
            }
            if (scoreTextEffect)
            {
                GameObject temp = Instantiate(scoreTextEffect, pos, Quaternion.identity);
                temp.GetComponent<AddScoreTextEffect>().score.text = ((sc >= 0)? "+" : "-") + RoundTextScore(2 * sc);
                temp.GetComponent<AddScoreTextEffect>().score.color = colorTextScoreEffect;
                DestroyObject(temp, 1f);
            }
        }
        else
        {
            if (maxValue - score_ex > sc)
            {
                score_ex += sc;
            }
            else
            {
                long tmp = score_ex - maxValue;
                score_ex = tmp + sc;
                subTimesMaxScore++;
                if (miniShoot)
                {
                    miniShoot.score = 2;
                    if (dp)
                    {
                        dp.isBallBonusCount += 1;
                    }
                }
            }
            if (scoreTextEffect)
            {
                GameObject temp = Instantiate(scoreTextEffect, pos, Quaternion.identity);
                temp.GetComponent<AddScoreTextEffect>().score.text = ((sc >= 0) ? "+" : "-") + RoundTextScore(sc);
                temp.GetComponent<AddScoreTextEffect>().score.color = colorTextScoreEffect;
                DestroyObject(temp, 1f);
            }
        }
        if (PluginService.Instance.multimode)
        {
            // The service takes an int, so score_ex is cast before sending.
            pj.setScore((int)score_ex);
        }
        UpdateScoreUI();
    }
    /// <summary>
    /// Same wrap rule, but with no label and no Diepoint bonus. Negative sc is added unscaled
    /// without a wrap check, and UpdateScoreUI then clamps the result at 0.
    /// </summary>
    public void AddScore_Ex(long sc)
    {
        if (sp.ready)
        {
            return;
        }
        if (sc > 0)
        {
            if (x12)
            {
                if (maxValue - score_ex > 12 * sc)
                {
                    score_ex += 12 * sc;
                }
                else
                {
                    long tmp = score_ex - maxValue;
                    score_ex = tmp + 12 * sc;
                    subTimesMaxScore++;
                    if (miniShoot)
                    {
                        miniShoot.score = 2;
                    }
                }
            }
            else if (x11)
            {
                if (maxValue - score_ex > 11 * sc)
                {
                    score_ex += 11 * sc;
                }
                else
                {
                    long tmp = score_ex - maxValue;
                    score_ex = tmp + 11 * sc;
                    subTimesMaxScore++;
                    if (miniShoot)
                    {
                        miniShoot.score = 2;
                    }
                }
            }
            else if (x10)
            {
                if (maxValue - score_ex > 10 * sc)
                {
                    score_ex += 10 * sc;
                }
                else
                {
                    long tmp = score_ex - maxValue;
                    score_ex = tmp + 10 * sc;
                    subTimesMaxScore++;
                    if (miniShoot)
                    {
                        miniShoot.score = 2;
                    }
                }
            }
            else if (x9)
            {
                if (maxValue - score_ex > 9 * sc)
                {
                    score_ex += 9 * sc;
                }
                else
                {
                    long tmp = score_ex - maxValue;
                    score_ex = tmp + 9 * sc;
                    subTimesMaxScore++;
                    if (miniShoot)
                    {
                        miniShoot.score = 2;
                    }
                }
            }
            else if (x8)
            {
                if (maxValue - score_ex > 8 * sc)
                {
                    score_ex += 8 * sc;
                }
                else
                {
                    long tmp = score_ex - maxValue;
                    score_ex = tmp + 8 * sc;
                    subTimesMaxScore++;
                    if (miniShoot)
                    {
                        miniShoot.score = 2;
                    }
                }
            }
            else if (x7)
            {
                if (maxValue - score_ex > 7 * sc)
                {
                    score_ex += 7 * sc;
                }
                else
                {
                    long tmp = score_ex - maxValue;
                    score_ex = tmp + 7 * sc;
                    subTimesMaxScore++;
                    if (miniShoot)
                    {
                        miniShoot.score = 2;
                    }
                }
            }
            else if (x6)
            {
                if (maxValue - score_ex > 6 * sc)
                {
                    score_ex += 6 * sc;
                }
                else
                {
                    long tmp = score_ex - maxValue;
                    score_ex = tmp + 6 * sc;
                    subTimesMaxScore++;
                    if (miniShoot)
                    {
                        miniShoot.score = 2;
                    }
                }
            }
            else if (x5)
            {
                if (maxValue - score_ex > 5 * sc)
                {
                    score_ex += 5 * sc;
                }
                else
                {
                    long tmp = score_ex - maxValue;
                    score_ex = tmp + 5 * sc;
                    subTimesMaxScore++;
                    if (miniShoot)
                    {
                        miniShoot.score = 2;
                    }
                }
            }
            else if (x4)
            {
                if (maxValue - score_ex > 4 * sc)
                {
                    score_ex += 4 * sc;
                }
                else
                {
                    long tmp = score_ex - maxValue;
                    score_ex = tmp + 4 * sc;
                    subTimesMaxScore++;
                    if (miniShoot)
                    {
                        miniShoot.score = 2;
                    }
                }
            }
            else if (x3)
            {
                if (maxValue - score_ex > 3 * sc)
                {
                    score_ex += 3 * sc;
                }
                else
                {
                    long tmp = score_ex - maxValue;
                    score_ex = tmp + 3 * sc;
                    subTimesMaxScore++;
                    if (miniShoot)
                    {
                        miniShoot.score = 2;
                    }
                }
            }
            else if (x2)
            {
                if (maxValue - score_ex > 2 * sc)
                {
                    score_ex += 2 * sc;
                }
                else
                {
                    long tmp = score_ex - maxValue;
                    score_ex = tmp + 2 * sc;
                    subTimesMaxScore++;
                    if (miniShoot)
                    {
                        miniShoot.score = 2;
                    }
                }
            }
            else
            {
                if (maxValue - score_ex > sc)
                {
                    score_ex += sc;
                }
                else
                {
                    long tmp = score_ex - maxValue;
                    score_ex = tmp + sc;
                    subTimesMaxScore++;
                    if (miniShoot)
                    {
                        miniShoot.score = 2;
                    }
                }
            }
        }
        else
        {
            // Negative amounts skip the multipliers and the wrap logic.
            score_ex += sc;
        }
        if (PluginService.Instance.multimode)
        {
            pj.setScore((int)score_ex);
        }
        UpdateScoreUI();
    }
    /// <summary>
    /// Scores up to 99,999,999,999 are shown in full. Larger ones are shown as whole billions by
    /// integer division, so 123,456,789,012 becomes "123 B+". int scores reach this method through
    /// implicit widening to long.
    /// </summary>
    public string RoundTextScore(long sore)
    {
        string roundScore = "0";
        if (sore > 99999999999)
        {
            roundScore = (sore / 1000000000).ToString().Split(new string[] { "\r\n", "." }, System.StringSplitOptions.RemoveEmptyEntries)[0] + " B+";
        }
        else
        {
            roundScore = sore + string.Empty;
        }
        return roundScore;
    }
}
