/*
 * Drives the multiplayer dialogs through one Animator. Pausing the app mid-match shows a
 * disconnect dialog with the other player's name, Escape toggles the quit-room panel and banner,
 * Result fills and shows the win/lose panel, and QuitToMainMenu leaves the room and loads scene 0.
 * The pause and Escape handlers act only in multimode and only while the loading screen is not
 * loading.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
/// <summary>
/// lớp dùng để điều khiển Local tại hàm OnApplicationPause
/// </summary>
public class DisConnectControl : MonoBehaviour {
    public Animator anim;
    LoadingScreen loadingScreen;
    private SoundManager sm;
    private PluginJava pj;
	public Text userName;
	public Text scoreMe;
	public Text scoreYou;
	public Text result;
	public Text disConnectUserName;
	public GameObject winLose;
    Score sc;
    /// <summary>
    /// Shared by app pause and Escape. Resuming the app sets it false, so the next Escape opens the
    /// quit panel.
    /// </summary>
    bool isPause=false;
    bool haveShowPause = false;
    // Use this for initialization
    void Start () {
        pj = Camera.main.GetComponent<PluginJava>();
        anim = GetComponent<Animator>();
        loadingScreen = FindObjectOfType<LoadingScreen>();
        sc = GameMaster.Instance.sc;
        sm = GameMaster.Instance.sm;
        if(winLose){
            winLose.SetActive(false);
        }
    }
    void OnApplicationPause(bool pauseStatus)
    {
        isPause = pauseStatus;
        if(isPause  && !loadingScreen.isLoading && PluginService.Instance.multimode)
        {
            Showdialog();
        }
    }
    // Update is called once per frame
    void Update () {
        if(Input.GetKeyDown(KeyCode.Escape)  &&  PluginService.Instance.multimode && !loadingScreen.isLoading){
            // Each Escape flips the state: the first press opens the quit panel with a banner, the
            // second closes it.
            isPause = !isPause;
            if(isPause){
                QuitRoom();
            }
            else if(!isPause){
                UnQuitRoom();
            }
        }
    }
    public void Showdialog()
    {
        anim.Play("DialogDisConnect");
        if(disConnectUserName){
        disConnectUserName.text = PluginService.Instance.nameOtherUser;
        }
    }
    public void QuitRoom()
    {
        anim.Play("QuitRoom");
        pj.ShowBanner();
    }
    public void UnQuitRoom(){
        pj.unShowBanner();
         anim.Play("QuitRoomrevert");
    }
    public void Result(string userN, int scoreM, int scoreY, string resultMatch){
        winLose.SetActive(true);
        if(userName){
            userName.text = userN;
        }
        if(scoreMe){
            scoreMe.text = "" + scoreM;
        }
        if(scoreYou){
            scoreYou.text = "" + scoreY;
        }
        if(result){
            // resultMatch fills the sentence; for example, win gives You win!
            result.text = "You "+resultMatch+"!";
        }
        pj.GA_GetEvent("MultiPlayer mode: "+resultMatch + " "+userN);
        anim.Play("Winlose");
    }
    public void QuitToMainMenu(){
        sm.PlaySound(sm.clickSound, sm.volumeSound);
        pj.ShowInterstitial();
        // The room is left only when the match has not finished.
        if(!sc.haveFinish){
            PluginService.Instance.LeaveRoom();
        }
        if(loadingScreen!=null)
        {
            // Setting loading stops the pause and Escape handlers during the two-second wait.
            loadingScreen.isLoading = true;
        }
        StartCoroutine(Delay(2,0));
    }
    IEnumerator Delay(float delay, int scene)
    {
        yield return new WaitForSeconds(delay);
        // Loads scene 0 asynchronously and yields each frame until it is done.
        AsyncOperation async = SceneManager.LoadSceneAsync(scene);
        while (!async.isDone)
        {
            yield return null;
        }
    }
}
