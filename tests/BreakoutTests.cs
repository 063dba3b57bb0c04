using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Table 4, breakout.</summary>
public class BreakoutTests : GameTest
{
    ReadDataLv4 data;

    public BreakoutTests() => Build();

    void Build(Sprite replace = null) => Table(4, () =>
    {
        Scenes.Make("Grid").transform.position = new Vector3(-2, 4, 0);
        GameObject Brick(string name, bool stock)
        {
            var b = Host.Prefab(Scenes.Make(name, null, typeof(BoxCollider2D), typeof(SpriteRenderer)));
            var brick = b.AddComponent<Brick>();
            brick.isStock = stock;
            brick.numberHitBreakStock = 3;
            if (!stock) brick.imgReplace = replace;
            return b;
        }
        data = Scenes.Make("ReadDataLv4").AddComponent<ReadDataLv4>();
        data.brickPrefabs = new[] { Brick("Brick", false), Brick("StockBrick", true) };
        data.levelText = Scenes.Label("LevelText", null);
        data.x2 = Scenes.Label("X2", null); data.x4 = Scenes.Label("X4", null);
        data.x6 = Scenes.Label("X6", null); data.x8 = Scenes.Label("X8", null);
    });

    static Brick[] Bricks => Obj("Grid").GetComponentsInChildren<Brick>();

    [Fact]
    public void BreakingEveryBrickBuildsTheNextLevelWithItsMultiplierAndExtraBall()
    {
        Play();
        // Only the 22 plain bricks are counted; the other 2 of the 24 are stock bricks.
        Assert.Equal(22, data.numberBrick);
        Assert.Equal(24, Bricks.Length);
        Assert.Equal("Level 1", data.levelText.text);
        Assert.Equal("9", Bricks.Single(b => b.isStock && b.transform.position.x < 0).name);

        foreach (var b in Bricks.Where(b => !b.isStock)) Host.Collide(b.gameObject, Ball);
        // This is 22 plain bricks at 100 points each.
        Assert.Equal(2200, Sc.score);
        // The last break either sets canGenBrick or has already moved the game to level 2.
        Assert.True(data.canGenBrick || data.currentLevel == 2);
        Host.Step();
        Assert.Equal(2, data.currentLevel);
        Assert.Equal("Level 2", data.levelText.text);
        Assert.True(Sc.x2);
        Assert.Equal(Color.cyan, data.x2.color);
        Assert.Equal(1, Find<Diepoint>().isBallBonusCount);
        // The next grid appears within 60 steps, with 18 plain bricks plus the 2 stock ones.
        Host.Step(60);
        Assert.Equal(18, data.numberBrick);
        Assert.Equal(20, Bricks.Length);
    }

    [Fact]
    public void BricksWithAReplacementSpriteTakeTwoHitsBeforeTheNextLevel()
    {
        // Rebuilding table 4 gives every plain brick a replacement sprite, so the first hit swaps
        // its image instead of breaking it.
        Build(new Sprite());
        Play();
        var plain = Bricks.Where(b => !b.isStock).ToArray();
        foreach (var b in plain) Host.Collide(b.gameObject, Ball);
        // After one round of hits the level has not advanced.
        Host.Step(2);
        Assert.Equal(1, data.currentLevel);
        foreach (var b in plain) Host.Collide(b.gameObject, Ball);
        Host.Step();
        Assert.Equal(2, data.currentLevel);
    }

    [Fact]
    public void StockBricksTakeSeveralHitsAndPayABonus()
    {
        Play();
        var stock = Bricks.First(b => b.isStock);
        for (int i = 0; i < 3; i++)
        {
            Host.Collide(stock.gameObject, Ball);
            Host.Step();
        }
        // Three hits score 100 each, and the third hit, at numberHitBreakStock, adds the 1000
        // bonus.
        Assert.Equal(3 * 100 + 1000, Sc.score);
        Host.Step(5);
        // The collider goes off within a few steps, the object is gone by about 60, and
        // numberBrick never counted it.
        Assert.False(stock.GetComponent<Collider2D>().enabled);
        Host.Step(55);
        Assert.True(stock == null);
        Assert.Equal(22, data.numberBrick);
    }

