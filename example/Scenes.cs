// The scenes the engine would load, built in code with the game's own components (Unity's scene
// files are engine assets and are not here). The tests build the same scenes.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene by creating objects and setting the components' public fields directly.
/// Register hands these builders to Host.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Table uses this for the spring, and the live ball starts 0.8 above it, at (2.5, -3.4).
    /// </summary>
    public static readonly Vector3 SpringPosition = new Vector3(2.5f, -4.2f, 0);

    /// <summary>Registers the build list: 0 the main menu, 1..tables the tables, the last the table selection.
    /// The last table also gets the parts that build adds.</summary>
    public static void Register(int tables = 1, Action parts = null)
    {
        // Build indices follow the order of AddScene: MainMenu is 0, tables are 1 to tables, and
        // TableSelection is tables + 1 (2 with the default single table).
        Host.AddScene("MainMenu", MainMenu);
        for (int i = 1; i <= tables; i++)
            Host.AddScene("Table" + i, i < tables || parts == null ? Table : () => { Table(); parts(); });
        Host.AddScene("TableSelection", Selection);
        // Through Host.Build, this registers a prefab that holds a PluginService as the resource
        // named PluginService.
        Host.Build(() => Host.AddResource("PluginService", Host.Prefab(Make("PluginService", null, typeof(PluginService)))));
    }

    public static GameObject Make(string name, Transform parent = null, params Type[] components)
    {
        var go = new GameObject(name);
        // Passing false keeps the local transform, so a new child starts at its parent's origin.
        if (parent != null) go.transform.SetParent(parent, false);
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }

    public static Text Label(string name, Transform parent, string text = "")
    {
        // Each label gets its own child object named name, so GameObject.Find(name) in Program can
        // reach its text.
        Text t = Make(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    public static T[] Many<T>(int n, Func<int, T> make)
    {
        var a = new T[n];
        // make is called once for each index from 0 to n-1, in order, so names such as hs0..hs9
        // match the array order.
        for (int i = 0; i < n; i++) a[i] = make(i);
        return a;
    }

    public static Camera MainCamera()
    {
        GameObject cam = Make("Main Camera", null, typeof(Camera), typeof(PluginJava));
        // Camera.main looks for this tag, and components such as ReadDataLv4 reach PluginJava
        // through Camera.main.
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 0, -10);
        return cam.GetComponent<Camera>();
    }

    public static SoundManager Sound()
    {
        SoundManager sm = Make("SoundManager", null, typeof(AudioSource)).AddComponent<SoundManager>();
        // Lengths are in seconds. In the engine stub, AudioSource.isPlaying ends a non-looping
        // clip after this length; for example, the score sound lasts 0.3 s.
        sm.themeMusic = new AudioClip("theme", 120);
        sm.clickSound = new AudioClip("click", 0.2f);
        sm.spring = new AudioClip("spring", 0.5f);
        sm.flippers = new AudioClip("flipper", 0.2f);
        sm.score = new AudioClip("score", 0.3f);
        return sm;
    }

    public static LoadingScreen Loading()
    {
        GameObject go = Make("LoadingScreen");
        LoadingScreen ld = go.AddComponent<LoadingScreen>();
        ld.loadingPanel = Make("LoadingPanel", go.transform);
        ld.facePanel = Make("FacePanel", go.transform);
        return ld;
    }

    public static void MainMenu()
    {
        // PluginJava lives on the camera, and its btmain and userInvite fields are pointed at the
        // menu objects built below.
        PluginJava pj = MainCamera().GetComponent<PluginJava>();
        Make("PluginService", null, typeof(PluginService));
        Sound();
        Loading();
        Make("SetLanguage", null, typeof(SetLanguage));
        GameObject menu = Make("ButtonMainMenu", null, typeof(Animator));
        ButtonMainMenu bm = menu.AddComponent<ButtonMainMenu>();
        pj.btmain = bm;
        pj.userInvite = Label("InvitationText", menu.transform);
        pj.userInvite.gameObject.SetActive(false);
        bm.multiplayer = Make("MultiPlayerButton", menu.transform);
        Label("Label", bm.multiplayer.transform, "MultiPlayer (beta)").gameObject.AddComponent<TranslateText>();
        Label("Start", menu.transform, "START").gameObject.AddComponent<TranslateText>();
        Label("Quit", menu.transform, "Do you want to Quit the game?").gameObject.AddComponent<TranslateText>();
        // Program steps frames until EZ_Time.isReady, which GetServerTime sets once it finishes,
        // whether or not a server time was read.
        Make("EZ_Time", null, typeof(EZ_TimeInitialize));
    }

    public static GameObject Ball(string name, Vector3 position, bool inPlay)
    {
        GameObject b = Make(name, null, typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(SpriteRenderer), typeof(Ball2d), typeof(BallCheckGoldZoom));
        b.tag = "Ball";
        b.layer = LayerMask.NameToLayer("Ball");
        b.transform.position = position;
        // The scale also sizes the collider, because the engine stub takes Collider2D bounds from
        // the scale, so the ball is a 0.3 by 0.3 box.
        b.transform.localScale = new Vector3(0.3f, 0.3f, 1);
        b.GetComponent<Rigidbody2D>().mass = 0.04f;
        // Reserve balls (inPlay false) are kinematic, so Rigidbody2D.AddForce leaves their
        // velocity unchanged.
        b.GetComponent<Rigidbody2D>().isKinematic = !inPlay;
        b.GetComponent<SpriteRenderer>().sortingOrder = 5;
        return b;
    }

    /// <summary>A table with its launcher, flippers, a bumper, the PINBALL / FLIPPER letters and the pause menu.</summary>
    public static void Table()
    {
        PluginJava pj = MainCamera().GetComponent<PluginJava>();
        SoundManager sm = Sound();
        Loading();
        GameObject ball = Ball("Ball", SpringPosition + new Vector3(0, 0.8f, 0), true);
        // Four reserves sit in a row at y -4.6, with x = 2.0 - 0.35 i: 2.0, 1.65, 1.3 and 0.95.
        GameObject[] reserves = Many(4, i => Ball("Ball" + (i + 1), new Vector3(2.0f - 0.35f * i, -4.6f, 0), false));

        GameObject ui = Make("Canvas");
        // Host turns the popup into a prefab, which Score gets as scoreTextEffect; its Text child
        // becomes AddScoreTextEffect.score.
        GameObject popup = Host.Prefab(Make("ScoreTextEffect"));
        popup.AddComponent<AddScoreTextEffect>().score = Label("Text", popup.transform);

        GameMaster gm = Make("GameMaster").AddComponent<GameMaster>();
        gm.balls = reserves;
        gm.helpPanel = Make("HelpPanel", ui.transform);
        gm.ratePanel = Make("RatePanel", ui.transform);
        // The rate panel starts hidden, and Program's last line looks for it by name.
        gm.ratePanel.SetActive(false);

        Score sc = Make("Score", ui.transform, typeof(Text)).AddComponent<Score>();
        sc.heighScoreText = Label("HighScore", ui.transform);
        sc.highScoreTitle = Label("HighScoreTitle", ui.transform, "High Score");
        sc.hs = Make("HighScorePanel", ui.transform);
        // Ten high-score labels, hs0..hs9, sit under the HighScorePanel.
        sc.hsText = Many(10, i => Label("hs" + i, sc.hs.transform));
        sc.scoreTextEffect = popup;
        sc.timeMatch = Label("TimeMatch", ui.transform);
        sc.meWin = Label("MeWin", ui.transform);
        sc.youWin = Label("YouWin", ui.transform);
        // The match time and win labels start hidden.
        foreach (Text t in new[] { sc.timeMatch, sc.meWin, sc.youWin }) t.gameObject.SetActive(false);

        DisConnectControl dsc = Make("DisConnect", ui.transform, typeof(Animator)).AddComponent<DisConnectControl>();
        dsc.winLose = Make("WinLose", dsc.transform);
        dsc.userName = Label("WinLoseName", dsc.winLose.transform);
        dsc.scoreMe = Label("ScoreMe", dsc.winLose.transform);
        dsc.scoreYou = Label("ScoreYou", dsc.winLose.transform);
        dsc.result = Label("Result", dsc.winLose.transform);
        dsc.disConnectUserName = Label("DisConnectName", dsc.transform);
        // PluginJava gets the disconnect dialog through its dsc field.
        pj.dsc = dsc;

        Diepoint dp = Make("Diepoint").AddComponent<Diepoint>();
        // Diepoint sits at y -6, below the flippers at y -3.5.
        dp.transform.position = new Vector3(0, -6, 0);
        dp.ball = ball;
        dp.lostBall = new AudioClip("lostball", 1);
        dp.extraBallText = Label("ExtraBall", ui.transform);

        Spring spring = Make("Spring", null, typeof(BoxCollider2D)).AddComponent<Spring>();
        spring.transform.position = SpringPosition;
        spring.ball = ball;
        spring.shootForce = 60;
        spring.speed = 1;
        GameObject port = Make("PortSpring", null, typeof(Animator), typeof(BoxCollider2D));
        port.AddComponent<PortSpring>().anim = port.GetComponent<Animator>();

        Flipper2d[] flippers = Many(2, i =>
        {
            GameObject f = Make(i == 0 ? "FlipperLeft" : "FlipperRight", null, typeof(Rigidbody2D), typeof(BoxCollider2D));
            // Index 0 is the left flipper at x -1 and index 1 the right at x 1, both at y -3.5;
            // Program finds them by these names.
            f.transform.position = new Vector3(i == 0 ? -1 : 1, -3.5f, 0);
            Flipper2d fl = f.AddComponent<Flipper2d>();
            fl.isLeftFlipper = i == 0;
            fl.dp = dp;
            return fl;
        });

        Bumper2d[] bumpers = Many(2, i =>
        {
            GameObject go = Make(i == 0 ? "Bumper" : "LetterBumper", null, typeof(CircleCollider2D), typeof(SpriteRenderer));
            go.transform.position = new Vector3(i == 0 ? 0 : 1.5f, 2, 0);
            Bumper2d b = go.AddComponent<Bumper2d>();
            b.score = 100;
            // Both bumpers give 100. Only the second, LetterBumper at (1.5, 2), runs in letter
            // mode.
            b.stringLuckyMode = i == 1;
            b.sound = new AudioClip("bumper", 0.2f);
            return b;
        });

        LuckyString ls = Make("LuckyString").AddComponent<LuckyString>();
        // One letter per entry; the collected letters show in the Pinball and Flipper labels, and
        // Program prints the Pinball label.
        ls.pbString = new[] { "P", "I", "N", "B", "A", "L", "L" };
        ls.fpString = new[] { "F", "L", "I", "P", "P", "E", "R" };
        ls.pinball = Label("Pinball", ui.transform);
        ls.flipper = Label("Flipper", ui.transform);
        ls.x4 = Label("X4", ui.transform);
        ls.x2 = Label("X2", ui.transform);
        // Letter popups appear at the letter bumper.
        ls.positionTextEffect = bumpers[1].transform;

        PauseMenu pm = Make("PauseMenu", ui.transform, typeof(Animator)).AddComponent<PauseMenu>();
        pm.pauseMenuCanvas = Make("PauseCanvas", ui.transform);
        pm.pauseButton = Make("PauseButon", ui.transform, typeof(BoxCollider2D));
        pm.pauseButton.layer = LayerMask.NameToLayer("PauseButton");
        // The pause button sits at the top left, on its own PauseButton layer.
        pm.pauseButton.transform.position = new Vector3(-2.3f, 4.5f, 0);
        // Ten labels, phs0..phs9, sit in the pause canvas.
        pm.hsText = Many(10, i => Label("phs" + i, pm.pauseMenuCanvas.transform));
        pm.flippers = flippers;
        pj.psMenu = pm;
        pm.confirmDialog = Label("Confirm", pm.pauseMenuCanvas.transform);
        pm.posCompare = Make("PosCompare").transform;
        pm.posCompare.position = new Vector3(0, -3, 0);
        pm.sound = Make("SoundButton", pm.pauseMenuCanvas.transform).AddComponent<Image>();
        pm.soundOn = new Sprite { name = "soundOn" };
        pm.soundOff = new Sprite { name = "soundOff" };
        // Each slider goes into the pause canvas with the given maxValue; all three use 1.
        Slider slider(string name, float max)
        {
            Slider s = Make(name, pm.pauseMenuCanvas.transform).AddComponent<Slider>();
            s.maxValue = max;
            return s;
        }
        pm.massBall = slider("MassBall", 1);
        pm.gravityBall = slider("GravityBall", 1);
        pm.forcePaddles = slider("ForcePaddles", 1);
        pm.massBallOn = Make("MassBallOn", pm.pauseMenuCanvas.transform);
        pm.massBallOff = Make("MassBallOff", pm.pauseMenuCanvas.transform);
        pm.gravityBallOn = Make("GravityBallOn", pm.pauseMenuCanvas.transform);
        pm.gravityBallOff = Make("GravityBallOff", pm.pauseMenuCanvas.transform);
        pm.forcePaddlesOn = Make("ForcePaddlesOn", pm.pauseMenuCanvas.transform);
        pm.forcePaddlesOff = Make("ForcePaddlesOff", pm.pauseMenuCanvas.transform);
        pm.massBallOj = Label("MassBallText", pm.pauseMenuCanvas.transform, "Mass");
        pm.gravityBallOj = Label("GravityBallText", pm.pauseMenuCanvas.transform, "Gravity");
        pm.forcePaddlesOj = Label("ForcePaddlesText", pm.pauseMenuCanvas.transform, "Force");
    }

    /// <summary>The table selection: each table button calls GameMaster.LevelLoad.</summary>
    public static void Selection()
    {
        MainCamera();
        Sound();
        Loading();
        // Only a GameMaster is added, with no table buttons, so Program calls LevelLoad on it
        // directly.
        Make("GameMaster").AddComponent<GameMaster>();
    }
}
