/*
 * Checks the start of a game from the main menu to game over. Each test loads a scene by index
 * with Load: 0 is the main menu, 2 the table selection and 1 a table, as the scene asserts show.
 * The tests advance simulated time with Host.Seconds, Host.Step and Until, and drive the game
 * through simulated mouse and touch input or direct calls. They then read state back through Find,
 * Obj, Label, PlayerPrefs and the recorded Service calls. Tests that need the ball in play call
 * Play first, and drains are forced with Drain.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The jobs of the start: menu, play, launch, flippers, drains and game over.</summary>
public class StartTests : GameTest
{
    [Fact]
    public void MainMenuStartPostsSavedBestsSeedsCountersAndLabelsTheHourTable()
    {
        // The best score is saved as a string before the menu loads, so the test can see the menu
        // post it: the stored "1500" must reach the main leaderboard as the integer 1500.
        PlayerPrefs.SetString("hs_1_9", "1500");
        Load(0);
        Assert.Equal(1500, Service.leaderboards[Googleid.leaderboard_main_table]);
        // The default of -1 tells a key that was never written apart from one the menu start wrote
        // as 0.
        Assert.Equal(0, PlayerPrefs.GetInt("PokemonFound", -1));
        Assert.True(PlayerPrefs.HasKey("topscorexx"));
        Assert.Equal("START", Label("Start"));
        Assert.True(Obj("FacePanel").activeSelf);

        // Regaining focus is what changes the label; Until keeps stepping frames until the
        // multiplayer text appears.
        Host.Focus(true);
        Until(() => Label("Label").StartsWith("MultiPlayer (LV "));
        // Splitting "MultiPlayer (LV 7)" on ' ' and ')' gives "MultiPlayer", "(LV", "7" and an
        // empty string, so element 2 is the level number, which must lie between 1 and 10.
        Assert.InRange(int.Parse(Label("Label").Split(' ', ')')[2]), 1, 10);
        Host.Seconds(0.5f);
        // Comparing with == null uses the engine's overloaded equality, so a destroyed panel also
        // counts as null.
        Assert.True(Obj("FacePanel") == null);
    }

    [Fact]
    public void MenuDialogsToggleAndEscapeClosesTheOpenOne()
    {
        Load(0);
        var menu = Find<ButtonMainMenu>();
        var anim = menu.GetComponent<Animator>();
        menu.Setttings();
        Assert.Equal("SettingsDialog", anim.state);
        // ExitPanel while settings is open leaves the animator state alone, so only one dialog is
        // shown at a time.
        menu.ExitPanel();
        Assert.Equal("SettingsDialog", anim.state);
        // The first Escape closes the open settings dialog through its revert state. The second
        // Escape, with nothing open, opens the exit dialog.
        Escape();
        Assert.Equal("SettingsDialogRevert", anim.state);
        Escape();
        Assert.Equal("ExitDialog", anim.state);
        menu.ComingSoon();
        Assert.Equal("ExitDialog", anim.state);
        menu.QuitGame();
        Assert.True(Application.quitRequested);
        menu.Rate();
        Assert.Contains("rate", Service.calls);
    }

    [Fact]
    public void PlayLoadsTheSelectionAndATableButtonLoadsTheTable()
    {
        Load(0);
        // The scene switch is delayed: at 0.9 s the menu (scene 0) is still loaded, and by 1.1 s
        // the selection (scene 2) is, with multiplayer mode left off.
        Find<ButtonMainMenu>().Play(true);
        Host.Seconds(0.9f);
        Assert.Equal(0, Scene);
        Host.Seconds(0.2f);
        Assert.Equal(2, Scene);
        Assert.False(Service.multimode);
        // The table needs just over three seconds to load. The Spring found afterwards shows that
        // the table's contents are there, not just the scene index.
        Find<GameMaster>().LevelLoad(1);
        Host.Seconds(3.1f);
        Assert.Equal(1, Scene);
        Assert.NotNull(Find<Spring>());
    }

    /// <summary>
    /// Presses at a screen point, holds for hold seconds of simulated time and releases. The two
    /// extra frames let the release be handled before the caller asserts.
    /// </summary>
    static void Click(Vector3 screen, float hold)
    {
        Input.MouseDown(screen);
        Host.Seconds(hold);
        Input.MouseUp();
        Host.Step(2);
    }

    [Fact]
    public void SpringFiresTheBallWithTheForceOfThePullAndATapOnPausePauses()
    {
        Load(1);
        var ball = Find<Diepoint>().ball.GetComponent<Rigidbody2D>();
        // A 0.1 s pull at (600, 100) sets the baseline launch speed. After firing, the spring must
        // no longer be ready.
        Click(new Vector3(600, 100, 0), 0.1f);
        float shortPull = ball.velocity.y;
        Assert.True(shortPull > 0);
        Assert.False(Find<Spring>().ready);

        // A fresh table gives a resting ball. A one-second hold must launch it faster than the
        // short pull, so the force grows with how long the pull is held.
        Load(1);
        ball = Find<Diepoint>().ball.GetComponent<Rigidbody2D>();
        Click(new Vector3(600, 100, 0), 1f);
        Assert.True(ball.velocity.y > shortPull);
        Assert.Contains(AudioSource.played, p => p.clip == "spring");

        Load(1);
        ball = Find<Diepoint>().ball.GetComponent<Rigidbody2D>();
        // The same one-second hold, run with 0.01 s frames, must still beat the short pull, so the
        // pull force must not depend on frame length.
        Input.MouseDown(new Vector3(600, 100, 0));
        Host.Step(1, 0.01f);
        Host.Seconds(1, 0.01f);
        Input.MouseUp();
        Host.Step(4, 0.01f);
        Assert.True(ball.velocity.y > shortPull);

        Load(1);
        // The pause button's world position is converted to screen coordinates so the tap lands on
        // it. That tap must pause the game instead of launching, so the ball stays at zero
        // velocity.
        Vector3 pause = Camera.main.WorldToScreenPoint(Find<PauseMenu>().pauseButton.transform.position);
        Click(pause, 0.04f);
        Assert.True(Find<PauseMenu>().isPause);
        Assert.Equal(Vector2.zero, Find<Diepoint>().ball.GetComponent<Rigidbody2D>().velocity);
    }

    [Fact]
    public void FlippersRiseOnTheirHalfOfTheScreenOnceTheBallIsInPlay()
    {
        Load(1);
        var left = Obj("FlipperLeft").GetComponent<Flipper2d>();
        var right = Obj("FlipperRight").GetComponent<Flipper2d>();
        // While the ball is still on the spring, a touch on the left half (x = 100) must not press
        // the flipper.
        Input.SetTouches(new Touch(new Vector2(100, 300), TouchPhase.Began));
        Host.Step(2);
        Assert.False(left.isLeftScreenPressed);

        var ball = Find<Diepoint>().ball;
        // An upward velocity and a trigger exit from the spring put the ball in play. After that,
        // the same touch raises only the left flipper.
        ball.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 5);
        Host.Trigger(Find<Spring>().gameObject, ball, "Exit");
        Input.SetTouches(new Touch(new Vector2(100, 300), TouchPhase.Began));
        Host.Step(3);
        Assert.True(left.isLeftScreenPressed);
        Assert.False(right.isRightScreenPressed);
        Assert.True(left.GetComponent<Rigidbody2D>().velocity.y > right.GetComponent<Rigidbody2D>().velocity.y);
        Assert.Contains(AudioSource.played, p => p.clip == "flipper");
    }

    [Fact]
    public void Table7SubFlipperFollowsItsSetting()
    {
        Load(1);
        // flipperReady is set directly so touches drive the flippers without launching a ball.
        Find<Spring>().flipperReady = true;
        // The sub flipper is built before its first frame with isLv7 set. With subflipperOn never
        // saved, a right-side touch drives it downward, and the setting is then written as 0.
        Host.Build(() => Scenes.Make("SubFlipper", null, typeof(Rigidbody2D)).AddComponent<Flipper2d>().isLv7 = true);
        var sub = Obj("SubFlipper").GetComponent<Rigidbody2D>();
        Input.SetTouches(new Touch(new Vector2(600, 300), TouchPhase.Began));
        Host.Step(3);
        Assert.True(sub.velocity.y < 0);
        Assert.Equal(0f, PlayerPrefs.GetFloat("subflipperOn", -1));

        // With the setting saved as 1, a newly built sub flipper moves upward on the same touch.
        PlayerPrefs.SetFloat("subflipperOn", 1);
        Host.Build(() => Scenes.Make("SubFlipper2", null, typeof(Rigidbody2D)).AddComponent<Flipper2d>().isLv7 = true);
        sub = Obj("SubFlipper2").GetComponent<Rigidbody2D>();
        Input.SetTouches(new Touch(new Vector2(600, 300), TouchPhase.Began));
        Host.Step(3);
        Assert.True(sub.velocity.y > 0);
    }

    [Fact]
    public void ScoringTakesTheHighestMultiplierAndShowsThePopup()
    {
        Load(1);
        Play();
        // With both multipliers on, 40 points become 200 (40 × 5), not 400 (40 × 2 × 5), so only
        // the highest multiplier applies. The score text shows 200, and the popup shows "+200" and
        // is gone after 1.1 s.
        Sc.x2 = true;
        Sc.x5 = true;
        Sc.AddScore(40, Vector3.zero);
        Assert.Equal(200, Sc.score);
        Assert.Equal("200", Sc.GetComponent<UnityEngine.UI.Text>().text);
        var popup = Find<AddScoreTextEffect>();
        Assert.Equal("+200", popup.score.text);
        Host.Seconds(1.1f);
        Assert.True(Find<AddScoreTextEffect>() == null);
        // Once the spring is ready again, further points are ignored, so the score stays at 200.
        Find<Spring>().ready = true;
        Sc.AddScore(40, Vector3.zero);
        Assert.Equal(200, Sc.score);
    }

    [Fact]
    public void AStuckBallIsResetAndThePortOpensAgain()
    {
        Load(1);
        Play();
        var port = Find<PortSpring>();
        Find<Spring>().flipperReady = true;
        // An upward exit through the port closes it, which plays the revert state.
        Body.velocity = new Vector2(0, 3);
        Host.Trigger(port.gameObject, Ball, "Exit");
        Assert.False(port.opening);
        Assert.Equal("PortSpringAnimRevert", port.anim.state);
        // A ball held still at (0, 1) for 12 s counts as stuck. It goes back to the spring's x and
        // the port opens again.
        Body.velocity = Vector2.zero;
        Ball.transform.position = new Vector3(0, 1, 0);
        Host.Seconds(12);
        Assert.Equal(Scenes.SpringPosition.x, Ball.transform.position.x);
        Assert.True(port.opening);
    }

    [Fact]
    public void DrainUsesAnExtraBallThenServesTheReserveBalls()
    {
        Load(1);
        var dp = Find<Diepoint>();
        var gm = Find<GameMaster>();
        var port = Scenes.Make("Port").AddComponent<ActivePort>();
        dp.atps = new[] { port };
        // With two extra balls, the first drain keeps the same ball object. It lowers the count to
        // 1, updates the label and puts the ball back at the spring.
        dp.isBallBonusCount = 2;
        GameObject first = dp.ball;

        Drain();
        Assert.Same(first, dp.ball);
        Assert.Equal(1, dp.isBallBonusCount);
        Assert.Equal("Extra Ball: 1", Label("ExtraBall"));
        Assert.Equal(Scenes.SpringPosition.x, dp.ball.transform.position.x);

        // Two more drains move play on to a reserve ball, balls[3]. The spring holds it, it is
        // dynamic again, the registered port is ticked and the first ball is destroyed.
        Drain();
        Drain();
        Assert.Equal(3, gm.numberBall);
        Assert.Same(gm.balls[3], dp.ball);
        Assert.Same(dp.ball, Find<Spring>().ball);
        Assert.False(dp.ball.GetComponent<Rigidbody2D>().isKinematic);
        Assert.True(port.ticked);
        Assert.True(first == null);
    }

    [Fact]
    public void GameOverEntersTheTopTenPostsTheScoreAndShowsTheRatePanel()
    {
        // A best of 300 is saved and the table is given 10 s to settle. With numberBall at 0, the
        // next drain ends the game.
        PlayerPrefs.SetString("hs_1_9", "300");
        Load(1);
        Host.Seconds(10);
        var dp = Find<Diepoint>();
        var sc = Find<Score>();
        Find<GameMaster>().numberBall = 0;
        sc.score = 500;
        Drain();

        Assert.True(sc.pause);
        // The score of 500 is placed at index 9 and pushes 300 down to index 8, so index 9 holds
        // the best. That slot is saved under hs_1_9, shown in the first text row and posted to the
        // main leaderboard.
        Assert.Equal(500, sc.heighScores[9]);
        Assert.Equal(300, sc.heighScores[8]);
        Assert.Equal("500", PlayerPrefs.GetString("hs_1_9"));
        Assert.Equal("500", sc.hsText[0].text);
        Assert.Equal(500, Service.leaderboards[Googleid.leaderboard_main_table]);
        // With no haveRate key, game over shows the rate panel, counts one interstitial check and
        // saves no continue key.
        Assert.True(Obj("RatePanel").activeSelf);
        Assert.Equal(1, Service.checkEventShowInterstitial);
        Assert.False(PlayerPrefs.HasKey("continueMode1"));

        sc.Menu();
        Host.Seconds(1.1f);
        Assert.Equal(2, Scene);
    }

    [Fact]
    public void ResultsPanelShowsOnceRatedAndRestartReloadsTheTable()
    {
        // With haveRate set, game over opens the high score panel instead of the rate panel.
        PlayerPrefs.SetInt("haveRate", 1);
        Load(1);
        var sc = Find<Score>();
        Find<GameMaster>().numberBall = 0;
        Drain();
        Assert.True(Obj("HighScorePanel").activeSelf);
        Assert.True(Obj("RatePanel") == null);
        sc.Close();
        Assert.Equal(1f, Time.timeScale);
        // Close restores the time scale to 1. Restart reloads table 1, which must create a new
        // Score object.
        sc.Restart();
        Host.Seconds(1.1f);
        Assert.Equal(1, Scene);
        Assert.NotSame(sc, Find<Score>());

        sc = Find<Score>();
        // show(true) reopens the panel on the new Score, and Menu goes back to the selection scene
        // after about a second.
        sc.show(true);
        Assert.True(Obj("HighScorePanel").activeSelf);
        sc.Menu();
        Host.Seconds(1.1f);
        Assert.Equal(2, Scene);
    }
}
