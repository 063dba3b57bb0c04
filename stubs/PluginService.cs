// Stand-in for the Android plug-in that reaches Google Play Games (sign-in, leaderboards,
// achievements, real-time multiplayer), ads, the store, toasts and analytics. None of those
// services is here: this keeps what the game sends (best score per leaderboard, unlocked
// achievements) and prints every call. The calls the room server makes back arrive through
// PluginJava's public methods, made by the host.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PluginService : MonoBehaviour {
	public static PluginService Instance;
	public bool multimode;
	public bool testMode;
	public int checkEventShowInterstitial;
	public bool showPlusButton;
	public string ScreenName;
	public string scoreOtherUser = "0";
	public string nameOtherUser;
	public string youWinT = "0";
	public ButtonMainMenu btmain;
	public PauseMenu psMenu;
	public Text userInvite;
	public DisConnectControl dsc;
	/// <summary>Whether the device is connected; the host or a test may turn it off.</summary>
	public bool online = true;
	public bool signedIn;
	public bool bannerShown;
	public readonly Dictionary<string, long> leaderboards = new Dictionary<string, long>();
	public readonly List<string> achievements = new List<string>();
	public readonly List<string> calls = new List<string>();

	void Awake () {
		if (Instance && Instance != this) {
			Destroy(gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	void Say (string call) {
		calls.Add(call);
		Debug.Log("[plugin] " + call);
	}

	public void CallWhenStart () { Say("start screen " + ScreenName); }
	public bool isOnline () { return online; }
	public bool CheckSigninGoogle () { return signedIn; }
	public void signinGoogle () {
		Say("sign in");
		signedIn = online;
	}

	public void AddScore (int score, string id) { AddScore_Ex(score, id); }
	public void AddScore_Ex (long score, string id) {
		if (!online) {
			Say("offline, score not sent to " + id);
			return;
		}
		long best;
		if (!leaderboards.TryGetValue(id, out best) || score > best) {
			leaderboards[id] = score;
		}
		Say("leaderboard " + id + " <- " + score);
	}
	public void UnlockAchievement (string id) {
		if (!online) {
			Say("offline, achievement not sent: " + id);
			return;
		}
		if (!achievements.Contains(id)) {
			achievements.Add(id);
		}
		Say("achievement " + id);
	}
	/// <summary>The player's wins: the best on the multiplayer-wins board.</summary>
	public int meWin () {
		long wins;
		return leaderboards.TryGetValue(Googleid.leaderboard_top_win_multiplayer, out wins) ? (int)wins : 0;
	}
	public void showLeaderBoard () { Say("show leaderboards"); }
	public void showAchievement () { Say("show achievements"); }

	// Multiplayer: the room service is not rebuilt.
	public void StartQuikGameUnity () { Say("quick game"); }
	public void invitePlayers () { Say("invite players"); }
	public void buttonSeeInvitations () { Say("see invitations"); }
	public void buttonAcceptPopupInvitation () { Say("accept invitation"); }
	public void InvitationPopUp (string mes) {
		Say("invitation " + mes);
		if (userInvite) {
			userInvite.text = mes;
			userInvite.gameObject.SetActive(true);
		}
	}
	public void onRoomConnected (string mes) { Say("room connected " + mes); }
	public void Startgame (string mes) {
		Say("start game " + mes);
		if (btmain) {
			btmain.Play(false);
		}
	}
	public void setScore (int score) {
		Say("my score " + score);
	}
	public void GetScore (string score) { scoreOtherUser = score; }
	public void GetNameUser (string username) { nameOtherUser = username; }
	public void finishmatch () {
		Say("match finished");
		multimode = false;
	}
	public void LeaveRoom () { Say("leave room"); }
	public void GotoMainMenu (string mes) {
		Say("disconnected " + mes);
		if (dsc) {
			dsc.Showdialog();
		}
	}
	public void GotoMainMenuLeftRoom (string mes) { GotoMainMenu(mes); }

	// Ads, store, toasts, analytics: printed.
	public void ShowBanner () { bannerShown = true; Say("banner shown"); }
	public void unShowBanner () { bannerShown = false; Say("banner hidden"); }
	public void ShowInterstitial () { Say("interstitial"); }
	public void ShowUnityVideo () { Say("video"); }
	public void ShowUnityVideoReward () { Say("rewarded video"); }
	public void ShowToast (string mes) { Say("toast " + mes); }
	public void ShowMoreGame (string mes) { Say("more games " + mes); }
	public void ShowShared () { Say("share"); }
	public void ShowOpenGame (string packname) { Say("open game " + packname); }
	public void RateButton () { Say("rate"); }
	public void checkUpdate () { Say("check update"); }
	public void HidenPlusOneButton () { Say("hide +1"); }
	public void ShowPlusOneButton () { Say("show +1"); }
	public string SdcardPath () { return Application.persistentDataPath; }
	public void GA_AddOncreat (string screenName) { Say("analytics screen " + screenName); }
	public void GA_GetEvent (string eventName) { Say("analytics event " + eventName); }
}
