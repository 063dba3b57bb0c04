/*
 * Each test builds one of tables 6 to 11 with Table and Part, starts it with Play, and moves the
 * ball through the pieces with the Host trigger, collide and time helpers. It then checks the
 * score, the Sc multiplier flags, the Diepoint extra-ball count, PlayerPrefs and achievements.
 * RingTable, Rainbow and ClockTable are setup helpers that several tests share. RingTable and
 * ClockTable store what they build in the rings, clock and pendulum fields, and the tests read
 * those fields after Play. Some outcomes are random, so capped loops repeat an action until the
 * wanted state appears, and the asserts then check results that hold whatever the random path was.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Tables 6 to 11: rings, cannon, symbol rows, snowman, rainbow and clock.</summary>
public class TablesSixToElevenTests : GameTest
{
    /// <summary>
    /// Makes a named object, under an optional parent, with a SpriteRenderer and returns the
    /// renderer.
    /// </summary>
    static SpriteRenderer Sprite(string name, Transform parent = null) => Scenes.Make(name, parent).AddComponent<SpriteRenderer>();

    CircleLv6 rings;

    /// <summary>
    /// Builds table 6 with 18 outer and 12 inner ring lights that all start off, plus the given
    /// number of Bumper2d missions. Each mission is tied to the rings by its idMissLv6 index and
    /// needs 10 hits.
    /// </summary>
    void RingTable(int bumpers) => Table(6, () =>
    {
        rings = Part<CircleLv6>("Rings", c =>
        {
            c.circleOut = Scenes.Make("CircleOut", c.transform);
            c.circleInt = Scenes.Make("CircleIn", c.transform);
            c.rotationOut = Enumerable.Range(0, 18).Select(i => Sprite("Out" + i, c.circleOut.transform)).ToArray();
            c.rotationIn = Enumerable.Range(0, 12).Select(i => Sprite("In" + i, c.circleInt.transform)).ToArray();
            foreach (var light in c.rotationOut.Concat(c.rotationIn)) light.enabled = false;
            c.center = Sprite("RingCenter", c.transform);
            c.timeStepLoop = 0.2f;
        });
        for (int i = 0; i < bumpers; i++)
            Part<Bumper2d>("Mission" + i, b => { b.gameObject.AddComponent<CircleCollider2D>(); b.crlv6 = rings; b.idMissLv6 = i; b.numberHit = 10; });
    });

    [Fact]
    public void TenHitsOnEachMissionLightTheOuterRingAndAFullRingGivesX2()
    {
        RingTable(18);
        Play();
        // Every one of the 18 missions gets 10 enter-and-exit hits, which is enough to light its
        // outer light.
        for (int m = 0; m < 18; m++)
            for (int hit = 0; hit < 10; hit++)
            {
                Host.Collide(Obj("Mission" + m), Ball);
                Host.Collide(Obj("Mission" + m), Ball, Vector2.up, "Exit");
            }
        Assert.All(rings.rotationOut, r => Assert.True(r.enabled));
        Assert.Equal(10, rings.storeMissNumber[17]);
        // 2.2 s after the outer ring is full it is cleared and the mission counters go back to 0.
        // A further 1.1 s later the first inner light is on, with x2 and one extra ball.
        Host.Seconds(2.2f);
        Assert.All(rings.rotationOut, r => Assert.False(r.enabled));
        Assert.Equal(0, rings.storeMissNumber[0]);
        Host.Seconds(1.1f);
        Assert.True(rings.rotationIn[0].enabled);
        Assert.True(Sc.x2);
        Assert.Equal(1, Find<Diepoint>().isBallBonusCount);
    }

    [Fact]
    public void TheTenthRingGivesX10TheAchievementAndTurnsTheInnerRing()
    {
        RingTable(0);
        PlayerPrefs.SetInt("topscorexx", 0);
        Play();
        // Nine full rounds of 18 outer hits, with 3.3 s after each for the ring to reset, are
        // expected to set x10, give nine extra balls, record 10 under topscorexx and grant the x10
        // achievement.
        for (int ring = 0; ring < 9; ring++)
        {
            for (int i = 0; i < 18; i++) rings.OnOutCircle();
            Host.Seconds(3.3f);
        }
        Assert.True(Sc.x10);
        Assert.Equal(9, Find<Diepoint>().isBallBonusCount);
        Assert.Contains(Googleid.achievement_completed_score_x10, Service.achievements);
        Assert.Equal(10, PlayerPrefs.GetInt("topscorexx"));
        // The inner ring's z angle changes within 0.5 s once it has started turning.
        float angle = rings.circleInt.transform.eulerAngles.z;
        Host.Seconds(0.5f);
        Assert.NotEqual(angle, rings.circleInt.transform.eulerAngles.z);
    }

    [Fact]
    public void TheOuterRingTurnsOneStepAtATimeAndInnerHitsPastTheLastLightLightNothing()
    {
        RingTable(0);
        Play();
        for (int i = 0; i < 9; i++) rings.OnOutCircle();
        float angle = rings.circleOut.transform.eulerAngles.z;
        Host.Seconds(0.3f);
        // Nine outer hits turn the outer ring by -20 degrees within 0.3 s, one step of 360 / 18
        // for the 18 lights; for example, 0 becomes (0 - 20 + 360) % 360 = 340.
        Assert.Equal((angle - 20 + 360) % 360, rings.circleOut.transform.eulerAngles.z, 2);

        // Fourteen inner hits on 12 lights leave the last light, index 11, lit.
        for (int i = 0; i < 14; i++) rings.OnInCircle();
        Assert.True(rings.rotationIn[11].enabled);
    }

    [Fact]
    public void CannonPortFiresTheMiniShotsAndTheLongScoreWrapsIntoTheNextLevel()
    {
        MiniShoot ms = null;
        PortShootLV7 port = null;
        Table(7, () =>
        {
            // Mini shots are copied from this prefab, which has a Rigidbody2D, a collider and
            // MiniBall.
            var shot = Host.Prefab(Scenes.Make("MiniBall", null, typeof(Rigidbody2D), typeof(CircleCollider2D)));
            shot.AddComponent<MiniBall>();
            ms = Part<MiniShoot>("Cannon", m =>
            {
                m.gameObject.AddComponent<CircleCollider2D>();
                var b = m.gameObject.AddComponent<Bumper2d>();
                // The cannon's Bumper2d adds 2 to score_ex per hit, which is also the starting
                // "Current: 2".
                b.score_ex = 2;
                b.canScore_Ex = true;
                m.posShoots = new[] { Scenes.Make("Gun0", m.transform).transform, Scenes.Make("Gun1", m.transform).transform };
                m.posShoots[0].localPosition = new Vector3(0, 1, 0);
                m.posShoots[1].localPosition = new Vector3(1, 0, 0);
                m.miniShoot = shot;
                m.clip = new AudioClip("shot", 0.1f);
                m.scoreT = Scenes.Label("CannonScore", m.transform);
                m.scoreFill = Scenes.Make("Fill", m.transform).AddComponent<RectTransform>();
            });
            port = Part<PortShootLV7>("Port", p => { p.posOut = Scenes.Make("PortOut").transform; p.posOut.position = new Vector3(-1, 2, 0); });
            var sc = Object.FindObjectOfType<Score>();
            // score_larger and the two level labels make Score use the score_ex and level counters
            // checked at the end.
            sc.score_larger = true;
            sc.miniShoot = ms;
            sc.subTimesMaxScoreText = Scenes.Label("Level", null);
            sc.highScoresubTimes = Scenes.Label("BestLevel", null);
        });
        Play();
        Assert.Equal("Current: 2", ms.scoreT.text);
        // The port holds the first ball kinematic and turns off the cannon's collider. A second
        // ball tagged Ball arrives 0.5 s later, and 3 s after that both are free and the main ball
        // sits at PortOut.
        Host.Trigger(port.gameObject, Ball);
        Assert.True(Body.isKinematic);
        Assert.False(ms.GetComponent<Collider2D>().enabled);
        var second = Scenes.Make("SecondBall", null, typeof(Rigidbody2D), typeof(SpriteRenderer), typeof(CircleCollider2D));
        second.tag = "Ball";
        Host.Seconds(0.5f);
        Host.Trigger(port.gameObject, second);
        Host.Seconds(3);
        Assert.Equal(Obj("PortOut").transform.position, Ball.transform.position);
        Assert.False(Body.isKinematic);
        Assert.False(second.GetComponent<Rigidbody2D>().isKinematic);
        Object.Destroy(second);
        // The firing leaves two mini shots, the first moving upward. A collision removes that shot
        // within 0.2 s.
        var shots = Object.FindObjectsOfType<MiniBall>();
        Assert.Equal(2, shots.Length);
        Assert.True(shots[0].GetComponent<Rigidbody2D>().velocity.y > 0);
        Host.Collide(shots[0].gameObject, Obj("Rings") ?? Ball);
        Host.Seconds(0.2f);
        Assert.Single(Object.FindObjectsOfType<MiniBall>());

        Host.Collide(ms.gameObject, Ball);
        Assert.Equal(2, Sc.score_ex);
        // Tracing the wrap: score_ex is set 10 below long.MaxValue and the cannon score to 64.
        // Adding 64 runs 54 past the maximum, so score_ex becomes 54, the level rises to 2, the
        // cannon score goes back to 2, and both level labels show "LV: 2" once a step has passed.
        ms.score = 64;
        Sc.score_ex = long.MaxValue - 10;
        Host.Collide(ms.gameObject, Ball, Vector2.up, "Exit");
        Host.Seconds(0.6f);
        Host.Collide(ms.gameObject, Ball);
        Assert.Equal(2, Sc.subTimesMaxScore);
        Assert.Equal(54, Sc.score_ex);
        Assert.Equal(2, ms.score);
        Assert.Equal("LV: 2", Sc.subTimesMaxScoreText.text);
        Host.Step();
        Assert.Equal("LV: 2", Sc.highScoresubTimes.text);
    }

    [Fact]
    public void SymbolSensorsFillTheirRowAndTheMultiplierRowsSetX2()
    {
        HeartSkullStar hss = null;
        Table(8, () =>
        {
            // Builds a row with three child sprites, a score sprite and a bonus of 5000.
            GameObject Row(string name)
            {
                var row = Scenes.Make(name);
                var g = row.AddComponent<GetChilds>();
                g.childs = Enumerable.Range(0, 3).Select(i => Sprite(name + i, row.transform)).ToArray();
                g.score = Sprite(name + "Score", row.transform);
                g.addScore = 5000;
                return row;
            }
            hss = Part<HeartSkullStar>("Symbols", h =>
            {
                h.skull = Row("Skull"); h.heart = Row("Heart"); h.star = Row("Star");
                h.x2 = Row("RowX2"); h.x4 = Row("RowX4"); h.x6 = Row("RowX6");
                h.x2Text = Sprite("X2Text");
                // The heart row starts inactive so the heart sensor can be seen to turn it on.
                h.heart.SetActive(false);
            });
            foreach (string t in new[] { "skull", "x2", "heart" })
                Part<HearthSkullStarBump>("Sensor_" + t, s => { s.gameObject.AddComponent<SpriteRenderer>(); s.type = t; });
            Part<MusicWave>("Wave", w => w.gameObject.AddComponent<SpriteRenderer>());
        });
        Play();
        // Each skull pass lights the sensor on the first enter, then enters again and exits. Three
        // passes fill the skull row: it pays 5000, shows the row's score sprite and resets
        // skullCount to 0, while the heart row stays hidden.
        for (int i = 0; i < 3; i++)
        {
            Host.Trigger(Obj("Sensor_skull"), Ball);
            Assert.True(Obj("Sensor_skull").GetComponent<SpriteRenderer>().enabled);
            Host.Trigger(Obj("Sensor_skull"), Ball);
            Host.Trigger(Obj("Sensor_skull"), Ball, "Exit");
        }
        Assert.True(hss.skull.activeSelf);
        Assert.False(hss.heart.activeSelf);
        Assert.Equal(5000, Sc.score);
        Assert.True(hss.skull.GetComponent<GetChilds>().score.enabled);
        Assert.Equal(0, hss.skullCount);

        // Three x2 passes fill the multiplier row: x2, one extra ball, a white x2Text and a second
        // 5000 for a total of 10000.
        for (int i = 0; i < 3; i++)
        {
            Host.Trigger(Obj("Sensor_x2"), Ball);
            Host.Trigger(Obj("Sensor_x2"), Ball, "Exit");
        }
        Assert.True(Sc.x2);
        Assert.Equal(1, Find<Diepoint>().isBallBonusCount);
        Assert.Equal(Color.white, hss.x2Text.color);
        Assert.Equal(10000, Sc.score);

        Host.Trigger(Obj("Sensor_heart"), Ball);
        Assert.True(hss.heart.activeSelf);
        Assert.True(hss.heart.GetComponent<GetChilds>().childs[0].enabled);

        // The music wave's texture has moved more than 0.15 along x after 1 s.
        var wave = Obj("Wave").GetComponent<Renderer>();
        Host.Seconds(1);
        Assert.True(wave.sharedMaterial.GetTextureOffset("_MainTex").x > 0.15f);
    }

    [Fact]
    public void SnowmanPartsSlideIntoPlaceAndTheFullSetGivesX6()
    {
        SantaClauseMove santa = null;
        Table(9, () =>
        {
            var snowman = Scenes.Make("Snowman");
            // Hat and Scarf placeholders mark where each dropped item should end up: the hat at
            // (0, 2) and the scarf at (-1, 2).
            foreach (string part in new[] { "Hat", "Scarf" })
                Sprite(part, snowman.transform).transform.localPosition = new Vector3(part == "Hat" ? 0 : -1, 2, 0);
            GameObject Item(string name)
            {
                var it = Host.Prefab(Scenes.Make(name, null, typeof(SpriteRenderer)));
                it.AddComponent<SnowManItems>();
                return it;
            }
            santa = Part<SantaClauseMove>("Santa", s =>
            {
                s.gameObject.AddComponent<Animator>();
                s.snowMan = snowman;
                s.santa = Scenes.Make("SantaFigure");
                s.itemsDrop = new[] { Item("Hat") };
                s.itemsDropColor = new[] { Item("Scarf") };
                // rateDrop of 101 and the 1 s delay set the drop timing the assertions below
                // expect.
                s.rateDrop = 101;
                s.delay = 1;
                s.x6 = Scenes.Label("SantaX6", null);
                s.x6.color = new Color(1, 1, 1, 0);
            });
        });
        Play();
        // The spring is made ready and a rising ball leaves the PortSpring before Santa is
        // triggered.
        Find<Spring>().flipperReady = true;
        Body.velocity = new Vector2(0, 3);
        Host.Trigger(Obj("PortSpring"), Ball, "Exit");
        Host.Trigger(santa.gameObject, Ball);
        // 1.1 s later the dropped hat sits at the hat's local position (0, 2, 0) under the
        // snowman, which still has two children. The second trigger completes the set, giving x6,
        // one extra ball and a fully opaque x6 label.
        Host.Seconds(1.1f);
        Assert.Equal(new Vector3(0, 2, 0), Obj("Snowman/Hat").transform.localPosition);
        Assert.Single(Obj("Snowman").GetComponentsInChildren<SnowManItems>());
        Assert.Equal(2, Obj("Snowman").transform.childCount);
        Assert.False(Sc.x6);
        Host.Trigger(santa.gameObject, Ball);
        Assert.True(Sc.x6);
        Assert.Equal(1, Find<Diepoint>().isBallBonusCount);
        Assert.Equal(1f, santa.x6.color.a);
        // A third trigger after the set is complete adds no further extra ball.
        Host.Trigger(santa.gameObject, Ball);
        Assert.Equal(1, Find<Diepoint>().isBallBonusCount);
        Assert.Contains(santa.GetComponent<Animator>().state, new[] { "SantaClausMoveToLeft", "SantaClausMoveToRight" });
    }

    [Fact]
    public void SnowmanCatchesAndShootsTheBallAndTheWordGivesAnExtraBall()
    {
        NguoiTuyetEvent snowman = null;
        LuckyText word = null;
        Table(9, () =>
        {
            snowman = Part<NguoiTuyetEvent>("SnowmanEvent", n =>
            {
                n.gameObject.AddComponent<CircleCollider2D>();
                n.center = Scenes.Make("SnowCenter").transform;
                n.center.position = new Vector3(0, 2, 0);
                n.listspoint = new[] { Scenes.Make("Aim0"), Scenes.Make("Aim1"), Scenes.Make("Aim2") };
                n.listspoint[0].SetActive(false);
                n.listspoint[1].SetActive(false);
                n.listspoint[2].transform.position = new Vector3(0, 1, 0);
                n.score = 700;
                n.forceShoot = 30;
            });
            word = Part<LuckyText>("Merry", l =>
            {
                l.stringText = Scenes.Label("MerryText", null);
                l.multiScoreText = Scenes.Label("MerryX2", null);
                l.rateDrop = 100;
            });
        });
        Play();
        // With every aim point inactive, a collision does not keep the ball held after 1.1 s.
        // Moving the ball to the origin lets the snowman's collider turn back on.
        snowman.listspoint[2].SetActive(false);
        Host.Collide(snowman.gameObject, Ball);
        Host.Seconds(1.1f);
        Assert.False(Body.isKinematic);
        Ball.transform.position = Vector3.zero;
        Host.Step();
        Assert.True(snowman.GetComponent<Collider2D>().enabled);

        snowman.listspoint[2].SetActive(true);
        // With aim point 2 active, the collision pays and holds the ball at the centre (0, 2, 0).
        // The score of 1400 is twice the event score of 700 after the two collisions.
        Host.Collide(snowman.gameObject, Ball);
        Assert.Equal(1400, Sc.score);
        Assert.True(Body.isKinematic);
        Assert.Equal(new Vector3(0, 2, 0), Ball.transform.position);
        Host.Seconds(1.1f);
        Assert.False(Body.isKinematic);
        // The release matches a force of 30 toward the aim at (0, 1, 0), which is straight down,
        // acting for one fixed step: Δv = -30 × fixedDeltaTime / mass.
        Assert.Equal(-30 * Time.fixedDeltaTime / Body.mass, Body.velocity.y, 2);

        Assert.Equal("Merry", word.stringText.text);
        // Collisions repeat, with a cap of 200, until the word grants its extra ball, which also
        // sets x2 and changes the word's text.
        for (int i = 0; i < 200 && !word.haveExtraball; i++) Host.Collide(word.gameObject, Ball);
        Assert.True(Sc.x2);
        Assert.Equal(1, Find<Diepoint>().isBallBonusCount);
        Assert.DoesNotContain("Merry", word.stringText.text);
    }

    /// <summary>
    /// Builds table 10's rainbow piece and starts play. It has seven pieces with sprites, seven lit
    /// positions and a spare background texture. Under posRay it puts three launch points named 0,
    /// 1 and 2 at local (i, 3, 0), and it adds a centre RainbowBall and a drain with
    /// DestroyBallTemp.
    /// </summary>
    ChangebackgroundPoint Rainbow()
    {
        ChangebackgroundPoint cbp = null;
        Table(10, () =>
        {
            cbp = Part<ChangebackgroundPoint>("Rainbow", c =>
            {
                c.gameObject.AddComponent<BoxCollider2D>();
                c.background = Scenes.Make("Background").AddComponent<RawImage>();
                c.background.texture = new Texture2D(4, 4);
                c.sprites = new Texture2D(4, 4);
                c.rainbowBalls = Enumerable.Range(0, 7).Select(i => Sprite("RainbowBall" + i, c.transform).gameObject).ToArray();
                foreach (var b in c.rainbowBalls) b.GetComponent<SpriteRenderer>().sprite = new Sprite();
                foreach (var b in c.rainbowBalls) b.AddComponent<RainbowBall>();
                c.cirBallPos = Enumerable.Range(0, 7).Select(i => Scenes.Make("Lit" + i, c.transform).transform).ToArray();
                c.posRay = Scenes.Make("Ray", c.transform).transform;
                for (int i = 0; i < 3; i++) Scenes.Make(i.ToString(), c.posRay).transform.localPosition = new Vector3(i, 3, 0);
                c.ball = new Sprite();
                c.x6 = Scenes.Label("RainbowX6", null);
                var center = Scenes.Make("RainbowCenter", c.transform).AddComponent<RainbowBall>();
                center.center = true;
                Scenes.Make("Drain", c.transform).AddComponent<DestroyBallTemp>();
            });
        });
        Play();
        return cbp;
    }

    [Fact]
    public void SevenCentreHitsStartTheSoloMultiballAndTheLastDrainedBallEndsIt()
    {
        var cbp = Rainbow();
        Texture table = cbp.background.texture;
        GameObject ball = Ball;
        // Each round triggers the table and the centre, then waits 2.1 s, until seven balls are
        // counted, with a cap of 300 rounds.
        for (int i = 0; i < 300 && cbp.totalBallActive < 7; i++)
        {
            Host.Trigger(cbp.gameObject, ball);
            Host.Trigger(Obj("Rainbow/RainbowCenter"), ball);
            Host.Seconds(2.1f);
        }
        // Solo mode swaps in the spare texture, sets x6 and one extra ball, retags the main ball
        // BALL and freezes it. It adds three Ball2d balls under posRay with their
        // BallCheckGoldZoom turned off, and after 5 s the main ball's alpha is at most 50 of 255.
        Assert.True(cbp.isSolo);
        Assert.Same(cbp.sprites, cbp.background.texture);
        Assert.True(Sc.x6);
        Assert.Equal(1, Find<Diepoint>().isBallBonusCount);
        Assert.Equal("BALL", ball.tag);
        Assert.True(ball.GetComponent<Rigidbody2D>().isKinematic);
        var solos = cbp.posRay.GetComponentsInChildren<Ball2d>().Select(b => b.gameObject).ToArray();
        Assert.Equal(3, solos.Length);
        Assert.All(solos, s => Assert.False(s.GetComponent<BallCheckGoldZoom>().enabled));
        Host.Seconds(5);
        Assert.True(((Color32)ball.GetComponent<SpriteRenderer>().color).a <= 50);

        // Draining all three solo balls ends the mode: the main ball is tagged Ball and free
        // again, regains full alpha 2.1 s later, and the first background texture is back.
        foreach (var s in solos) Host.Trigger(Obj("Rainbow/Drain"), s);
        Assert.False(cbp.isSolo);
        Assert.Equal("Ball", ball.tag);
        Assert.False(ball.GetComponent<Rigidbody2D>().isKinematic);
        Host.Seconds(2.1f);
        Assert.Equal(255, ((Color32)ball.GetComponent<SpriteRenderer>().color).a);
        Assert.Same(table, cbp.background.texture);
    }

    [Fact]
    public void RainbowPiecesRecolourTheBallAndPay()
    {
        var cbp = Rainbow();
        // The first table trigger swaps in the spare texture and shows the piece at currentBall.
        // Hitting that piece pays 500, gives the ball its sprite and hides the piece, and the next
        // table trigger swaps the texture out again.
        Host.Trigger(cbp.gameObject, Ball);
        Assert.Same(cbp.sprites, cbp.background.texture);
        var piece = cbp.rainbowBalls[cbp.currentBall];
        Assert.True(piece.activeSelf);
        Host.Trigger(piece, Ball);
        Assert.Same(piece.GetComponent<SpriteRenderer>().sprite, Ball.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(500, Sc.score);
        Assert.False(piece.activeSelf);
        Host.Trigger(cbp.gameObject, Ball);
        Assert.NotSame(cbp.sprites, cbp.background.texture);
    }

    [Fact]
    public void FourLitTargetsPayTheJackpotAndTheHeartGivesX2()
    {
        LightTargetsJackpot ltj = null;
        Table(10, () =>
        {
            ltj = Part<LightTargetsJackpot>("Jackpot", j =>
            {
                Sprite("Shown", j.transform);
                // Six sprites for the shown image and four items whose animators start disabled.
                // The unicorn port's gate is a child with a collider.
                j.sprites = Enumerable.Range(0, 6).Select(i => new Sprite()).ToArray();
                j.itemObject = Enumerable.Range(0, 4).Select(i => Scenes.Make("Item" + i, j.transform, typeof(SpriteRenderer), typeof(Animator))).ToArray();
                foreach (var item in j.itemObject) item.GetComponent<Animator>().enabled = false;
                j.x2 = Scenes.Label("JX2", null); j.x4 = Scenes.Label("JX4", null);
                j.port = Scenes.Make("UnicornPort", null, typeof(SpriteRenderer));
                Scenes.Make("PortGate", j.port.transform, typeof(SpriteRenderer), typeof(BoxCollider2D));
            });
            Part<HeartLive>("Heart", h => { h.gameObject.AddComponent<SpriteRenderer>(); h.gameObject.AddComponent<BoxCollider2D>(); });
            var b = Part<LightBumperLevel10>("LightBumper", l =>
            {
                l.gameObject.AddComponent<SpriteRenderer>();
                l.portControl = Sprite("Gate");
                l.portControl.gameObject.AddComponent<BoxCollider2D>();
                l.portControl.color = new Color(1, 1, 1, 0);
            });
        });
        Play();
        ltj.UpdateSprite(5);
        // UpdateSprite is fed the current item when it is 1 to 4, and item 1 otherwise, until four
        // items are active. The cap is 400 calls.
        for (int i = 0; i < 400 && ltj.currentActiveItems < 4; i++) ltj.UpdateSprite(ltj.currentItem >= 1 && ltj.currentItem <= 4 ? ltj.currentItem : 1);
        Assert.True(ltj.canUpdateChange);
        Assert.True(Sc.x4);
        // Four lit items at 5000 each give 20000. The jackpot also sets x4, shows the port and
        // turns its gate into a trigger.
        Assert.Equal(4 * 5000, Sc.score);
        Assert.True(Obj("UnicornPort").GetComponent<SpriteRenderer>().enabled);
        Assert.True(Obj("UnicornPort/PortGate").GetComponent<Collider2D>().isTrigger);

        // After restoreStatus, sprite 5 followed by sprite 0 is repeated until x2 is set, which is
        // the second extra ball of the test. The heart's collider is on 1 s later.
        ltj.restoreStatus();
        for (int i = 0; i < 400 && !Sc.x2; i++)
        {
            ltj.UpdateSprite(5);
            ltj.UpdateSprite(0);
        }
        Assert.True(Sc.x2);
        Assert.Equal(2, Find<Diepoint>().isBallBonusCount);
        Host.Seconds(1);
        Assert.True(Obj("Heart").GetComponent<Collider2D>().enabled);
    }

    [Fact]
    public void LightBumpersOpenTheirGate()
    {
        Table(10, () => Part<LightBumperLevel10>("LightBumper", l =>
        {
            l.gameObject.AddComponent<SpriteRenderer>();
            l.gameObject.AddComponent<Animator>();
            l.portControl = Sprite("Gate");
            l.portControl.gameObject.AddComponent<BoxCollider2D>();
            l.portControl.color = new Color(1, 1, 1, 1);
        }));
        Play();
        var bumper = Find<LightBumperLevel10>();
        // The gate starts opaque. After 1.2 s it is faded to alpha 0 with its collider off. A
        // rising ball through the bumper turns it on and pays 200, and 2.2 s later the gate is
        // opaque and solid again.
        Host.Seconds(1.2f);
        Assert.Equal(0f, bumper.portControl.color.a);
        Assert.False(bumper.portControl.GetComponent<Collider2D>().enabled);
        Body.velocity = new Vector2(0, 3);
        Host.Trigger(bumper.gameObject, Ball);
        Assert.True(bumper.statusOn);
        Assert.Equal(200, Sc.score);
        Host.Seconds(2.2f);
        Assert.Equal(1f, bumper.portControl.color.a);
        Assert.True(bumper.portControl.GetComponent<Collider2D>().enabled);
    }

    ClockStrings clock;
    LuclacDongho pendulum;

    /// <summary>Table 11's clock; the strings' Start may come before the clock's.</summary>
    void ClockTable(bool stringsFirst = false) => Table(11, () =>
    {
        // With stringsFirst the ClockStrings object is created before the clock face. Otherwise it
        // is created at the end by the ??= line, and the block below sets up whichever instance
        // exists.
        clock = stringsFirst ? Part<ClockStrings>("ClockStrings") : null;
        var face = Scenes.Make("Clock", null, typeof(SpriteRenderer), typeof(BoxCollider2D));
        var animator = face.AddComponent<ClockAnimator>();
        animator.hours = Scenes.Make("Hours", face.transform).transform;
        animator.minutes = Scenes.Make("Minutes", face.transform).transform;
        animator.seconds = Scenes.Make("Seconds", face.transform).transform;
        // The analog and Tokyo time settings decide which time the clock shows and pays by.
        animator.timeType = timeType.tokyoTime;
        var lac = Scenes.Make("ZLac", face.transform);
        Scenes.Make("Main", lac.transform, typeof(BoxCollider2D));
        var mul = Scenes.Make("CheckMul", face.transform);
        // Twelve multiplier slots under CheckMul, each with an Off child sprite.
        for (int i = 0; i < 12; i++) Sprite("Off", Sprite("Mul" + i, mul.transform).transform);
        var cuckoo = face.AddComponent<CookuClock>();
        cuckoo.multiScore = Scenes.Label("Multi", null);
        pendulum = Part<LuclacDongho>("Pendulum", l =>
        {
            l.gameObject.AddComponent<SpriteRenderer>();
            l.center = Scenes.Make("PendulumCenter").transform;
            l.transform.position = new Vector3(0, -1, 0);
            l.speed = 2;
            l.infoTimeHit = Scenes.Label("TimeHit", null);
            l.x2On = Scenes.Make("PendulumX2");
            l.x2On.SetActive(false);
        });
        // score_larger makes the clock payouts go to score_ex, which the clock tests read.
        Object.FindObjectOfType<Score>().score_larger = true;
        clock ??= Part<ClockStrings>("ClockStrings");
        {
            var c = clock;
            c.strings = new[] { "1", "2", "3" };
            c.gears = c.strings.Select(s => Scenes.Make("Gear" + s, null, typeof(SpriteRenderer)).AddComponent<LuckyStoner>().gameObject).ToArray();
            foreach (var g in c.gears) g.GetComponent<LuckyStoner>().center = Scenes.Make("GearCenter").transform;
            c.stringTexts = c.strings.Select(s => Scenes.Label("String" + s, c.transform, s)).ToArray();
            c.clockAnimation = animator;
            // The state label starts at BROKEN, and CURRENT TIME is expected once the clock runs.
            c.stateClockText = Scenes.Label("ClockState", null, "BROKEN");
            c.bigGears = new Sprite();
            c.smallGears = new Sprite();
        }
    });

    [Fact]
    public void ClockStringsHoldTheBallAndAllLitActivateTheClockThatPays()
    {
        ClockTable();
        Play();
        // Each string hold keeps the ball kinematic for under 1.5 s, then frees it and exits.
        // Holds repeat, with a cap of 100, until every string is lit and the clock can run.
        for (int i = 0; i < 100 && !Find<ClockAnimator>().canActive; i++)
        {
            Host.Trigger(clock.gameObject, Ball);
            Assert.True(Body.isKinematic);
            Host.Seconds(1.5f);
            Assert.True(Ball.activeSelf);
            Assert.False(Body.isKinematic);
            Host.Trigger(clock.gameObject, Ball, "Exit");
        }
        // The running clock shows CURRENT TIME, starts the pendulum, turns on the face's collider
        // and lets every gear turn, with score_ex at 2000 by then.
        Assert.Equal("CURRENT TIME", clock.stateClockText.text);
        Assert.True(pendulum.canActive);
        Assert.True(Obj("Clock").GetComponent<Collider2D>().enabled);
        Assert.All(clock.gears, g => Assert.True(g.GetComponent<LuckyStoner>().canRotate));
        Assert.Equal(2000, Sc.score_ex);
        Host.Step();
        var shown = Find<ClockAnimator>().time;
        // The Tokyo clock is expected to show UTC + 9 h shifted back 20 s, give or take 2 s.
        var tokyo = System.DateTime.UtcNow.AddHours(9).AddSeconds(-20);
        Assert.InRange((tokyo - shown).TotalSeconds, -2, 2);
        // The second hand turns -6 degrees per second. For example, 15 s gives -90, which reads as
        // 270.
        Assert.Equal(Quaternion.Euler(0, 0, shown.Second * -6f).eulerAngles.z, Obj("Clock/Seconds").transform.localRotation.eulerAngles.z, 2);

        Host.Trigger(Obj("Clock"), Ball);
        // A hit on the face pays about the shown second × 100 on top of the 2000. For example,
        // second 30 gives close to 5000, within 200.
        Assert.InRange(Sc.score_ex - 2000 - shown.Second * 100, -200, 200);
        float x = pendulum.transform.position.x;
        Host.Step(5);
        Assert.NotEqual(x, pendulum.transform.position.x);
    }

    [Fact]
    public void AClockSetUnbrokenRunsAtOnceAndAnAnalogClockPaysByItsSecond()
    {
        // brokenclockOn is stored as 0 before the table is built, so the clock runs at once
        // without any string holds, even with the strings' Start first.
        PlayerPrefs.SetFloat("brokenclockOn", 0);
        PlayerPrefs.Save();
        ClockTable(stringsFirst: true);
        Find<ClockAnimator>().analog = true;
        Play();
        Assert.True(pendulum.canActive);
        Assert.True(Obj("Clock").GetComponent<Collider2D>().enabled);
        Assert.Equal("CURRENT TIME", clock.stateClockText.text);
        Host.Step();
        var now = System.DateTime.Now;
        Host.Trigger(Obj("Clock"), Ball);
        Assert.Equal(0, Sc.score_ex % 100);
        // The analog clock pays its local second × 100. The check allows the second to tick once,
        // and the + 60 covers the minute wrap: now.Second 0 with a payout of 5900 gives (0 - 59 +
        // 60) % 60 = 1.
        Assert.InRange((now.Second - Sc.score_ex / 100 + 60) % 60, 0, 1);

        long before = Sc.score_ex;
        // With the state label removed, a string hold still pays 2000.
        clock.stateClockText = null;
        Host.Trigger(clock.gameObject, Ball);
        Host.Seconds(1.5f);
        Assert.Equal(before + 2000, Sc.score_ex);
    }

    [Fact]
    public void PendulumLightsItsSlotsAndAFullDialRaisesTheCuckooMultiplier()
    {
        ClockTable();
        Play();
        var cuckoo = Find<CookuClock>();
        // The pendulum is triggered about once a second, up to 2000 times, until the cuckoo
        // multiplier leaves 1. After 2 s more the cuckoo reads X2, x2 is set, the pendulum's x2
        // marker shows and every checkTime slot is back to 0.
        for (int i = 0; i < 2000 && cuckoo.Xscore == 1; i++)
        {
            Host.Trigger(pendulum.gameObject, Ball);
            Host.Seconds(1.05f);
        }
        Host.Seconds(2);
        Assert.Equal(2, cuckoo.Xscore);
        Assert.Equal("X2", cuckoo.multiScore.text);
        Assert.True(Sc.x2);
        Assert.True(pendulum.x2On.activeSelf);
        Assert.All(pendulum.checkTime, t => Assert.Equal(0, t));
    }

    [Fact]
    public void StarsArmTheGearThatLocksABallAndTheSlotWheelPays()
    {
        LuckyStars stars = null;
        LockBallLevel11 gear = null;
        RandomScore slot = null;
        Table(11, () =>
        {
            var star = Host.Prefab(Scenes.Make("StarHit", null, typeof(CircleCollider2D)));
            // Star copies come from this prefab and each pays 5000 when hit.
            star.AddComponent<LuckyStarHit>().score = 5000;
            gear = Part<LockBallLevel11>("Gear", g =>
            {
                g.gameObject.AddComponent<CircleCollider2D>();
                g.gameObject.AddComponent<LuckyStoner>().center = Scenes.Make("GearCenter").transform;
                g.transform.position = new Vector3(1, 1, 0);
            });
            // Diepoint is linked to the gear, which is what lets a drain release the locked ball
            // below.
            Object.FindObjectOfType<Diepoint>().lockBallLevel11 = gear;
            stars = Part<LuckyStars>("Stars", s =>
            {
                s.gear = gear.gameObject;
                s.starLucky = star;
                s.rocketFireWork = Scenes.Make("Rocket").AddComponent<ParticleSystem>();
                s.timeCountText = Scenes.Label("StarTime", null);
                var spots = Scenes.Make("LuckyStars", s.transform);
                Scenes.Make("Spot", spots.transform).transform.position = new Vector3(-1, 3, 0);
            });
            Part<StarLucky>("StarLucky", s => s.gameObject.AddComponent<Animation>());
            Object.FindObjectOfType<Score>().score_larger = true;
            slot = Part<RandomScore>("SlotWheel", r =>
            {
                r.gameObject.AddComponent<BoxCollider2D>();
                r.effects = Enumerable.Range(0, 4).Select(i => Sprite("Slot" + i, r.transform)).ToArray();
                // Four slot scores, each paired with the value at the same index in change.
                r.scores = new[] { 100, 200, 300, 1000 };
                r.change = new[] { 40f, 70f, 90f, 101f };
                r.stepRun = 0.05f;
                r.loopNumber = 5;
            });
        });
        Play();
        // The stars start the firework, and 2.1 s later a star appears at the single spot (-1, 3,
        // 0) with a countdown text. Hitting it pays 5000 and arms the gear, whose collider turns
        // on.
        Host.Trigger(stars.gameObject, Ball);
        Assert.True(stars.rocketFireWork.isPlaying);
        Host.Seconds(2.1f);
        var hit = Find<LuckyStarHit>();
        Assert.Equal(new Vector3(-1, 3, 0), hit.transform.position);
        Assert.StartsWith("Find StarLucky: ", stars.timeCountText.text);
        Host.Trigger(hit.gameObject, Ball);
        Host.Step();
        Assert.Equal(5000, Sc.score_ex);
        Assert.True(stars.activeGear);
        Assert.True(gear.GetComponent<Collider2D>().enabled);

        // The armed gear locks the ball kinematic. With no balls left, a drain does not pause the
        // game: the locked ball is released and play goes on with a ball at the gear's position
        // (1, 1, 0).
        Host.Trigger(gear.gameObject, Ball);
        Assert.NotNull(gear.lockedBall);
        Assert.True(gear.lockedBall.GetComponent<Rigidbody2D>().isKinematic);
        Assert.True(stars.isLockBall);
        Find<GameMaster>().numberBall = 0;
        Drain();
        Assert.False(Sc.pause);
        Assert.True(gear.lockedBall == null);
        Assert.Equal(new Vector3(1, 1, 0), Ball.transform.position);

        long before = Sc.score_ex;
        // StarLucky pays between 100 and 30000 and plays its StarLucky animation.
        Host.Trigger(Obj("StarLucky"), Ball);
        Assert.InRange(Sc.score_ex - before, 100, 30000);
        Assert.Equal("StarLucky", Obj("StarLucky").GetComponent<Animation>().playing);

        before = Sc.score_ex;
        // The slot wheel holds the ball for under 3 s, then lights exactly one effect and pays the
        // score at that effect's index, with its collider on again.
        Host.Trigger(slot.gameObject, Ball);
        Assert.True(Body.isKinematic);
        Host.Seconds(3);
        Assert.False(Body.isKinematic);
        Assert.Contains((int)(Sc.score_ex - before), slot.scores);
        Assert.Equal(slot.scores[System.Array.FindIndex(slot.effects, e => e.enabled)], Sc.score_ex - before);
        Assert.Single(slot.effects, e => e.enabled);
        Assert.True(slot.GetComponent<Collider2D>().enabled);
    }
}