    [Fact]
    public void InTriggerModeAStockBrickScoresOncePerPassOfTheBall()
    {
        Play();
        var stock = Bricks.First(b => b.isStock);
        stock.isTrigger = true;
        // This is a layer mask with only the Ball layer's bit set.
        stock.ballLayer = 1 << LayerMask.NameToLayer("Ball");
        Ball.transform.position = stock.transform.position;
        Host.Step(5);
        Assert.Equal(100, Sc.score);
        // Moving the ball out for one step ends the pass, so the next entry scores again.
        Ball.transform.position = new Vector3(0, -3, 0);
        Host.Step();
        Ball.transform.position = stock.transform.position;
        Host.Step(5);
        Assert.Equal(200, Sc.score);
    }

    [Fact]
    public void BrokenBricksDropItemsFromEachBand()
    {
        Play();
        // These are 19 items; the asserts expect at least one drop from indices 0–9 and one from
        // 10–14, with both chances at 50 percent.
        var items = Enumerable.Range(0, 19).Select(i => Host.Prefab(Scenes.Make("Item" + i))).ToArray();
        foreach (var b in Bricks.Where(b => !b.isStock))
        {
            b.items = items;
            b.percentGetItemsScore = 50;
            b.percentGetItems = 50;
            Host.Collide(b.gameObject, Ball);
        }
        var dropped = Object.FindObjectsOfType<Transform>().Select(t => t.name).ToArray();
        Assert.Contains(dropped, n => Enumerable.Range(0, 10).Any(i => n == "Item" + i + "(Clone)"));
        Assert.Contains(dropped, n => Enumerable.Range(10, 5).Any(i => n == "Item" + i + "(Clone)"));
    }

    [Fact]
    public void ALostBallAndASavedGameKeepTheLevelAndTheStandingBricks()
    {
        Play();
        data.timeDurations[0] = 5;
        data.timeDurations[3] = 5;
        foreach (var b in Bricks.Take(5)) Host.Collide(b.gameObject, Ball);
        Host.Step(60);
        // Losing the ball clears the running durations set above.
        Drain();
        Assert.Equal(0, data.timeDurations[0]);
        Assert.Equal(0, data.timeDurations[3]);
        // This is the 24 built minus the five bricks hit.
        Assert.Equal(19, Bricks.Length);
        var split = Scenes.Make("Split");
        split.tag = "SpliteBall";
        data.ballClones.Add(split);
        // A ball tagged "SpliteBall" reaching the Diepoint is removed from ballClones and
        // destroyed.
        Host.Collide(Find<Diepoint>().gameObject, split);
        Host.Step();
        Assert.Empty(data.ballClones);
        Assert.True(split == null);

        data.currentLevel = 3;
        data.haveExtraBallX2LV4 = true;
        var standing = Bricks.Select(b => b.name).OrderBy(n => n).ToArray();
        Find<GameMaster>().SaveData();

        // The rebuilt table is expected to restore the level, the extra-ball flag and the same
        // standing bricks from the save.
        Build();
        Host.Step(2);
        Assert.Equal(3, data.currentLevel);
        Assert.Equal("Level 3", data.levelText.text);
        Assert.True(data.haveExtraBallX2LV4);
        Assert.Equal(standing, Bricks.Select(b => b.name).OrderBy(n => n).ToArray());
    }

    [Fact]
    public void GameOverPostsTheLevelReached()
    {
        Play();
        data.currentLevel = 5;
        Find<GameMaster>().numberBall = 0;
        Drain();
        // Game over posts currentLevel to the leaderboard and keeps it under the prefs key.
        Assert.Equal(5, Service.leaderboards[Googleid.leaderboard_top_breakout_level_unlocked]);
        Assert.Equal(5, PlayerPrefs.GetInt("top_breakout_level_unlocked"));
    }
}
