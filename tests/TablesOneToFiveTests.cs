/*
 * Each test builds a pinball table through the GameTest helpers (Table or Load, then Part or Add
 * for the pieces it needs), starts it with Play, and then drives the ball by hand with
 * Host.Collide, Host.Trigger, Host.Step and Host.Seconds. The results are read back from shared
 * state reached through the base class: the Sc score and its multiplier flags, the Diepoint
 * extra-ball counters, PlayerPrefs, Service.achievements and AudioSource.played. SlotTable builds
 * the table-5 slot machine that the slot, craps, card, roulette and jackpot tests share, so each
 * of those tests starts from the same manager. Many loops have a fixed cap and stop early on the
 * state they wait for, so a random outcome can repeat without the test hanging.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Tables 1, 2, 3 and 5: letters, word lane, monsters, slot machine and mini-games.</summary>
public class TablesOneToFiveTests : GameTest
{
    [Fact]
    public void BumperHitsLightPinballAndTheFullWordGivesX4AndAnExtraBall()
    {
        Load(1);
        Play();
        var ls = Find<LuckyString>();
        var bumper = Obj("LetterBumper");
        // Bumper hits light the letters in a random way, so the loop keeps hitting until every
        // pbInt entry is non-zero, with a cap of 3000 hits.
        for (int i = 0; i < 3000 && ls.pbInt.Any(v => v == 0); i++)
        {
            Host.Collide(bumper, Ball);
            // The Exit collision after each hit ends the contact, so the next Collide counts as a
            // new hit and not a continuing touch.
            Host.Collide(bumper, Ball, Vector2.up, "Exit");
        }
        // All seven letters must be wrapped in red colour tags once the word is complete.
        Assert.Equal("<color=red>P</color><color=red>I</color><color=red>N</color><color=red>B</color><color=red>A</color><color=red>L</color><color=red>L</color>", ls.pinball.text);
        Assert.True(Sc.x4);
        Assert.Equal(Color.yellow, ls.x4.color);
        Assert.True(Find<Diepoint>().isBallBonusCount >= 1);
        Assert.Equal(1, PlayerPrefs.GetInt(Googleid.achievement_characters_of_pinball));
        Assert.Contains(Googleid.achievement_characters_of_pinball, Service.achievements);

        // The table is loaded again after the word has been completed once, and the Level2Unlock
        // badge is expected to show its unlocked object and hide the locked one after one step.
        Load(1);
        var badge = Add<Level2Unlock>("Level2", l => { l.locked = Scenes.Make("Locked"); l.unlocked = Scenes.Make("Unlocked"); });
        Host.Step();
        Assert.False(badge.locked.activeSelf);
        Assert.True(badge.unlocked.activeSelf);
    }

    [Fact]
    public void WordLaneCollectsTheLetterUnderTheArrow()
    {
        WordPokeMon lane = null;
        // The lane is a trigger at x = -2 with eight cells, and each cell has its own arrow
        // object.
        Table(2, () => lane = Part<WordPokeMon>("WordLane", w =>
        {
            w.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
            w.gameObject.AddComponent<SpriteRenderer>();
            w.canAnimationBySprite = true;
            w.transform.position = new Vector3(-2, 0, 0);
            w.ballLayer = 1 << LayerMask.NameToLayer("Ball");
            // Cells 0 to 6 hold letters and cell 7 holds a score, so only the first seven cells
            // get a word letter in pokemonWord.
            string[] cells = { "A", "B", "C", "D", "E", "F", "A", "500" };
            w.elementsWord = cells.Select(c => Scenes.Label("Cell" + c, w.transform, c)).ToArray();
            w.narrows = cells.Select(c => Scenes.Make("Arrow" + c, w.transform)).ToArray();
            w.pokemonWord = cells.Take(7).Select(c => Scenes.Label("Word" + c, w.transform, c)).ToArray();
            w.xScore = new[] { Scenes.Label("WX2", w.transform), Scenes.Label("WX4", w.transform) };
        }));
        Play();
        // Activates only the arrow over the given cell, then moves the ball into the lane at (-2,
        // 0) and out to (0, 3), one step each, to make one pass under that arrow.
        void Pass(int cell)
        {
            for (int i = 0; i < lane.narrows.Length; i++) lane.narrows[i].SetActive(i == cell);
            Ball.transform.position = new Vector3(-2, 0, 0);
            Host.Step();
            Ball.transform.position = new Vector3(0, 3, 0);
            Host.Step();
        }
        // A pass under the score cell pays 500 and lights no letter.
        Pass(7);
        Assert.Equal(500, Sc.score);
        // Cells 0 to 4 fill the first five letters, which gives x2 and the first extra ball; cells
        // 5 and 6 below finish the word for x4 and a second extra ball.
        for (int c = 0; c < 5; c++) Pass(c);
        Assert.Equal(Color.yellow, lane.pokemonWord[4].color);
        Assert.True(Sc.x2);
        Assert.Equal(1, Find<Diepoint>().isBallBonusCount);
        Pass(5);
        Pass(6);
        Assert.True(Sc.x4);
        Assert.Equal(Color.red, lane.pokemonWord[6].color);
        Assert.Equal(2, Find<Diepoint>().isBallBonusCount);
        Assert.Contains(Googleid.achievement_complete_search_word_pokemon, Service.achievements);

        // When the ball is out of the lane for a second the sprite animation is off; it turns on
        // within 0.3 s of the ball entering, and off again within 0.6 s of the ball leaving.
        var sprite = lane.GetComponent<SpriteRenderer>();
        Host.Seconds(1);
        Assert.False(sprite.enabled);
        Ball.transform.position = new Vector3(-2, 0, 0);
        Host.Step();
        Host.Seconds(0.3f);
        Assert.True(sprite.enabled);
        Ball.transform.position = new Vector3(0, 3, 0);
        Host.Seconds(0.6f);
        Assert.False(sprite.enabled);
    }

    [Fact]
    public void TravelLettersStartTheRouletteAndACaughtMonsterGivesX2()
    {
        TRAVEL tv = null;
        LV3DirectSelections direct = null;
        HoleFire hole = null;
        Table(3, () =>
        {
            // Host.Prefab registers the object as a template for later copies, so spawned monsters
            // have a sprite, a collider and MonstersLV3.
            var monster = Host.Prefab(Scenes.Make("Monster", null, typeof(SpriteRenderer), typeof(CircleCollider2D)));
            monster.AddComponent<MonstersLV3>();
            var maps = Part<LV3Maps>("Maps", m =>
            {
                m.sprites = new[] { new Sprite(), new Sprite() };
                // Reflection fills six public Image fields that share one type, and each gets its
                // own child object.
                foreach (string n in new[] { "img", "imgOn", "imgBase", "imgOnBase", "imgEvo", "imgOnEvo" })
                    typeof(LV3Maps).GetField(n).SetValue(m, Scenes.Make(n, m.transform).AddComponent<Image>());
                m.percent = Scenes.Label("Percent", m.transform);
                m.catchOj = Scenes.Make("CatchOj", m.transform);
                m.evoOj = Scenes.Make("EvoOj", m.transform);
                m.timeRun = 1;
            });
            tv = Part<TRAVEL>("Travel", t =>
            {
                t.gameObject.AddComponent<Text>();
                t.lv3Maps = maps;
                // One small label per character of TRAVEL, and the Ticked letters below use those
                // labels as their eventColor, so lighting a letter is seen on its label.
                t.travelSmalls = "TRAVEL".Select((ch, i) => Scenes.Label("Small" + i, t.transform, ch.ToString())).ToArray();
                t.x2 = Scenes.Label("TX2", t.transform);
                t.x4 = Scenes.Label("TX4", t.transform);
                t.x6 = Scenes.Label("TX6", t.transform);
            });
            var group = Part<ThreeBumperCount>("Letters", g => g.tks = tv.travelSmalls.Select((s, i) =>
            {
                var tk = Scenes.Make("Letter" + i, g.transform).AddComponent<Ticked>();
                tk.eventColor = s;
                return tk;
            }).ToArray());
            direct = Part<LV3DirectSelections>("Direct", d =>
            {
                d.gameObject.AddComponent<CircleCollider2D>();
                d.transform.position = new Vector3(0, 1, 0);
                d.directs = Enumerable.Range(0, 7).Select(i => Scenes.Make("Direct" + i, d.transform)).ToArray();
                // All four aim corners point at the same Aim transform.
                d.downLeft = d.downRight = d.upLeft = d.upRight = Scenes.Make("Aim").transform;
                d.tv = tv;
                d.monsters = new[] { new Sprite(), new Sprite() };
                d.monstersEvo1 = new Sprite[2];
                d.monstersEvo2 = new Sprite[2];
                d.monstersOJ = new[] { monster, monster };
                d.delayshoot = 0.2f;
            });
            maps.lv3Direct = direct;
            hole = Part<HoleFire>("Hole", h => { h.gameObject.AddComponent<SpriteRenderer>(); h.lvdirect = direct; });
        });
        // The catch mode is switched on in PlayerPrefs before Play, so the table reads it when it
        // starts.
        PlayerPrefs.SetFloat("catchPokemonOn", 1);
        Play();
        foreach (var letter in Find<ThreeBumperCount>().tks) Host.Collide(letter.gameObject, Ball);
        Host.Step();
        Assert.True(tv.haveFinishTravel);
        Assert.Equal("FINDING POKEMON", tv.travel.text);
        // The letters' own scores are taken off Sc.score, so what is left is the bonus for
        // completing the word.
        Assert.Equal(20000 + 6 * 0, Sc.score - Find<ThreeBumperCount>().tks.Sum(t => t.score));
        Host.Seconds(1.5f);
        Assert.True(direct.finishSelectMap);
        Assert.InRange(tv.lv3Maps.currentMap, 0, 1);

        // The direction lights move in turn, and Until waits, with a cap of 20000, for the seventh
        // light (index 5) to be on before the ball goes in.
        Until(() => direct.directs[5].activeSelf, 20000);
        // A falling ball entering the selector is held and made kinematic, and 0.3 s later the
        // catch phase starts with the map fill reset to 0.
        Body.velocity = new Vector2(0, -1);
        Host.Trigger(direct.gameObject, Ball);
        Assert.True(Body.isKinematic);
        Host.Seconds(0.3f);
        Assert.True(direct.catchEm);
        Assert.Equal("CATCHING POKEMON", tv.travel.text);
        Assert.Equal(0f, tv.lv3Maps.imgOn.fillAmount);

        // The hole is triggered up to 12 times, with two steps after each, until a monster has
        // spawned.
        for (int i = 0; i < 12 && !Find<MonstersLV3>(); i++)
        {
            Host.Trigger(hole.gameObject, Ball);
            Host.Step(2);
        }
        Host.Step();
        var caught = Find<MonstersLV3>();
        Assert.NotNull(caught);
        int id = direct.currentMonster;
        // Three collisions with the monster catch it. The catch sets x2, adds one extra ball and
        // stores the monster's id in PlayerPrefs and in numberCatched.
        for (int i = 0; i < 3; i++) Host.Collide(caught.gameObject, Ball);
        Assert.Equal("CATCHED POKEMON", tv.travel.text);
        Assert.True(Sc.x2);
        Assert.Equal(Color.cyan, tv.x2.color);
        Assert.Equal(1, Find<Diepoint>().isBallBonusCount);
        Assert.Equal(1, PlayerPrefs.GetInt("PokemonCatch_" + id));
        Assert.Equal(1, PlayerPrefs.GetInt("PokemonFound"));
        Assert.Equal(new[] { id }, tv.numberCatched);
        // The caught monster is gone 2.1 s later and the table goes back to the search phase.
        Host.Seconds(2.1f);
        Assert.True(caught == null);
        Assert.Equal("FINDING POKEMON", tv.travel.text);
    }

    /// <summary>
    /// Builds table 5 with one ManagerScript whose slotPositions holds only the given reel value,
    /// so each spin in these tests stops on that value. It also adds three wheels that each have a
    /// WheelScript, and the UI labels. The optional parts callback runs inside the same Table
    /// setup, before Play, so extra pieces exist when the table starts.
    /// </summary>
    ManagerScript SlotTable(float reel, System.Action parts = null)
    {
        ManagerScript msc = null;
        Table(5, () =>
        {
            msc = Part<ManagerScript>("Slot", m =>
            {
                m.slotPositions = new[] { reel };
                m.wheels = Enumerable.Range(0, 3).Select(i => Scenes.Make("Wheel" + i, m.transform, typeof(SpriteRenderer), typeof(WheelScript))).ToArray();
                m.info = Scenes.Label("Info", m.transform);
                m.x2 = Scenes.Label("SX2", m.transform); m.x4 = Scenes.Label("SX4", m.transform);
                m.x6 = Scenes.Label("SX6", m.transform); m.x8 = Scenes.Label("SX8", m.transform);
                m.xColor = Color.red;
                m.subFlipper = Scenes.Make("SubFlipper");
                m.timeCountSubFlipper = Scenes.Label("SubFlipperTime", m.transform);
                m.timeCountExtraBall = Scenes.Label("ExtraBallTime", m.transform);
            });
            parts?.Invoke();
        });
        Play();
        return msc;
    }

    [Fact]
    public void ASpinPaysByTheLinesOfTheSlotTableWithItsBonus()
    {
        var msc = SlotTable(7);
        // The Jackpot's four labels are J, A, C and K, one character each.
        var jp = Add<Jackpot>("Jackpot", j => j.jackpot = "JACK".Select(c => Scenes.Label("J" + c, j.transform, c.ToString())).ToArray());
        Host.Step();
        // Three updateChange calls do not yet allow a spin. The fourth pays 50000 and sets the
        // info text, and the next step starts the wheels.
        for (int i = 0; i < 3; i++) jp.updateChange();
        Assert.False(msc.canSpinNow);
        jp.updateChange();
        Assert.Equal(50000, Sc.score);
        Assert.Equal("We paid you 50000 $", msc.info.text);
        Host.Step();
        Assert.True(msc.areWeSpinning);
        Assert.True(msc.wheels[0].GetComponent<WheelScript>().isSpinning);
        Host.Seconds(3.1f);
        Assert.False(msc.areWeSpinning);
        // After the 3.1 s spin the score has grown by a further 6 × 50000 = 300000 under the x6
        // multiplier, while totalScore records the base 50000.
        Assert.Equal(50000 + 6 * 50000, Sc.score);
        Assert.Equal(50000, msc.totalScore);
        Assert.True(Sc.x6);
        Assert.Equal(Color.red, msc.x6.color);
        Assert.Equal("Winner! We paid you 50000 $", msc.info.text);
        // Reel 7 is expected to leave the third wheel's texture at y = 0.87 - 7 × 0.11111111 ≈
        // 0.0922.
        Assert.Equal(new Vector2(0, 0.87f - 7 * 0.11111111f), msc.wheels[2].GetComponent<Renderer>().sharedMaterial.GetTextureOffset("_MainTex"));
    }

    [Theory]
    [InlineData(1, 3000, "Winner! We paid you 3000 $")]
    [InlineData(4, 8000, "Winner! We paid you 8000 $")]
    [InlineData(9, 0, "You need more lucky!")]
    public void SpinBonusesAndAMiss(float reel, int paid, string info)
    {
        var msc = SlotTable(reel);
        // Over 121 s the sub flipper stays hidden. canSpinNow is then set by hand to start one
        // spin without the jackpot.
        Host.Seconds(121);
        Assert.False(msc.subFlipper.activeSelf);
        msc.canSpinNow = true;
        Host.Seconds(3.2f);
        Assert.Equal(paid, Sc.score);
        Assert.Equal(info, msc.info.text);
        Host.Step();
        // Only reel 1 shows the sub flipper, and only reel 4 sets the extra-ball bonus with a 300
        // countdown label.
        Assert.Equal(reel == 1, msc.subFlipper.activeSelf);
        Assert.Equal(reel == 4, Find<Diepoint>().isBallBonus);
        if (reel == 4) Assert.Equal("300 ExtraBall", msc.timeCountExtraBall.text);
    }

    [Fact]
    public void DollarFillCrapsAndCardsHoldTheBallPlayAndPay()
    {
        var msc = SlotTable(9);
        var dollar = Add<DollarFill>("Dollar", d => d.gameObject.AddComponent<Image>());
        var craps = Add<Craps>("Craps", c =>
        {
            c.gameObject.AddComponent<BoxCollider2D>();
            c.crap1 = Scenes.Make("Die1", c.transform).AddComponent<SpriteRenderer>();
            c.crap2 = Scenes.Make("Die2", c.transform).AddComponent<SpriteRenderer>();
        });
        Host.Step();
        // Dollar triggers repeat until the fill is nearly full or the score reaches 50000, with a
        // cap of 101. One more trigger follows, and the score is then expected to be at least
        // 60000 with a spin allowed.
        for (int i = 0; i < 101 && dollar.img.fillAmount < 0.999f && Sc.score < 50000; i++) Host.Trigger(dollar.gameObject, Ball);
        Host.Trigger(dollar.gameObject, Ball);
        Assert.True(Sc.score >= 50000 + 100 * 100);
        Assert.True(msc.canSpinNow);
        Host.Seconds(3.2f);

        int before = Sc.score;
        // The craps hit holds the ball kinematic and hides its sprite for 2 s, then releases it
        // and shows the roll.
        Host.Trigger(craps.gameObject, Ball);
        Assert.True(Body.isKinematic);
        Assert.False(Ball.GetComponent<SpriteRenderer>().enabled);
        Host.Seconds(2);
        Assert.False(Body.isKinematic);
        Assert.True(Ball.GetComponent<SpriteRenderer>().enabled);
        Assert.Matches(@"^\d \+ \d\. You have won \d+ \$$", msc.info.text);
        var dice = msc.info.text.Split(' ');
        // The text has the form "3 + 4. You have won 7000 $". Split on spaces, words 0 and 2 hold
        // the dice ("4." loses its dot), so (3 + 4) × 1000 = 7000 must equal the rise in score.
        int won = (int.Parse(dice[0]) + int.Parse(dice[2].TrimEnd('.'))) * 1000;
        Assert.Equal(before + won, Sc.score);
    }

    [Fact]
    public void CardGuessPaysOnTheLitSideAndShootsTheBall()
    {
        var msc = SlotTable(9);
        var card = Add<CardRandom>("Card", c =>
        {
            c.gameObject.AddComponent<BoxCollider2D>();
            c.gameObject.AddComponent<SpriteRenderer>();
            c.type = new[] { "2", "5", "9", "K" };
            c.cardType = Scenes.Label("CardType", c.transform);
            c.info = msc.info;
            foreach (string n in new[] { "hi", "lo", "onNarrowL", "onNarrowR", "onNarrowC" })
                typeof(CardRandom).GetField(n).SetValue(c, Scenes.Make(n, c.transform).AddComponent<SpriteRenderer>());
            c.on = new Sprite(); c.off = new Sprite();
            c.winSound = new AudioClip("cardWin", 0.1f);
        });
        msc.soundPlayMiniGame = true;
        Host.Step();
        string shown = card.cardType.text;
        Host.Trigger(card.gameObject, Ball);
        Assert.True(Body.isKinematic);
        Host.Seconds(1.2f);
        Assert.False(Body.isKinematic);
        // After the 1.2 s hold the ball leaves with speed 10, checked to three decimal places.
        Assert.Equal(10, Body.velocity.magnitude, 3);
        bool guessedLow = card.lo.sprite == card.on;
        int was = System.Array.IndexOf(card.type, shown), now = System.Array.IndexOf(card.type, card.cardType.text);
        // The lit lo sprite means a low guess. A low guess wins when the new card's index in type
        // is at or below the old one, and a high guess wins at or above it, so equal cards win
        // either way. A win pays 5000 and plays cardWin.
        bool won = guessedLow ? now <= was : now >= was;
        Assert.Equal(won, card.win);
        Assert.Equal(won ? 5000 : 0, Sc.score);
        Assert.Equal(won, AudioSource.played.Any(p => p.clip == "cardWin"));

        // Rounds repeat, with a cap of 50, until a guess loses. The sound log is cleared each
        // round, so the last round can show that a loss plays no win sound.
        for (int round = 0; round < 50 && card.win; round++)
        {
            Host.Seconds(1);
            AudioSource.played.Clear();
            Host.Trigger(card.gameObject, Ball);
            Host.Seconds(1.2f);
        }
        Assert.False(card.win);
        Assert.DoesNotContain(AudioSource.played, p => p.clip == "cardWin");
    }

    [Fact]
    public void RouletteCatchesARisingBallOnceAndPaysTheChosenColour()
    {
        var msc = SlotTable(9);
        var wheel = Add<CircleLucky>("Roulette", c =>
        {
            c.gameObject.AddComponent<CircleCollider2D>();
            c.red = Scenes.Make("Red", c.transform);
            c.green = Scenes.Make("Green", c.transform);
            c.black = Scenes.Make("Black", c.transform);
            c.tr = Scenes.Make("Pointer", c.transform, typeof(SpriteRenderer)).transform;
            c.up = Scenes.Make("Up", c.transform).AddComponent<SpriteRenderer>();
            c.center = Scenes.Make("Center", c.transform).AddComponent<SpriteRenderer>();
            c.down = Scenes.Make("Down", c.transform).AddComponent<SpriteRenderer>();
            c.rotations = Enumerable.Range(0, 15).Select(i => i * 24f).ToArray();
            c.colors = Enumerable.Range(0, 15).Select(i => Color.white).ToArray();
            c.win = new AudioClip("rouletteWin", 0.1f);
        });
        msc.soundPlayMiniGame = true;
        // The wheel's collider is on only while the ball is in the secret zone (armed by a lane pass).
        var zone = Add<CheckZoom>("Zone", z => { z.haveEnter = true; z.layerIgnore = 1 << LayerMask.NameToLayer("ZoneWall"); });
        Host.Step();
        // A rising ball passes through the zone first, which turns on the wheel's collider for the
        // Enter calls below.
        Body.velocity = new Vector2(0, 3);
        Host.Trigger(zone.gameObject, Ball);
        // Steps twice, checks that the wheel's collider is on, then sends the ball into the wheel.
        void Enter()
        {
            Host.Step(2);
            Assert.True(wheel.GetComponent<Collider2D>().enabled);
            Host.Trigger(wheel.gameObject, Ball);
        }
        // A falling entry picks a colour. Its name follows the fixed prefix in the info text and
        // names a child (Red, Green or Black) that is now active.
        Body.velocity = new Vector2(0, -2);
        Enter();
        Assert.StartsWith("You have choosen ", msc.info.text);
        string colour = msc.info.text.Substring("You have choosen ".Length);
        Assert.True(Obj(colour).activeSelf);

        // A rising entry straight after the pick does not hold the ball. After 3.1 s the next
        // entry holds it on the Center sprite, and 3 s later it is let go and paid one of the four
        // amounts.
        Body.velocity = new Vector2(0, 2);
        Enter();
        Assert.False(Body.isKinematic);
        Host.Seconds(3.1f);
        Enter();
        Assert.True(Body.isKinematic);
        Assert.Equal(Obj("Center").transform.position, Ball.transform.position);
        Host.Seconds(3);
        Assert.False(Body.isKinematic);
        int[] paid = { 100000, 10000, 5000, 0 };
        Assert.Contains(Sc.score, paid);
        // Only a zero payout shows the miss text, and only a non-zero payout plays rouletteWin.
        Assert.Equal(Sc.score == 0, msc.info.text == "You need more lucky");
        Assert.Equal(Sc.score > 0, AudioSource.played.Any(p => p.clip == "rouletteWin"));

        // Spins repeat, with a cap of 30, until one misses, clearing the sound log each time, so
        // the last spin can show a miss with no win sound.
        for (int round = 0; round < 30 && msc.info.text != "You need more lucky"; round++)
        {
            Host.Seconds(3.1f);
            AudioSource.played.Clear();
            Body.velocity = new Vector2(0, 2);
            Enter();
            Host.Seconds(3);
        }
        Assert.Equal("You need more lucky", msc.info.text);
        Assert.DoesNotContain(AudioSource.played, p => p.clip == "rouletteWin");
    }

    [Fact]
    public void JackpotEntryTakesTheBallIntoTheZone()
    {
        var msc = SlotTable(9);
        var entry = Add<InJackpot>("JackpotEntry", j =>
        {
            j.jackpotZoom = Scenes.Make("JackpotZone");
            j.jackpotZoom.SetActive(false);
            j.ballEnterPoint = Scenes.Make("EnterPoint").transform;
            j.ballEnterPoint.position = new Vector3(0, 4, 0);
            j.cbp = Scenes.Make("Background").AddComponent<ChangebackgroundPoint>();
        });
        Host.Step();
        // Entering moves the ball to the entry point at (0, 4, 0), turns on the zone, draws the
        // ball at sorting order 35 and turns off its collisions with the MainZoom layer. A later
        // collision with the entry pays 100.
        Host.Trigger(entry.gameObject, Ball);
        Assert.True(Obj("JackpotZone").activeSelf);
        Assert.Equal(new Vector3(0, 4, 0), Ball.transform.position);
        Assert.Equal(35, Ball.GetComponent<SpriteRenderer>().sortingOrder);
        Assert.True(Physics2D.GetIgnoreLayerCollision(LayerMask.NameToLayer("MainZoom"), Ball.layer));
        Host.Collide(entry.gameObject, Ball);
        Assert.Equal(100, Sc.score);
    }
}
