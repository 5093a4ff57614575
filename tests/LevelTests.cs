/*
 * Checks how the shared _backgroundSpeed scrolls objects, and when play begins.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
    [Fact]
    public void EnemiesAndBackgroundScrollLeftBySpeedEachStepAndRightWhenItIsNegative()
    {
        GameObject enemy = null, backEnemy = null;
        var values = World.Load(40, () =>
        {
            enemy = World.Make("Enemy", 0, 5);
            enemy.AddComponent<Enemy>();
            backEnemy = World.Make("BackEnemy", 10, 5);
            backEnemy.AddComponent<BackEnemy>();
        });
        var background = GameObject.Find("GameObject");

        // Four frames move each object 0.2, so 0.05 a frame; at -0.1, two frames carry all three
        // back by 0.2.
        World.Frames(4);
        Assert.Equal(-0.2, enemy.transform.position.x, 3);
        Assert.Equal(9.8, backEnemy.transform.position.x, 3);
        Assert.Equal(39.8, background.transform.position.x, 3);

        values._backgroundSpeed = -0.1f;
        World.Frames(2);
        Assert.Equal(0, enemy.transform.position.x, 3);
        Assert.Equal(10, backEnemy.transform.position.x, 3);
        Assert.Equal(40, background.transform.position.x, 3);
    }

    [Fact]
    public void PlayStartsOnceTheBackgroundIsLeftOf28AndThenThePlayerStopsScrolling()
    {
        GameObject player = null;
        var values = World.Load(28.12f, () => player = World.Player(3, 5));

        // Three 0.05 steps take the background from 28.12 to 27.97 and the player from 3 to 2.85.
        // Play starts on the fourth frame, which no longer moves the player, and _dotX keeps that
        // x.
        World.Frames(3);
        Assert.False(values._gameStart);
        Assert.Equal(2.85, player.transform.position.x, 3);

        World.Frames(1);
        Assert.True(values._gameStart);
        Assert.Equal(2.85, values._dotX, 3);
        World.Frames(10);
        Assert.Equal(2.85, player.transform.position.x, 3);
    }
}
