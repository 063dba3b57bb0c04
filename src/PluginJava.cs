/*
 * Bridges game scripts to a shared PluginService object that does the real platform work. Awake
 * locates or spawns that service and pushes this component's inspector values and scene references
 * into it; Start builds the leaderboard id table and then signals the service. Every other public
 * method forwards its call to the service only when one was obtained. When there is no service,
 * calls do nothing and queries return false, 0 or null.
 */
using UnityEngine;
using UnityEngine.UI;


public class PluginJava : MonoBehaviour {
	public bool showPlusButton;
	public string ScreenName;
	public ButtonMainMenu btmain;
	public PauseMenu psMenu;
	public string scoreOtherUser;
	public string nameOtherUser;
	public Text userInvite;
	public DisConnectControl dsc;
	public string youWinT="0";
	/// <summary>
	/// Each Awake overwrites this, so it refers to the most recently awakened PluginJava in the
	/// scene.
	/// </summary>
	public static PluginJava Instance;
	public string[] leaderBoardId;
	/// <summary>
	/// Stays null if no PluginService could be found or created, which is why every forwarding
	/// method checks it first.
	/// </summary>
	private PluginService Ps = null;
	void Awake () {
		Instance = this;
		// An existing service in the scene is reused before a new one is created from the prefab.
		Ps = (PluginService)FindObjectOfType(typeof(PluginService));
			if (Ps == null) {
				// The return value of Instantiate is not used; Ps is read from
				// PluginService.Instance instead, so if that is still unset here, Ps stays null
				// and every call becomes a no-op.
				Instantiate (Resources.Load ("PluginService", typeof(GameObject)));
				Ps = PluginService.Instance;
			}
		if (Ps != null) {
			Ps.showPlusButton=showPlusButton;
			Ps.ScreenName=ScreenName;
			Ps.scoreOtherUser=	scoreOtherUser;
			Ps.nameOtherUser=	nameOtherUser;
			Ps.youWinT=youWinT;
			// Scene references are copied only when assigned, so an empty slot here does not clear
			// a reference the service already holds.
			if(btmain != null){
				Ps.btmain=btmain;
			}
			if (psMenu != null) {
				Ps.psMenu=psMenu;
			}
			// Unity's object-to-bool conversion treats both unassigned and destroyed objects as
			// false.
			if(userInvite){
				Ps.userInvite=userInvite;
			}
			if(dsc)
			{
				Ps.dsc=dsc;
			}
			Ps.showPlusButton=showPlusButton;
		}
	}
	void  Start (){
		// The array has a fixed 18 entries, and callers indexing leaderBoardId depend on this
		// index order; for example, index 0 is the multiplayer wins board.
		leaderBoardId=new string[18];
		leaderBoardId [0] = Googleid.leaderboard_top_win_multiplayer;
		leaderBoardId [1] = Googleid.leaderboard_main_table;
		leaderBoardId [2] = Googleid.leaderboard_light_table;
		leaderBoardId [3] = Googleid.leaderboard_pokemon_table;
		leaderBoardId [4] = Googleid.leaderboard_breakout_table;
		leaderBoardId [5] = Googleid.leaderboard_jackpot_table;
		leaderBoardId [6] = Googleid.leaderboard_space_cadet_table;
		leaderBoardId [7] = Googleid.leaderboard_metal_2048_table;
		leaderBoardId [8] = Googleid.leaderboard_music_table;
		leaderBoardId [9] = Googleid.leaderboard_christmas_table;
		leaderBoardId [10] = Googleid.leaderboard_rainbow_pinball_table;
		leaderBoardId [11] = Googleid.leaderboard_2018_time_table;
		leaderBoardId [12] = Googleid.leaderboard_top_breakout_level_unlocked;
		leaderBoardId [13] = Googleid.leaderboard_top_score_2048_level;
		leaderBoardId [14] = Googleid.leaderboard_top_catch_pokemon;
		leaderBoardId [15] = Googleid.leaderboard_top_found_pokemon;
		leaderBoardId [16] = Googleid.leaderboard_top_score_from_spin_slot_machine_in_1_time_play;
		leaderBoardId [17] = Googleid.leaderboard_top_completed_score_x10;
		// This runs after the table is filled, and Start always follows Awake, so Ps is already
		// resolved here.
		if (Ps != null) {
			Ps.CallWhenStart();
		}
	}
	public void setScore(int score){
		if (Ps != null) {
			Ps.setScore(score);
		}
	}
	
