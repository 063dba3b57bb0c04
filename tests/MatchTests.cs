using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Multiplayer match, achievements and leaderboards through the plug-in.</summary>
public class MatchTests : GameTest
{
    [Fact]
    public void MultiplayerMenuChecksOnlineAndSignInThenTheRoomStartsTheMatch()
    {
        Load(0);
        var menu = Find<ButtonMainMenu>();
        var pj = Camera.main.GetComponent<PluginJava>();
        Service.online = false;
        // When offline, the first call only shows a toast. Online, the next call signs in, and
        // only the call after that plays the menu animation.
        menu.MultiPlayer();
        Assert.Contains("toast You are offline!", Service.calls);
        Service.online = true;
        menu.MultiPlayer();
        Assert.True(Service.signedIn);
        menu.MultiPlayer();
        Assert.Equal("MainMenuButtonAnim", menu.GetComponent<Animator>().state);
        menu.StartQuikGameUnity();
        menu.invitePlayersUnity();
        menu.SeeInvitationsUnity();
        menu.buttonAcceptPopupInvitation();
        Assert.Equal(new[] { "quick game", "invite players", "see invitations", "accept invitation" }, Service.calls.Skip(Service.calls.Count - 4));

        pj.InvitationPopUp("Anna invites you");
        Assert.Equal("Anna invites you", Label("InvitationText"));
        pj.onRoomConnected("room 7");
        pj.Startgame("go");
        Assert.True(Service.multimode);
        // The match scene loads after a delay of just over one second.
        Host.Seconds(1.1f);
        Assert.Equal(1, Scene);

        // The new scene has its own camera, so PluginJava is looked up again.
        pj = Camera.main.GetComponent<PluginJava>();
        pj.GetNameUser("Anna");
        pj.youWin("4");
        Host.Seconds(1.1f);
        Assert.True(Obj("TimeMatch").activeSelf);
        pj.GetScore("300");
        Host.Seconds(2);
        var sc = Find<Score>();
        Assert.Equal("300", sc.heighScoreText.text);
        Assert.Equal("Anna", sc.highScoreTitle.text);
        Assert.Equal("Win: 4", sc.youWin.text);
        // This is the 180-second match clock with a little over three seconds gone.
        Assert.Equal("Time: 177", sc.timeMatch.text);

        Drain();
        Assert.False(sc.pause);
        Assert.Equal(Scenes.SpringPosition.x, Find<Diepoint>().ball.transform.position.x);
        Find<GameMaster>().SaveData();
        // A multiplayer game leaves no continue state in the prefs.
        Assert.False(PlayerPrefs.HasKey("continueMode1"));

        sc.score = 500;
        // The match ends once the clock runs out; this win writes WinNumber, and "match finished"
        // is reported once.
        Host.Seconds(180);
        Assert.True(sc.haveFinish);
        Assert.False(Service.multimode);
        Assert.Equal("You Win!", Label("Result"));
        Assert.Equal("500", Label("ScoreMe"));
        Assert.Equal(1, PlayerPrefs.GetInt("WinNumber"));
        Assert.Equal(1, Service.meWin());
        Assert.Single(Service.calls, c => c == "match finished");
    }

    [Theory]
    [InlineData(900, "300", "You Lose!")]
    [InlineData(300, "300", "You Draw!")]
    public void AMatchIsLostOrDrawnOnTheScores(int other, string mine, string result)
    {
        Load(1);
        Service.multimode = true;
        Host.Seconds(1.1f);
        Camera.main.GetComponent<PluginJava>().GetScore(other.ToString());
        Find<Score>().score = int.Parse(mine);
        Host.Seconds(181);
        Assert.Equal(result, Label("Result"));
        // A loss or a draw leaves WinNumber unwritten.
        Assert.False(PlayerPrefs.HasKey("WinNumber"));
    }

    [Fact]
    public void DisconnectDialogQuitPanelAndLeavingTheRoom()
    {
        Load(1);
        Service.multimode = true;
        Service.nameOtherUser = "Bob";
        var dsc = Find<DisConnectControl>();
        Host.Pause(true);
        Assert.Equal("DialogDisConnect", dsc.anim.state);
        Assert.Equal("Bob", Label("DisConnectName"));
        // Each Escape switches the quit panel between its two animation states.
        Escape();
        Assert.Equal("QuitRoomrevert", dsc.anim.state);
        Escape();
        Assert.Equal("QuitRoom", dsc.anim.state);

        dsc.anim.Play("");
        Camera.main.GetComponent<PluginJava>().GotoMainMenuLeftRoom("left");
        Assert.Equal("DialogDisConnect", dsc.anim.state);

        dsc.QuitToMainMenu();
        Assert.Contains("leave room", Service.calls);
        Host.Seconds(2.1f);
        Assert.Equal(0, Scene);
    }

    [Fact]
    public void AScoreTierIsUnlockedAndMarkedOnlineAndNothingIsSentOffline()
    {
        Load(1);
        Service.online = false;
        Find<Score>().score = 1200000;
        // While offline, no tier is unlocked or marked in the prefs.
        Host.Step(3);
        Assert.Empty(Service.achievements);
        Assert.False(PlayerPrefs.HasKey(Googleid.achievement_1000000_score));

        Service.online = true;
        // Online, one tier is sent per step, the highest first, and a tier already marked is not
        // sent again.
        Host.Step();
        Assert.Equal(new[] { Googleid.achievement_1000000_score }, Service.achievements);
        Host.Step();
        Assert.Equal(new[] { Googleid.achievement_1000000_score, Googleid.achievement_500000_score }, Service.achievements);
        Assert.Equal(1, PlayerPrefs.GetInt(Googleid.achievement_500000_score));
        Host.Step(3);
        Assert.Equal(2, Service.achievements.Count);
    }
}
