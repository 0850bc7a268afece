/*
 * Checks enemy behaviour by driving the level with host commands and reading positions, scales,
 * health and the printed output. Every test enters the level first with Level(), then places the
 * player with Place(x) and lets time pass with "wait" commands. The tests cover a patrol turning
 * back, a frog shooting and then jumping, the golem boss waking, following, striking and dying,
 * and a flying enemy facing where it flies.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EnemyTests : Game
{
    [Fact]
    public void PatrolTurnsAtTheLedgeAndTheWall()
    {
        Level();
        var patrol = Get<EnemyPatrol>("PatrolEnemy");
        Play("wait 4");
        // After 4 s the patrol has turned left: speed -2 and x scale -1 share a sign, so both flip
        // at each turn.
        Assert.Equal((-2f, -1f), (patrol.speed, patrol.transform.localScale.x));
        Assert.InRange(patrol.transform.position.x, -9, -6);
        // Seven seconds later it has turned back to speed 2 and scale 1, further left, between
        // -19.5 and -16.
        Play("wait 7");
        Assert.Equal((2f, 1f), (patrol.speed, patrol.transform.localScale.x));
        Assert.InRange(patrol.transform.position.x, -19.5f, -16);
    }

    [Fact]
    public void FrogShootsWhileIdleThenJumpsTheOtherWay()
    {
        Level();
        var frog = Get<FrogEnemy>("dragon_frog");
        Place(27.5f);
        // At 0.3 s no shot has landed yet; by 1.3 s one has cost 10 health while the frog still
        // faces left.
        Play("wait 0.3");
        Assert.Equal(100, Of<PlayerDeath>().currentHealth);
        Play("wait 1");
        Assert.Equal(90, Of<PlayerDeath>().currentHealth);
        Assert.False(frog.isFacingRight);
        // After three more seconds it faces right with its sprite flipped, ShootCircle's x scale
        // is -1, and it has jumped past x 30.
        Play("wait 3");
        Assert.True(frog.isFacingRight);
        Assert.True(frog.spriteRenderer.flipX);
        Assert.Equal(-1, frog.ShootCircle.transform.localScale.x);
        Assert.True(frog.transform.position.x > 30);
    }

    [Fact]
    public void GolemWakesTurnsWalksAndShoots()
    {
        Level();
        var golem = Get<Enemy>("Golem");
        Place(43);
        // Walking right for 0.2 s from x 43 wakes the golem, which plays boss_wakes and shows the
        // boss bar.
        Play("hold D", "wait 0.2", "release D");
        Assert.Contains("Sound: boss_wakes", Output);
        Assert.NotNull(GameObject.Find("BossHealthBar"));
        float x = golem.transform.position.x;
        // Within 1.5 s the golem has walked left toward the player and the player has lost 10
        // health.
        Play("wait 1.5");
        Assert.True(golem.transform.position.x < x);
        Assert.Equal(0.8855438f, golem.transform.localScale.x);
        Assert.Equal(90, Of<PlayerDeath>().currentHealth);
        // With the player at 67, east of the golem, the golem's x scale changes sign to face that
        // way.
        Place(67);
        Play("wait 0.3");
        Assert.Equal(-0.8855438f, golem.transform.localScale.x);
        // Going back to x 40 plays boss_left and removes the bar.
        Place(40);
        Play("wait 0.1");
        Assert.Contains("Sound: boss_left", Output);
        Assert.Null(GameObject.Find("BossHealthBar"));
        Place(50);
        Play("wait 0.1");
        Of<PlayerDeath>().currentHealth = 10;
        Play("wait 6");
        Assert.Null(GameObject.Find("BossHealthBar"));
    }

    [Fact]
    public void GolemStrikesUpCloseAndItsDeathEndsTheGame()
    {
        Level();
        var golem = Get<Enemy>("Golem");
        Place(58);
        Play("wait 5.5");
        // Standing at 58 for 5.5 s must cost at least 45 health, taking it from 100 to 55 or less.
        Assert.True(Of<PlayerDeath>().currentHealth <= 100 - 25 - 20);
        golem.currentHealth = 60;
        // One click brings the golem from 60 to 20, and the boss bar shows the same value.
        Play("press Mouse0");
        Assert.Equal(20, Get<Slider>("BossHealthBar").value);
        // The second click kills the golem, and the victory sound must appear on exactly one
        // output line.
        Play("wait 1", "press Mouse0", "wait 0.1");
        Assert.NotNull(GameObject.Find("Victory"));
        Assert.Single(Output.Split('\n'), line => line == "Sound: victory");
    }

    [Fact]
    public void FlyingEnemyFacesWhereItFlies()
    {
        Level();
        var graphic = GameObject.Find("FlyingEnemyGFX").transform;
        // At the start the graphic faces left with x scale -1; once the player is moved to x 40 it
        // turns to scale 1.
        Play("wait 0.1");
        Assert.Equal(-1, graphic.localScale.x);
        Place(40);
        Play("wait 0.1");
        Assert.Equal(1, graphic.localScale.x);
    }
}
