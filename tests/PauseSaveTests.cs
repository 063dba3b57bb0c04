using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Pause menu, save and resume, help and rate panels.</summary>
public class PauseSaveTests : GameTest
{
    [Fact]
    public void EscapePausesSavesAndResumes()
    {
        Load(1);
        var pm = Find<PauseMenu>();
        Find<Score>().score = 700;
        Escape();
        Assert.True(pm.isPause);
        Assert.Equal(0.00001f, Time.timeScale);
        Assert.Equal("PauseMenuDialogRevert", pm.GetComponent<Animator>().state);
        Assert.True(Service.bannerShown);
        Assert.Equal(1, PlayerPrefs.GetInt("continueMode1"));
        Assert.Equal("700", PlayerPrefs.GetString("Score1"));

        Escape();
        Assert.False(pm.isPause);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("PauseMenuDialog", pm.GetComponent<Animator>().state);
    }

    [Fact]
    public void SlidersChangeBallsAndFlippersAndAreSavedPerTableUntilDefault()
    {
        Load(1);
        var pm = Find<PauseMenu>();
        pm.PauseButton();
        pm.massBall.value = 1;
        pm.forcePaddles.value = 0.5f;
        Host.Step();
        Assert.Equal(0.06f, Find<Diepoint>().ball.GetComponent<Rigidbody2D>().mass, 3);
        Assert.Equal(0.06f, PlayerPrefs.GetFloat("massBall1"), 3);
        Assert.True(pm.massBallOff.activeSelf);
        Assert.Equal(800f, pm.flippers[1].flipForce);
        Assert.Equal(800f, PlayerPrefs.GetFloat("forcePaddles1"));

        pm.massDefault();
        Assert.Equal(0.04f, Find<Diepoint>().ball.GetComponent<Rigidbody2D>().mass, 3);
        Assert.True(pm.massBallOn.activeSelf);

        Load(1);
        Assert.Equal(0.5f, Find<PauseMenu>().forcePaddles.value, 3);
        Assert.True(Find<PauseMenu>().forcePaddlesOff.activeSelf);
    }

    [Fact]
    public void MuteRestartAndLeaveGoThroughTheirConfirmations()
    {
        Load(1);
        var pm = Find<PauseMenu>();
        pm.Mute();
        Assert.Equal("soundOff", pm.sound.sprite.name);
        Assert.Equal(0f, Find<SoundManager>().volumeMusic);

        pm.PauseButton();
        pm.ReStart();
        Assert.Equal("Do you want to restart level now?", pm.confirmDialog.text);
        Assert.Equal("MenuDialogAnim", pm.GetComponent<Animator>().state);
        pm.OnReStart();
        Assert.False(PlayerPrefs.HasKey("continueMode1"));
        Host.Seconds(3.1f);
        Assert.Equal(1, Scene);
        Assert.NotSame(pm, Find<PauseMenu>());

        pm = Find<PauseMenu>();
        pm.PauseButton();
        pm.Menu();
        Assert.Equal("Do you want to leave level now?", pm.confirmDialog.text);
        pm.onMainMenu();
        Host.Seconds(3.1f);
        Assert.Equal(2, Scene);
    }

    [Fact]
    public void ResetBallReturnsAStuckBallToTheLauncherAndResumes()
    {
        Load(1);
        var pm = Find<PauseMenu>();
        pm.PauseButton();
        Ball.transform.position = new Vector3(0, 2, 0);
        pm.ResetBall();
        Assert.Equal(Scenes.SpringPosition.x, Ball.transform.position.x);
        Assert.False(pm.isPause);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void HighScoreDialogAppPauseAndQuit()
    {
        PlayerPrefs.SetString("hs_1_9", "900");
        Load(1);
        var pm = Find<PauseMenu>();
        Assert.Equal("900", pm.hsText[0].text);
        pm.HeighScore();
        Assert.Equal("HeighScoreDialogAnim", pm.GetComponent<Animator>().state);
        pm.CloseHeighScore();
        Assert.Equal("HeighScoreDialogAnimRevert", pm.GetComponent<Animator>().state);

        Host.Pause(true);
        Assert.False(pm.isPause);
        Find<Spring>().flipperReady = true;
        Host.Pause(true);
        Assert.True(pm.isPause);
        Host.Pause(false);
        Assert.True(pm.isPause);
        Escape();
        Assert.False(pm.isPause);
        Assert.Equal(1f, Time.timeScale);

        PlayerPrefs.DeleteKey("continueMode1");
        Host.Quit();
        Assert.Equal(1, PlayerPrefs.GetInt("continueMode1"));
    }

    [Fact]
    public void QuitAfterGameOverLeavesAFreshGameForTheNextStart()
    {
        Load(1);
        int balls = Find<GameMaster>().numberBall;
        Find<GameMaster>().numberBall = 0;
        Drain();
        Host.Quit();
        Load(1);
        Assert.Equal(balls, Find<GameMaster>().numberBall);
        Assert.False(Sc.pause);
    }

    [Fact]
    public void ASavedGameIsRestoredOnTheNextStartOfThatTable()
    {
        Load(1);
        var ls = Find<LuckyString>();
        ls.pbInt[0] = 1;
        ls.haveExtraballX2 = true;
        Find<Score>().score = 4321;
        Find<Diepoint>().isBallBonusCount = 1;
        Find<GameMaster>().numberBall = 2;
        Find<GameMaster>().SaveData();

        Load(1);
        Host.Step();
        var gm = Find<GameMaster>();
        Assert.Equal(4321, Find<Score>().score);
        Assert.Equal(2, gm.numberBall);
        Assert.Same(gm.balls[2], Find<Diepoint>().ball);
        Assert.True(gm.balls[3] == null);
        Assert.Equal(1, Find<Diepoint>().isBallBonusCount);
        Assert.Equal(1, Find<LuckyString>().pbInt[0]);
        Assert.StartsWith("<color=red>P</color>", Find<LuckyString>().pinball.text);

        gm.DeleteData();
        Assert.False(PlayerPrefs.HasKey("continueMode1"));
        Assert.False(PlayerPrefs.HasKey("pbInt_0"));
        Load(1);
        Host.Step();
        Assert.Equal(0, Find<Score>().score);
    }

    [Fact]
    public void AMatchSavesNothing()
    {
        Load(1);
        Service.multimode = true;
        Find<Score>().score = 50;
        Find<GameMaster>().SaveData();
        Assert.False(PlayerPrefs.HasKey("continueMode1"));
        Assert.False(PlayerPrefs.HasKey("Score1"));
    }

    [Fact]
    public void HelpShowsUntilDismissedAndRatePanelLeadsToTheResults()
    {
        Load(1);
        var gm = Find<GameMaster>();
        Assert.True(gm.helpPanel.activeSelf);
        gm.HelpPanel();
        Load(1);
        gm = Find<GameMaster>();
        Assert.False(gm.helpPanel.activeSelf);

        gm.ratePanel.SetActive(true);
        gm.RateLate();
        Assert.False(gm.ratePanel.activeSelf);
        Assert.True(gm.sc.hs.activeSelf);
        Assert.False(PlayerPrefs.HasKey("haveRate"));
        gm.ratePanel.SetActive(true);
        gm.RateNow();
        Assert.Contains("rate", Service.calls);
        Assert.Equal(1, PlayerPrefs.GetInt("haveRate"));
    }
}
