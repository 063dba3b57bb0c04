/*
 * Tests the parts that several tables share, with each test building its own parts on table 1. Add
 * places each part before the first frame, and Play puts the ball in play. The tests then drive
 * the parts with Host.Collide, Host.Trigger, ball positions and simulated time. They assert score
 * totals, ball velocity, which layer pairs ignore collisions, animator states, text labels and
 * reported achievements. The expected totals come from the values each test assigns to its parts,
 * such as scores, forces and positions.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Parts used on several tables, on table 1 with the ball in play.</summary>
public class TablePartsTests : GameTest
{
    // The table is loaded and each test adds its parts before the first frame, as a scene holds them.
    public TablePartsTests() => Host.LoadScene(1);

    /// <summary>
    /// Creates a named object with a SpriteRenderer, optionally under a parent, for the sprite
    /// slots the parts need.
    /// </summary>
    static GameObject Sprite(string name, Transform parent = null) => Scenes.Make(name, parent, typeof(SpriteRenderer));

    [Fact]
    public void BumperKicksTheBallScoresAndVibrates()
    {
        // The bumper pays 250 per hit and has a force of 4, with vibration turned on.
        var bumper = Add<Bumper2d>("Bumper2", b => { b.gameObject.AddComponent<CircleCollider2D>(); b.canVibrate = true; b.score = 250; b.bumperForce = 4; });
        Play();
        // For a contact normal of (0, 1), the expected y velocity of -8 × fixedDeltaTime / mass is
        // twice the bumper force, applied for one fixed step against the normal. The vibration
        // request is 100.
        Host.Collide(bumper.gameObject, Ball, new Vector2(0, 1));
        Assert.Equal(250, Sc.score);
        Assert.Equal(-8 * Time.fixedDeltaTime / Body.mass, Body.velocity.y, 3);
        Assert.Equal(100, Vibration.lastRequest);
        // A second contact without an exit pays nothing. After the "Exit" event, a new hit pays
        // again, bringing the total to 250 + 250 = 500.
        Host.Collide(bumper.gameObject, Ball, new Vector2(0, 1));
        Assert.Equal(250, Sc.score);
        Host.Collide(bumper.gameObject, Ball, new Vector2(0, 1), "Exit");
        Host.Collide(bumper.gameObject, Ball, new Vector2(0, 1));
        Assert.Equal(500, Sc.score);
    }

    [Fact]
    public void KickersDumpersAndTheGalaxyReactToTheBall()
    {
        // The gate setting is saved before the parts are added.
        PlayerPrefs.SetFloat("gatesOpenOn", 1);
        var dumper = Add<Dumper>("Dumper", d => d.gameObject.AddComponent<Animator>());
        var gate = Add<Dumper2>("Gate", d => { d.gameObject.AddComponent<Animator>(); d.checkBallLeft = true; d.transform.position = new Vector3(5, 0, 0); });
        var mode = Add<ModeBumper>("Mode", m =>
        {
            m.gameObject.AddComponent<SpriteRenderer>();
            // Four sprites and four colour renderers, one pair per mode, so the bumper has several
            // modes to choose from.
            m.sprites = new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
            m.colorChoose = m.sprites.Select((_, i) => Sprite("c" + i).GetComponent<SpriteRenderer>()).ToArray();
            m.sp = Sprite("Shown").GetComponent<SpriteRenderer>();
            m.coll = m.gameObject.AddComponent<BoxCollider2D>();
        });
        // A bumper with a single sprite and colour, for the case where only one mode is available.
        var single = Add<ModeBumper>("SingleMode", m =>
        {
            m.gameObject.AddComponent<SpriteRenderer>();
            m.gameObject.AddComponent<BoxCollider2D>();
            m.sprites = new[] { new Sprite() };
            m.colorChoose = new[] { Sprite("c").GetComponent<SpriteRenderer>() };
            m.sp = Sprite("SingleShown").GetComponent<SpriteRenderer>();
        });
        var galaxy = Add<Galaxy>("Galaxy", g =>
        {
            g.sps = new[] { new Sprite(), new Sprite() };
            g.img = g.gameObject.AddComponent<Image>();
            g.scoreText = Scenes.Label("GalaxyScore", g.transform);
            g.timeText = Scenes.Label("GalaxyTime", g.transform);
            Scenes.Make("Planet", g.transform).AddComponent<Planet>();
        });
        var heart = Add<HeartLive>("Heart", h => h.gameObject.AddComponent<BoxCollider2D>().transform.gameObject.AddComponent<SpriteRenderer>());
        Play();

        // A ball rising at 3 through the dumper plays its "dumper" state and pays 500.
        Body.velocity = new Vector2(0, 3);
        Host.Trigger(dumper.gameObject, Ball);
        Assert.Equal("dumper", dumper.GetComponent<Animator>().state);
        Assert.Equal(500, Sc.score);

        // The gate makes the Dumper and Ball layers ignore each other and leaves the ball's y
        // velocity at 0.09. After 1.05 s the two layers collide again.
        Host.Trigger(gate.gameObject, Ball);
        Assert.True(Physics2D.GetIgnoreLayerCollision(LayerMask.NameToLayer("Dumper"), LayerMask.NameToLayer("Ball")));
        Assert.Equal(0.09f, Body.velocity.y, 3);
        Host.Seconds(1.05f);
        Assert.False(Physics2D.GetIgnoreLayerCollision(LayerMask.NameToLayer("Dumper"), LayerMask.NameToLayer("Ball")));

        // A hit picks a mode other than 0. The collider becomes a trigger only in mode 3, and
        // exactly one colour renderer stays enabled.
        Host.Trigger(mode.gameObject, Ball);
        Assert.NotEqual(0, mode.currentMode);
        Assert.Equal(mode.currentMode == 3, mode.coll.isTrigger);
        Assert.Single(mode.colorChoose, c => c.enabled);
        // The hit on the single-mode bumper runs on a worker task with a 5 s limit, so it must
        // return even with only one mode to pick. Its only sprite is then shown.
        Assert.True(System.Threading.Tasks.Task.Run(() => Host.Trigger(single.gameObject, Ball)).Wait(5000));
        Assert.Same(single.sprites[0], single.sp.sprite);

        // The planet's points appear in the galaxy's score text. The following assert reduces to a
        // total of 500 (the dumper) plus the galaxy score.
        Host.Trigger(Obj("Planet"), Ball);
        Assert.Equal(galaxy.score, int.Parse(galaxy.scoreText.text));
        Assert.Equal(500 + galaxy.score, Sc.score - 500 + 500);
        // After one frame the galaxy timer reads 30.
        Host.Step();
        Assert.Equal("30", galaxy.timeText.text);

        int before = Sc.score;
        // Touching the heart adds 5000 points. ShowHeart brings it to full alpha with its collider
        // on within 1.5 s, and Hideheart turns the collider off again.
        Host.Collide(heart.gameObject, Ball);
        Assert.Equal(before + 5000, Sc.score);
        heart.ShowHeart();
        Host.Seconds(1.5f);
        Assert.Equal(1f, heart.GetComponent<SpriteRenderer>().color.a, 3);
        Assert.True(heart.GetComponent<Collider2D>().enabled);
        heart.Hideheart();
        Host.Seconds(1.5f);
        Assert.False(heart.GetComponent<Collider2D>().enabled);
    }

    [Fact]
    public void SantaCrusDropsOneBoxAtATime()
    {
        // Host.Prefab turns the box into a template, so the copies dropped are named "Box(Clone)".
        var box = Host.Prefab(Scenes.Make("Box"));
        var santa = Add<SantaCrus>("Santa", s => { s.box = box; s.score = 300; s.effectBox = Scenes.Make("Effect", null, typeof(Animator)); });
        Play();
        // Hit, exit and hit again still leave exactly one box and pay 300 only once. The effect
        // plays "SantaCrus2", and the box is gone by 2.9 s.
        Host.Collide(santa.gameObject, Ball);
        Host.Collide(santa.gameObject, Ball, Vector2.up, "Exit");
        Host.Collide(santa.gameObject, Ball);
        Assert.Single(Object.FindObjectsOfType<Transform>(), t => t.name == "Box(Clone)");
        Assert.Equal(300, Sc.score);
        Assert.Equal("SantaCrus2", Obj("Effect").GetComponent<Animator>().state);
        Host.Seconds(2.9f);
        Assert.True(Obj("Box(Clone)") == null);
    }

    /// <summary>
    /// Builds a target group of n Ticked children. Each pays 10 and has its own blink sprite.
    /// </summary>
    ThreeBumperCount Targets(int n)
    {
        return Add<ThreeBumperCount>("Targets", g =>
        {
            g.tks = Enumerable.Range(0, n).Select(i =>
            {
                var t = Scenes.Make("Target" + i, g.transform).AddComponent<Ticked>();
                t.score = 10;
                t.spBlink = Sprite("Blink" + i, t.transform).GetComponent<SpriteRenderer>();
                return t;
            }).ToArray();
        });
    }

    [Fact]
    public void TargetGroupPaysOnceEveryTargetIsHitAndBlinked()
    {
        var group = Targets(3);
        Play();
        // Each of the three targets pays 10 once, and hitting target 0 again pays nothing, for a
        // total of 30. The group count stays 0 until the blink ends. After 6 s the bonus makes the
        // total 10030, the count is 3 and every target is cleared.
        foreach (var t in group.tks) Host.Collide(t.gameObject, Ball);
        Host.Collide(group.tks[0].gameObject, Ball);
        Assert.Equal(30, Sc.score);
        Assert.Equal(0, group.ticked);
        Host.Seconds(6);
        Assert.Equal(10030, Sc.score);
        Assert.Equal(3, group.ticked);
        Assert.All(group.tks, t => Assert.False(t.ticked));
    }

    [Fact]
    public void LightAndTimesGroupsPayWhenComplete()
    {
        var lights = Add<ThreeBumpLight>("Lights", g =>
        {
            // Two lights, each with an Animator and a BumpLightTicked, so two hits complete the
            // group.
            for (int i = 0; i < 2; i++) Sprite("Light" + i, g.transform).AddComponent<Animator>().gameObject.AddComponent<BumpLightTicked>();
        });
        var times = Add<ThreeBumpTimes>("Times", g =>
        {
            g.sps = new[] { Sprite("T0", g.transform).GetComponent<SpriteRenderer>(), Sprite("T1", g.transform).GetComponent<SpriteRenderer>() };
            Scenes.Make("TimesBumper", g.transform).AddComponent<BumpTimes>();
        });
        Play();
        // A second trigger on the same light is not counted. Lighting the second light completes
        // the group, which pays 15000, and the lights switch off within a second.
        Host.Trigger(Obj("Light0"), Ball);
        Host.Trigger(Obj("Light0"), Ball);
        Assert.Equal(1, lights.ticked);
        Host.Trigger(Obj("Light1"), Ball);
        Assert.Equal(15000, Sc.score);
        Assert.Equal(2, lights.ticked);
        Host.Seconds(1);
        Assert.False(Obj("Light0").GetComponent<BumpLightTicked>().statusOn);

        // The first hit on the times bumper lights sps[0]. The second completes the group: 18000 -
        // 15000 = 3000 points, the count back to 0 and the sprite off.
        Host.Collide(Obj("TimesBumper"), Ball);
        Assert.True(times.sps[0].enabled);
        Host.Collide(Obj("TimesBumper"), Ball);
        Assert.Equal(18000, Sc.score);
        Assert.Equal(0, times.count);
        Assert.False(times.sps[0].enabled);
    }

    [Fact]
    public void RolloverLinesAndBoundsFollowTheBall()
    {
        // The rollover line sits at (-2, 1) and only detects objects on the Ball layer.
        var line = Add<LinecastHit>("Line", l =>
        {
            l.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
            l.transform.position = new Vector3(-2, 1, 0);
            l.ballLayer = 1 << LayerMask.NameToLayer("Ball");
        });
        var stock = Add<StockLine>("Stock", s => s.colli = Scenes.Make("StockWall", null, typeof(BoxCollider2D)).GetComponent<Collider2D>());
        var bound = Add<CheckBallInBound>("Bound", b => { b.gameObject.AddComponent<BoxCollider2D>(); b.gameObject.AddComponent<SpriteRenderer>().enabled = false; b.transform.position = new Vector3(2, 2, 0); });
        Play();
        // Holding the ball on the line for three frames pays 5000 once. Moving it off and back
        // onto the line pays again, for 10000.
        Ball.transform.position = new Vector3(-2, 1, 0);
        Host.Step(3);
        Assert.Equal(5000, Sc.score);
        Ball.transform.position = new Vector3(0, 3, 0);
        Host.Step();
        Ball.transform.position = new Vector3(-2, 1, 0);
        Host.Step();
        Assert.Equal(10000, Sc.score);

        // A rising ball through the stock line turns the wall collider off, and a falling ball
        // turns it back on.
        Body.velocity = new Vector2(0, 2);
        Host.Trigger(stock.gameObject, Ball);
        Assert.False(stock.colli.enabled);
        Body.velocity = new Vector2(0, -2);
        Host.Trigger(stock.gameObject, Ball);
        Assert.True(stock.colli.enabled);

        // The bound sprite shows while the ball is inside at (2, 2) and hides once the ball moves
        // away. The second round checks the same with an "Exit" trigger as well as the position
        // change.
        Ball.transform.position = new Vector3(2, 2, 0);
        Host.Trigger(bound.gameObject, Ball);
        Host.Step(2);
        Assert.True(bound.GetComponent<SpriteRenderer>().enabled);
        Ball.transform.position = new Vector3(0, 0, 0);
        Host.Step(2);
        Assert.False(bound.GetComponent<SpriteRenderer>().enabled);

        Ball.transform.position = new Vector3(2, 2, 0);
        Host.Trigger(bound.gameObject, Ball);
        Host.Step(2);
        Ball.transform.position = new Vector3(0, 0, 0);
        Host.Trigger(bound.gameObject, Ball, "Exit");
        Host.Step(2);
        Assert.False(bound.GetComponent<SpriteRenderer>().enabled);
    }

    /// <summary>
    /// The LaneWall layer index, shared by the lane builder and its tests.
    /// </summary>
    static readonly int wall = LayerMask.NameToLayer("LaneWall");
    /// <summary>
    /// Builds a lane that pays 700, with its off object starting inactive. The Entry port has inGo
    /// set and LaneWall in its ignore mask, and the Exit port is a plain CheckCollisionInOut.
    /// </summary>
    static InOutGo Lane() => Add<InOutGo>("Lane", l =>
        {
            l.score = 700;
            l.on = Scenes.Make("LaneOn", l.transform);
            l.off = Scenes.Make("LaneOff", l.transform);
            l.off.SetActive(false);
            var entry = Scenes.Make("Entry", l.transform).AddComponent<CheckCollisionInOut>();
            entry.inGo = true;
            entry.layerIgnore = 1 << wall;
            Scenes.Make("Exit", l.transform).AddComponent<CheckCollisionInOut>();
        });

    [Fact]
    public void LaneGatesOpenTheLaneArmTheSecretZoneAndPayOnTheWayOut()
    {
        var lane = Lane();
        var zone = Add<CheckZoom>("Zone", z =>
        {
            z.goldZoom = Scenes.Make("Gold");
            z.goldZoomOn = Scenes.Make("GoldOn");
            z.layerIgnore = 1 << LayerMask.NameToLayer("ZoneWall");
        });
        Play();

        // Rising into the zone before the lane has been entered does nothing: isEnter stays false.
        Body.velocity = new Vector2(0, 3);
        Host.Trigger(zone.gameObject, Ball);
        Host.Step();
        Assert.False(zone.isEnter);
        Assert.True(Obj("Gold") == null);

        // A falling ball through Entry swaps the lane objects (off shown, on hidden), makes
        // LaneWall ignore the ball and arms the zone with haveEnter.
        Body.velocity = new Vector2(0, -1);
        Host.Trigger(Obj("Entry"), Ball);
        Host.Step();
        Assert.True(lane.off.activeSelf);
        Assert.False(lane.on.activeSelf);
        Assert.True(Physics2D.GetIgnoreLayerCollision(wall, Ball.layer));
        Assert.True(zone.haveEnter);

        // Once the zone is armed, rising into it shows the gold object and hides goldZoomOn. It
        // also makes ZoneWall ignore the ball and reports the secret zone achievement.
        Body.velocity = new Vector2(0, 3);
        Host.Trigger(zone.gameObject, Ball);
        Host.Step();
        Assert.True(zone.goldZoom.activeSelf);
        Assert.False(zone.goldZoomOn.activeSelf);
        Assert.True(Physics2D.GetIgnoreLayerCollision(LayerMask.NameToLayer("ZoneWall"), Ball.layer));
        Assert.Contains(Googleid.achievement_enter_secret_zoom_1_time, Service.achievements);

        // Leaving through Exit pays 700, hides the off object and makes the lane walls collide
        // with the ball again.
        Host.Trigger(Obj("Exit"), Ball);
        Host.Step();
        Assert.Equal(700, Sc.score);
        Assert.False(lane.off.activeSelf);
        Assert.False(Physics2D.GetIgnoreLayerCollision(wall, Ball.layer));

        // A ball reset followed by the spring becoming ready clears the zone's armed flag within
        // two frames.
        Find<Diepoint>().resetBall();
        Find<Spring>().ready = true;
        Host.Step(2);
        Assert.False(zone.haveEnter);
    }

    [Fact]
    public void ABallResetOrDrainedInsideALaneLeavesIt()
    {
        var lane = Lane();
        Play();
        Body.velocity = new Vector2(0, -1);
        Host.Trigger(Obj("Entry"), Ball);
        Host.Step();
        // Resetting the ball inside the lane and touching the spring must close the lane and
        // restore the wall collisions.
        Find<Diepoint>().resetBall();
        Host.Collide(Find<Spring>().gameObject, Ball);
        Host.Step();
        Assert.False(lane.off.activeSelf);
        Assert.False(Physics2D.GetIgnoreLayerCollision(wall, Ball.layer));

        // With the spring not ready, the lane opens and pays 700 on exit as usual.
        Find<Spring>().ready = false;
        Host.Trigger(Obj("Entry"), Ball);
        Host.Step();
        Assert.True(lane.off.activeSelf);
        Assert.True(Physics2D.GetIgnoreLayerCollision(wall, Ball.layer));
        Host.Trigger(Obj("Exit"), Ball);
        Host.Step();
        Assert.Equal(700, Sc.score);

        Host.Trigger(Obj("Entry"), Ball);
        Host.Step();
        // Game over while inside the lane must also restore the collisions. The check uses the
        // layer name because the ball object may be gone.
        Find<GameMaster>().numberBall = 0;
        Drain();
        Assert.False(Physics2D.GetIgnoreLayerCollision(wall, LayerMask.NameToLayer("Ball")));
    }

    [Fact]
    public void InOutPortsSwitchTheirGate()
    {
        var io = Add<InOut>("InOut", i =>
        {
            i.onOff = Scenes.Make("Gate", i.transform);
            // The part sits at y = 4, and its gate object is shown or hidden by the two ports.
            i.transform.position = new Vector3(0, 4, 0);
            Scenes.Make("InPort", i.transform).AddComponent<CheckInOut>().isInPort = true;
            Scenes.Make("OutPort", i.transform).AddComponent<CheckInOut>();
        });
        Play();
        // The in port hides the gate and the out port shows it. A ball placed at y = 4.5 is then
        // detected by position: haveIn is set and the gate is hidden within two frames.
        Host.Trigger(Obj("InPort"), Ball);
        Host.Step();
        Assert.False(io.onOff.activeSelf);
        Host.Trigger(Obj("OutPort"), Ball);
        Host.Step();
        Assert.True(io.onOff.activeSelf);
        Ball.transform.position = new Vector3(0, 4.5f, 0);
        Host.Step(2);
        Assert.True(io.haveIn);
        Assert.False(io.onOff.activeSelf);
    }

    [Fact]
    public void WormholeTeleportsFadesAndShootsTheBall()
    {
        var link = Add<ObjectLink>("Wormhole", o =>
        {
            // The exit is at (1, 3), with a direction of (0, -1), a shoot force of 50 and a 0.01 s
            // fade.
            var exit = Scenes.Make("WormExit");
            exit.transform.position = new Vector3(1, 3, 0);
            var dir = Scenes.Make("Direct", exit.transform).AddComponent<AddForeWormHole>();
            dir.direct = new Vector2(0, -1);
            dir.forceShoot = 50;
            o.locationLinks = new[] { exit.transform };
            o.canShoot = true;
            o.timeFade = 0.01f;
        });
        Play();
        // Entering hides the ball, makes it kinematic and turns autoResetball off. After 2.1 s the
        // ball sits at the exit, visible and dynamic again. Its y velocity equals 50 ×
        // fixedDeltaTime / mass, and its alpha is back to 255.
        Host.Trigger(link.gameObject, Ball);
        Assert.False(Ball.GetComponent<SpriteRenderer>().enabled);
        Assert.True(Body.isKinematic);
        Assert.False(Find<Diepoint>().autoResetball);
        Host.Seconds(2.1f);
        Assert.Equal(new Vector3(1, 3, 0), Ball.transform.position);
        Assert.True(Ball.GetComponent<SpriteRenderer>().enabled);
        Assert.False(Body.isKinematic);
        Assert.Equal(50 * Time.fixedDeltaTime / Body.mass, Body.velocity.y, 2);
        Assert.Equal(255, ((Color32)Ball.GetComponent<SpriteRenderer>().color).a);
    }

    [Fact]
    public void WormholeIntoAPortHandsTheBallToItsAnimation()
    {
        // Captured from the builder so the test can read the hole's animator afterwards.
        HoleEffect hole = null;
        var link = Add<ObjectLink>("Wormhole", o =>
        {
            var port = Scenes.Make("Port", null, typeof(Animation));
            hole = Scenes.Make("Hole", port.transform, typeof(Animator)).AddComponent<HoleEffect>();
            o.openPortOut = hole;
            o.locationLinks = new[] { port.transform };
            o.timeFade = 0;
        });
        Play();
        // When the link leads to a port, one frame later the hole plays "Hole" and the ball is
        // hidden. The ballEnable message then shows the ball, enables its collider and starts the
        // port's Animation.
        Host.Trigger(link.gameObject, Ball);
        Host.Step();
        Assert.Equal("Hole", hole.GetComponent<Animator>().state);
        Assert.False(Ball.GetComponent<SpriteRenderer>().enabled);
        Host.Send(hole.gameObject, "ballEnable");
        Assert.True(Ball.GetComponent<SpriteRenderer>().enabled);
        Assert.True(Ball.GetComponent<Collider2D>().enabled);
        Assert.True(Obj("Port").GetComponent<Animation>().isPlaying);
    }

    [Fact]
    public void PortFollowsItsLampAndTheFireHoleHoldsThenFiresTheBall()
    {
        // The lamp is an ActivePort that the blue port follows through its tk field.
        var lamp = Add<ActivePort>("Lamp");
        var port = Add<PortBlueGreen>("BluePort", p => { p.gameObject.AddComponent<Animator>(); p.gameObject.AddComponent<BoxCollider2D>(); p.tk = lamp; });
        var fire = Add<HoleFire>("FireHole", h => { h.gameObject.AddComponent<SpriteRenderer>(); h.intoHole = new AudioClip("into", 1); h.score = 900; h.foreFire = 700; });
        Play();
        // While the lamp is unticked, the port's Status is 2 and its collider is off. Ticking the
        // lamp sets Status 1 and turns the collider on by the next frame.
        Assert.Equal(2, port.GetComponent<Animator>().GetInteger("Status"));
        Assert.False(port.GetComponent<Collider2D>().enabled);
        lamp.ticked = true;
        Host.Step();
        Assert.Equal(1, port.GetComponent<Animator>().GetInteger("Status"));
        Assert.True(port.GetComponent<Collider2D>().enabled);

        // Entering the fire hole zeroes the ball's x velocity. The 900 points arrive between 0.5 s
        // and 1.1 s, after which the y velocity is -2 plus 700 × fixedDeltaTime / mass.
        Body.velocity = new Vector2(3, -2);
        Host.Trigger(fire.gameObject, Ball);
        Assert.Equal(0, Body.velocity.x);
        Host.Seconds(0.5f);
        Assert.Equal(0, Sc.score);
        Host.Seconds(0.6f);
        Assert.Equal(900, Sc.score);
        Assert.Equal(-2 + 700 * Time.fixedDeltaTime / Body.mass, Body.velocity.y, 2);
    }

    [Fact]
    public void LuckyModeDropsDiamondsThatPayWhenTaken()
    {
        // The diamond template pays 200 and carries a score sprite and a score effect template.
        var diamondPrefab = Host.Prefab(Scenes.Make("Diamond", null, typeof(SpriteRenderer)));
        diamondPrefab.AddComponent<Diamond>().scoreNumber = 200;
        diamondPrefab.GetComponent<Diamond>().score = new Sprite();
        diamondPrefab.GetComponent<Diamond>().scoreEffect = Host.Prefab(Scenes.Make("DiamondScore", null, typeof(SpriteRenderer)));
        var panel = Add<RandomPanelDiamond>("Panel", p =>
        {
            var form = Scenes.Make("Form", p.transform);
            // Three spots at local x 1, 2 and 3 inside a single form.
            for (int i = 0; i < 3; i++) Scenes.Make("Spot" + i, form.transform).transform.localPosition = new Vector3(i + 1, 0, 0);
            p.childGames = new[] { form };
            p.diamondColors = new[] { diamondPrefab };
        });
        var gen = Add<GenDiamond>("GenDiamond", g =>
        {
            g.time = Scenes.Label("LuckyTime", g.transform);
            g.goldzoom = Scenes.Make("GoldZone");
            g.goldzoom.SetActive(false);
            g.normalRotation = Scenes.Make("NormalRotation");
        });
        Play();
        // Triggering the generator spawns one diamond per spot (3), reports the lucky mode
        // achievement and, after a frame, shows a timer of 10 with the normal rotation hidden. A
        // second trigger while the mode runs adds no diamonds.
        Host.Trigger(gen.gameObject, Ball);
        var diamonds = panel.GetComponentsInChildren<Diamond>();
        Assert.Equal(3, diamonds.Length);
        Assert.Contains(Googleid.achievement_enter_lucky_mode_1_time, Service.achievements);
        Host.Step();
        Assert.Equal("10", gen.time.text);
        Assert.False(gen.normalRotation.activeSelf);
        Host.Trigger(gen.gameObject, Ball);
        Assert.Equal(3, panel.GetComponentsInChildren<Diamond>().Length);

        // Taking a diamond pays 200 and removes it. After 10 s the other two are cleared, the
        // timer reads 0 and the normal rotation returns.
        Host.Trigger(diamonds[0].gameObject, Ball);
        Host.Step();
        Assert.Equal(200, Sc.score);
        Assert.Equal(2, panel.GetComponentsInChildren<Diamond>().Length);
        Host.Seconds(10);
        Assert.Empty(panel.GetComponentsInChildren<Diamond>());
        Assert.Equal("0", gen.time.text);
        Assert.True(gen.normalRotation.activeSelf);
    }

    [Fact]
    public void LuckStonerOpensForARisingBallAndRotorsTurn()
    {
        int stones = LayerMask.NameToLayer("Stones");
        var check = Add<LuckStonerGenCheck>("StoneCheck", c =>
        {
            c.ignoreLayder = 1 << stones;
            c.time = Scenes.Label("StoneTime", c.transform);
            c.checkLocation = Scenes.Make("CheckLocation").transform;
            c.checkLocation.position = new Vector3(0, 5, 0);
            c.canVibrate = true;
        });
        Add<RandomPanelDiamond>("Panel", p => p.childGames = new[] { Scenes.Make("Form", p.transform) });
        var stoner = Add<LuckyStoner>("Rotor", s =>
        {
            s.center = Scenes.Make("Center").transform;
            s.transform.position = new Vector3(1, 0, 0);
            s.canRotate = true;
            s.amplitureRotation = 2;
        });
        Play();
        // At start the Stones layer ignores the ball. A rising ball through the check enables the
        // collision, requests a vibration of 20 and starts a timer of 10, and a falling exit
        // ignores the layer again.
        Assert.True(Physics2D.GetIgnoreLayerCollision(stones, Ball.layer));
        Body.velocity = new Vector2(0, 4);
        Host.Trigger(check.gameObject, Ball);
        Assert.False(Physics2D.GetIgnoreLayerCollision(stones, Ball.layer));
        Assert.Equal(20, Vibration.lastRequest);
        Host.Step();
        Assert.Equal("10", check.time.text);
        Body.velocity = new Vector2(0, -4);
        Host.Trigger(check.gameObject, Ball, "Exit");
        Assert.True(Physics2D.GetIgnoreLayerCollision(stones, Ball.layer));

        // The rotor starts at (1, 0). After 0.3 s it has turned upward (y above 0.1) while staying
        // at distance 1 from the origin.
        Host.Seconds(0.3f);
        Assert.True(stoner.transform.position.y > 0.1f);
        Assert.Equal(1f, stoner.transform.position.magnitude, 3);
    }

    [Fact]
    public void InvaderModeSpawnsInvadersThatPayAndExplode()
    {
        // The invader template has an Animator on its root and a scoring child body that pays 150.
        var invader = Host.Prefab(Scenes.Make("Invader", null, typeof(Animator)));
        Scenes.Make("Body", invader.transform, typeof(BoxCollider2D)).AddComponent<InvadersAI>().score = 150;
        var rows = Add<RandomInvaders>("Invaders", r =>
        {
            r.childGames = Scenes.Make("Formation", r.transform);
            // Two slots at (0, 3) and (1, 3), which the row list records as two positions at
            // start.
            for (int i = 0; i < 2; i++) Scenes.Make("Slot" + i, r.childGames.transform).transform.position = new Vector3(i, 3, 0);
            r.invaders = new[] { invader };
            r.speedMove = 0.01f;
        });
        var gen = Add<GenInvader>("GenInvader", g => g.time = Scenes.Label("InvaderTime", g.transform));
        Play();
        Assert.Equal(2, rows.listPos.Count);
        // The trigger spawns both invaders within three frames, starts the sideways movement and
        // reports the invader achievement. The row's x then grows on the next frame.
        Host.Trigger(gen.gameObject, Ball);
        Host.Step(3);
        var bodies = rows.GetComponentsInChildren<InvadersAI>();
        Assert.Equal(2, bodies.Length);
        Assert.True(rows.canMoveX);
        Assert.Contains(Googleid.achievement_enter_invader_mode_1_time, Service.achievements);
        float x = rows.transform.position.x;
        Host.Step();
        Assert.True(rows.transform.position.x > x);

        // A hit pays 150 and sets the parent's "Explore" flag, and that invader is gone after 1.1
        // s. About 9 s later the mode stops moving and every invader is cleared.
        Host.Collide(bodies[0].gameObject, Ball);
        Assert.Equal(150, Sc.score);
        Assert.True(bodies[0].GetComponentInParent<Animator>().GetBool("Explore"));
        Host.Seconds(1.1f);
        Assert.Single(rows.GetComponentsInChildren<InvadersAI>());
        Host.Seconds(9);
        Assert.False(rows.canMoveX);
        Assert.Empty(rows.GetComponentsInChildren<InvadersAI>());
    }

    [Fact]
    public void ModeSwitchesReverseRotorsAndTenHitsOpenTheDangerZone()
    {
        GameObject normal = null, play = null, danger = null;
        var reversal = Add<OnOff>("Reversal", o =>
        {
            o.gameObject.AddComponent<SpriteRenderer>();
            o.type = "reversal";
            o.show = Color.white;
            o.invi = new Color(1, 1, 1, 0);
        });
        var dangerSwitch = Add<OnOff>("DangerSwitch", o =>
        {
            o.gameObject.AddComponent<SpriteRenderer>();
            o.type = "dangerzone";
            normal = Scenes.Make("Normal");
            play = Scenes.Make("Playground");
            danger = Scenes.Make("Danger");
            o.normal = normal; o.playGround = play; o.dangeZone = danger;
            o.animationSprites = Enumerable.Range(0, 3).Select(i => Sprite("Fill" + i).GetComponent<SpriteRenderer>()).ToArray();
            o.show = Color.white;
            o.invi = new Color(1, 1, 1, 0);
        });
        var rotor = Add<LuckyStoner>("Rotor", s =>
        {
            s.center = Scenes.Make("Center").transform;
            s.transform.position = new Vector3(1, 0, 0);
            s.onOffReversal = reversal;
            s.canRotate = true;
            s.amplitureRotation = 2;
        });
        Play();
        Assert.True(normal.activeSelf);
        Assert.False(danger.activeSelf);

        // One reversal hit turns the switch on and shows its sprite, so after 0.1 s the rotor has
        // turned downward (y below 0), the opposite way to an unreversed rotor.
        Host.Trigger(reversal.gameObject, Ball);
        Assert.True(reversal.onoff);
        Assert.True(reversal.GetComponent<SpriteRenderer>().enabled);
        Host.Seconds(0.1f);
        Assert.True(rotor.transform.position.y < 0);
        // Nine more hits make ten: the danger switch turns on and the reversal counter drops back
        // to 0. Half a second later the danger zone replaces the normal layout with the fill
        // running down, and 18.5 s after that the normal layout returns and the switch is off.
        for (int i = 0; i < 9; i++) Host.Trigger(reversal.gameObject, Ball);
        Assert.True(dangerSwitch.onoff);
        Assert.Equal(0, reversal.countActiveMode);
        Host.Seconds(0.5f);
        Assert.False(normal.activeSelf);
        Assert.True(danger.activeSelf);
        Assert.True(dangerSwitch.fillDown);
        Host.Seconds(18.5f);
        Assert.True(normal.activeSelf);
        Assert.False(danger.activeSelf);
        Assert.False(dangerSwitch.onoff);
    }
}