	public void buttonAcceptPopupInvitation(){
		if (Ps != null) {
			Ps.buttonAcceptPopupInvitation();
		}
	}
	public void checkUpdate(){
		if (Ps != null) {
			Ps.checkUpdate();
		}
	}
	public void InvitationPopUp(string mes){
		if (Ps != null) {
			Ps.InvitationPopUp(mes);
		}
	}
	public void ShowToast(string  mes){
		if (Ps != null) {
			Ps.ShowToast(mes);
		}
	}
	public void ShowMoreGame(string  mes){
		if (Ps != null) {
			Ps.ShowMoreGame(mes);
		}
	}
	public void ShowShared(){
		if (Ps != null) {
			Ps.ShowShared();
		}
	}
	/// <summary>
	/// A missing service reports false, so callers cannot tell it apart from being offline.
	/// </summary>
	public bool isOnline(){
		if (Ps != null) {
			return Ps.isOnline();
		}
		return false;
	}
	/// <summary>
	/// The local field and the service's field are both updated so they hold the same value.
	/// </summary>
	public void youWin(string  mes){
		youWinT=mes;
		if (Ps != null) {
			Ps.youWinT=mes;
		}
	}
	public void finishmatch(){
		if (Ps != null) {
			Ps.finishmatch();
		}
	} 
	/// <summary>
	/// Returns 0 when there is no service.
	/// </summary>
	public int meWin(){
		if (Ps != null) {
			return Ps.meWin();
		}
		return 0;
	}
	public void GetScore(string score){
		if (Ps != null) {
			Ps.GetScore(score);
		}
	}
	public void GetNameUser(string  username){
		if (Ps != null) {
			Ps.GetNameUser(username);
		}
	}
	public bool CheckSigninGoogle(){
		if (Ps != null) {
			return Ps.CheckSigninGoogle();
		}
		return false;
	}
	public void signinGoogle(){
		if (Ps != null) {
			Ps.signinGoogle();
		}
	}
	public void buttonSeeInvitations ()
	{
		if (Ps != null) {
			Ps.buttonSeeInvitations();
		}
	}
	public void invitePlayers ()
	{
		if (Ps != null) {
			Ps.invitePlayers();
		}
	}
	public void StartQuikGameUnity(){
		
		if (Ps != null) {
			Ps.StartQuikGameUnity();
		}
	}
	public void onRoomConnected(string  mes){
		if (Ps != null) {
			Ps.onRoomConnected(mes);
		}
	}
	public void Startgame(string  mes){
		if (Ps != null) {
			Ps.Startgame(mes);
		}
	}
	public void GotoMainMenu(string  mes){
		if (Ps != null) {
			Ps.GotoMainMenu(mes);
		}
		
	}
	
	public void GotoMainMenuLeftRoom(string mes){
		if (Ps != null) {
			Ps.GotoMainMenuLeftRoom(mes);
		}
	}
	public void LeaveRoom(){
		if (Ps != null) {
			Ps.LeaveRoom();
		}
	}
	
	public void HidenPlusOneButton(){
		if (Ps != null) {
			Ps.HidenPlusOneButton();
		}
	}
	public void ShowPlusOneButton(){
		if (Ps != null) {
			Ps.ShowPlusOneButton();
		}
	}

	public void RateButton(){

		if (Ps != null) {
			Ps.RateButton();
		}
	}
	public void ShowOpenGame(string packname){
		if (Ps != null) {
			Ps.ShowOpenGame(packname);
		}
	}
	
	public void ShowBanner(){
		if (Ps != null) {
			Ps.ShowBanner();
		}
	}
	public void unShowBanner(){
		if (Ps != null) {
			Ps.unShowBanner();
		}
	}
	/// <summary>
	/// Returns null without a service, so callers must check the result before using it as a path.
	/// </summary>
	public string SdcardPath(){
		if (Ps != null) {
		return Ps.SdcardPath();
		}
		return null;
	}
	public void ShowInterstitial(){
		if (Ps != null) {
			Ps.ShowInterstitial();
		}
	}
	
	public void ShowUnityVideo(){
		if (Ps != null) {
			Ps.ShowUnityVideo();
		}
	}
	
	public void ShowUnityVideoReward(){
		if (Ps != null) {
			Ps.ShowUnityVideoReward();
		}
	}
	
	
	public void showLeaderBoard(){
		if (Ps != null) {
			Ps.showLeaderBoard();
		}
	}
	public void AddScore(int score,string id){
		if (Ps != null) {
			Ps.AddScore(score,id);
		}
	}
	/// <summary>
	/// This is the long counterpart of AddScore, for scores that do not fit in an int.
	/// </summary>
	public void AddScore_Ex(long score,string id){
		if (Ps != null) {
			Ps.AddScore_Ex(score,id);
		}
	}
	public void showAchievement(){
		if (Ps != null) {
			Ps.showAchievement();
		}
	}
	public void UnlockAchievement(string id){
		if (Ps != null) {
			Ps.UnlockAchievement(id);
		}
	}
	
	//GA_method
	public void GA_AddOncreat(string ScreenName){
		if (Ps != null) {
			Ps.GA_AddOncreat(ScreenName);
		}
	}
	public void GA_GetEvent(string EventName){
		if (Ps != null) {
			Ps.GA_GetEvent(EventName);
		}
	} 

}
