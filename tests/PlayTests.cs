/*
 * Plays small scenes through World and checks the game's rules: lifts that grow and freeze, the
 * causes of losing, the reload one second later, the switch that reverses the scroll, the bird's
 * flap and collisions, and the win at the level end. Timings are counted in 0.02 s frames.
 * Collisions come from the host's touching boxes.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Tilemaps;
using Xunit;

public class PlayTests
{
    /// <summary>
    /// Counts only active lifts, so the inactive prefab is left out, while the copies made from it,
    /// which Instantiate makes active, are counted.
    /// </summary>
    static int Lifts() => Host.Objects.Count(o => o.activeSelf && o.GetComponent<Elevator>() != null);

    [Fact]
    public void HoldingJumpFromTheFloorGrowsOneLiftUnderThePlayerAndReleasingItFreezesTheLift()
    {
        GameObject player = null;
        World.Load(28.12f, () =>
        {
            World.Solid<Floor>("Floor", 0, 0, 100, 1);
            var prefab = World.Solid<Elevator>("Elevator", 0, -10);
            prefab.SetActive(false);
            player = World.Player(0, 1);
            player.GetComponent<DotCharacter>()._elevator = prefab;
        });

        // The background starts at 28.12, so, as in the level tests, play has not begun for three
        // frames and holding Jump makes no lift.
        World.Frames(3, jump: true);
        Assert.Equal(0, Lifts());

        World.Frames(1, jump: true);
        var lift = Host.Objects.Single(o => o.activeSelf && o.GetComponent<Elevator>() != null);
        Assert.Equal(1.1, lift.transform.localScale.x, 3);
        Assert.Equal(1, lift.transform.localScale.y, 3);
        Assert.Equal(player.transform.position.x, lift.transform.position.x);
        Assert.Equal(player.transform.position.y, lift.transform.position.y);

        // Two more held frames grow the lift from 1 to 1.2 high, 0.1 a frame, and the player rises
        // 0.1 over the second of them.
        World.Frames(1, jump: true);
        float playerY = player.transform.position.y;
        World.Frames(1, jump: true);
        Assert.Equal(1.2, lift.transform.localScale.y, 3);
        Assert.Equal(0.1, player.transform.position.y - playerY, 2);

        // Once Jump is released the lift keeps its height and scrolls with the background: two
        // frames move it left 0.1, at 0.05 each.
        World.Frames(1);
        float liftX = lift.transform.position.x;
        World.Frames(2);
        Assert.True(lift.GetComponent<Elevator>()._isStop);
        Assert.Equal(liftX - 0.1, lift.transform.position.x, 3);
        Assert.Equal(1.2, lift.transform.localScale.y, 3);

        World.Frames(1, jump: true);
        Assert.Equal(1, Lifts());
        World.Frames(100);
        World.Frames(1, jump: true);
        Assert.Equal(2, Lifts());
    }

    [Theory]
    [InlineData("Enemy")]
    [InlineData("Roof")]
    [InlineData("Lift")]
    [InlineData("Drift")]
    public void LosingStopsTheScrollAndReloadsTheSceneOneSecondLater(string cause)
    {
        GameObject player = null;
        // The background starts at 27, so play is on from the first frame. In Enemy and Roof the
        // other box overlaps the player by 0.5; in Lift a solid enemy at y 10 just touches an
        // elevator at y 9, since both are 1 high.
        var values = World.Load(27, () =>
        {
            player = World.Player(0, 0);
            if (cause == "Enemy" || cause == "Lift")
            {
                World.Enemy<Enemy>("FirstEnemy", 0, cause == "Lift" ? 10 : 0.5f, false);
            }
            if (cause == "Roof")
            {
                World.Solid<Roof>("Roof", 0, 0.5f);
            }
            if (cause == "Lift")
            {
                World.Solid<Elevator>("Elevator", 0, 9);
            }
        });
        // Drift loses only after the player is moved 5.1 along x; the first frame shows that it
        // has not lost before that.
        if (cause == "Drift")
        {
            World.Frames(1);
            Assert.False(values._isLose);
            player.transform.position = new Vector3(5.1f, 0, 0);
        }

        World.Frames(1);
        Assert.True(values._isLose);
        Assert.Equal(0, values._backgroundSpeed);
        // The reload comes 50 frames, one second, after losing: after 49 frames the same
        // PublicValues is still found, and one frame later a fresh one with its defaults.
        World.Frames(49);
        Assert.Same(values, GameObject.Find("PublicValues").GetComponent<PublicValues>());
        World.Frames(1);
        var reloaded = GameObject.Find("PublicValues").GetComponent<PublicValues>();
        Assert.NotSame(values, reloaded);
        Assert.False(reloaded._isLose);
        Assert.Equal(0.05, reloaded._backgroundSpeed, 3);
    }

    [Fact]
    public void ThePlayerAtTheSwitchReversesTheScrollSwapsTheEnemiesAndTheBirdComesTwoSecondsLater()
    {
        GameObject backEnemy = null, firstEnemy = null;
        var values = World.Load(27, () =>
        {
            World.Player(0, 0);
            World.Make("Level", 0, 0);
            // The switch scrolls left from 1.2 at 0.05 a frame. Boxes touch within 1 plus the 0.01
            // contact gap, so it meets the player on the fourth frame at x 1.0, not on the third
            // at 1.05.
            var switcher = World.Solid<SwitchGame>("Switch", 1.2f, 0);
            switcher.AddComponent<Background>();
            switcher.AddComponent<Rigidbody2D>();
            World.Bird(0, 3);
            backEnemy = World.Enemy<BackEnemy>("BackEnemy", 20, 0, true);
            firstEnemy = World.Enemy<Enemy>("FirstEnemy", -20, 0, false);
        });

        World.Frames(1);
        Assert.Null(GameObject.Find("Flappy"));
        Assert.Equal(0.2, backEnemy.GetComponent<Renderer>().material.color.a, 3);
        Assert.False(values._isSwitch);

        World.Frames(3);
        Assert.True(values._isSwitch);
        Assert.Equal(-0.05, values._backgroundSpeed, 3);
        Assert.Null(GameObject.Find("Player"));
        Assert.Null(GameObject.Find("Level"));
        Assert.False(backEnemy.GetComponent<TilemapCollider2D>().isTrigger);
        Assert.True(backEnemy.GetComponent<BackEnemy>()._isActive);
        Assert.Equal(1, backEnemy.GetComponent<Renderer>().material.color.a);
        Assert.True(firstEnemy.GetComponent<TilemapCollider2D>().isTrigger);
        Assert.Equal(0.2, firstEnemy.GetComponent<Renderer>().material.color.a, 3);

        World.Frames(99);
        Assert.Null(GameObject.Find("Flappy"));
        World.Frames(1);
        Assert.NotNull(GameObject.Find("Flappy"));
    }

    [Fact]
    public void JumpSetsTheBirdsVelocityTo10Up()
    {
        GameObject bird = null;
        World.Load(40, () => bird = World.Bird(0, 0));
        // Ten frames without Jump make the next held frame a fresh press for GetButtonDown.
        World.Frames(10);

        World.Frames(1, jump: true);
        Assert.Equal(10, bird.GetComponent<Rigidbody2D>().velocity.y);
    }

    [Theory]
    [InlineData("BackEnemy", true)]
    [InlineData("Elevator", true)]
    [InlineData("Floor", true)]
    [InlineData("Roof", true)]
    [InlineData("FirstEnemy", false)]
    public void TheBirdLosesOnBackEnemiesLiftsFloorAndRoofButPassesAFadedFirstEnemy(string other, bool loses)
    {
        var values = World.Load(40, () =>
        {
            World.Bird(0, 0);
            // Each other object overlaps the bird. FirstEnemy is a trigger, and the host leaves
            // trigger colliders out of its contact check, so the bird never collides with it.
            _ = other switch
            {
                "BackEnemy" => World.Enemy<BackEnemy>(other, 0, 0, false),
                "FirstEnemy" => World.Enemy<Enemy>(other, 0, 0, true),
                "Elevator" => World.Solid<Elevator>(other, 0, 0),
                "Floor" => World.Solid<Floor>(other, 0, 0),
                _ => World.Solid<Roof>(other, 0, 0),
            };
        });

        World.Frames(1);
        Assert.Equal(loses, values._isLose);
    }

    [Theory]
    [InlineData("Level2")]
    [InlineData("")]
    public void TheBirdAtTheLevelEndWinsAndLoadsTheNextLevelUnlessItIsEmpty(string nextLevel)
    {
        // Level2 is replaced by a scene with one object and no PublicValues, so finding
        // PublicValues afterwards tells whether a scene load took place.
        Host.Scenes["Level2"] = () => new GameObject("Level2's own");
        var values = World.Load(40, () =>
        {
            World.Bird(0, 0);
            World.Solid<EndLevel>("EndLevel", 0, 0);
        });
        values._nextLevel = nextLevel;
        // Debug.Log writes to Console, so swapping Console's output for the two frames captures
        // the win message line by line.
        var log = new StringWriter();
        var output = Console.Out;
        Console.SetOut(log);
        World.Frames(2);
        Console.SetOut(output);

        Assert.Contains("Win", log.ToString().Split(Environment.NewLine));
        Assert.Equal(nextLevel == "" ? "Test" : "Level2", SceneManager.GetActiveScene().name);
        Assert.Equal(nextLevel == "", GameObject.Find("PublicValues") != null);
    }
}
