/*
 * Checks the player's movement, combat, damage, death, respawn, experience and saving by playing
 * the level through host commands. Each test starts a fresh game and reaches the player through
 * the Player tag, so checks still work after a respawn replaces the object. Several tests loop on
 * short waits until a condition changes; such a loop ends only when that condition does.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerTests : Game
{
    [Fact]
    public void RunsTurnsAndJumps()
    {
        Level();
        var player = Of<Player>();
        // Half a second of holding D reaches a run speed between 8 and 9 and starts footstep
        // particles at 35 per second.
        Play("hold D", "wait 0.5");
        Assert.InRange(player.rb.velocity.x, 8, 9);
        Assert.True(player.anim.bools["isRunning"]);
        Assert.Equal(35, player.footsteps.emission.rateOverTime);
        // Adding LeftShift raises the speed to between 12 and 13.
        Play("hold LeftShift", "wait 0.3");
        Assert.InRange(player.rb.velocity.x, 12, 13);
        Play("release D", "release LeftShift", "hold A", "wait 0.1", "release A");
        // A short tap of A turns the player left: the x scale keeps its size and only its sign
        // flips.
        Assert.Equal(-4.673125f, Player.transform.localScale.x);
        // A jump plays its sound, lifts the player off the ground and stops the footstep
        // particles.
        Play("wait 0.5", "press Space");
        Assert.Contains("Sound: jump", Output);
        Assert.True(player.rb.velocity.y > 0);
        Assert.False(player.isGrounded);
        Assert.Equal(0, player.footsteps.emission.rateOverTime);
    }

    [Fact]
    public void JumpsWithinHangTimeOfLeavingTheGround()
    {
        Level();
        var player = Of<Player>();
        // From x -3.7, walking left runs the player off a ledge; the loop waits frame by frame
        // until the player is no longer grounded.
        Place(-3.7f);
        Play("hold A");
        while (player.isGrounded) Play("wait 0.02");
        // Space pressed 0.1 s after leaving the ground still jumps. Half a second later, a second
        // press gives no lift and the player keeps falling.
        Play("release A", "wait 0.1", "press Space");
        Assert.True(player.rb.velocity.y > 0);
        Play("wait 0.5", "press Space");
        Assert.True(player.rb.velocity.y < 0);
    }

    [Fact]
    public void NothingMovesWhilePausedOrTalking()
    {
        Level();
        // Escape pauses the game, and after 5 s with D held the player has moved no more than 0.2
        // from x 0.
        Play("hold D", "press Escape", "release D", "wait 5");
        Assert.InRange(Player.transform.position.x, 0, 0.2f);
        Play("press Escape");
        Place(17);
        // At x 17, E starts a conversation; D held for 0.3 s then leaves x at 17 to two decimal
        // places and the run animation off.
        Play("wait 0.1", "press E", "hold D", "wait 0.3");
        Assert.Equal(17, Player.transform.position.x, 2);
        Assert.False(Of<Player>().anim.bools["isRunning"]);
    }

    [Fact]
    public void MeleeKillsAnEnemyThatDropsItsLootAndFeedsTheSkills()
    {
        Level();
        // Two level-ups give two points, spent on ManaGain and Lifesteal through the U screen.
        // Mana and health are set to 50 so the gains have room.
        var skills = Of<Player>().GetPlayer_Skills();
        skills.LevelUp();
        skills.LevelUp();
        Play("press U", "click ManaGain", "click Lifesteal", "press Escape");
        Of<Shoting>().currentMana = 50;
        Of<PlayerDeath>().currentHealth = 50;
        var frog = Get<Enemy>("dragon_frog");
        Place(28.9f);
        // Two quick clicks and a 1 s wait leave the frog at 20 health.
        Play("press Mouse0", "press Mouse0", "wait 1");
        Assert.Equal(20, frog.currentHealth);
        int health = Of<PlayerDeath>().currentHealth;
        // The third click kills the frog: it drops a coin and an exp ball, mana rises from 50 to
        // 70, and health rises by 15.
        Play("press Mouse0");
        Assert.True(frog.isDead);
        Assert.True(frog.animator.bools["Dead"]);
        Assert.False(frog.GetComponent<Collider2D>().enabled);
        Assert.NotNull(GameObject.Find("Coin(Clone)"));
        Assert.NotNull(GameObject.Find("SmallExpBall(Clone)"));
        Assert.Equal(70, Of<Shoting>().currentMana);
        Assert.Equal(health + 15, Of<PlayerDeath>().currentHealth);
        // One frame later the frog is destroyed, and the comparison with null uses Unity's rule
        // for destroyed objects.
        Play("wait 0.1");
        Assert.True(frog == null);
    }

    [Fact]
    public void FireballNeedsTheSkillAndManaAndHurtsAnEnemy()
    {
        Level();
        var shoting = Of<Shoting>();
        Place(27);
        // Without the Fireball skill, right click costs no mana.
        Play("press Mouse1");
        Assert.Equal(100, shoting.currentMana);
        Of<Player>().GetPlayer_Skills().LevelUp();
        // Of the two quick right clicks after unlocking, only one fires, so mana falls from 100 to
        // 85.
        Play("press U", "click Fireball", "press Escape", "press Mouse1", "press Mouse1");
        Assert.Equal(85, shoting.currentMana);
        Assert.Contains("Sound: blast", Output);
        // The fireball hits the frog, leaving it at 40 health, and the fireball itself is gone.
        Play("wait 0.2");
        Assert.Equal(40, Get<Enemy>("dragon_frog").currentHealth);
        Assert.Null(GameObject.Find("Fireball(Clone)"));
        // With 10 mana, below the 15 a shot costs, a right click fires nothing, even after a 2 s
        // wait.
        shoting.currentMana = 10;
        Play("wait 2", "press Mouse1");
        Assert.Equal(10, shoting.currentMana);
    }

    [Fact]
    public void SpikesHurtAndTintTheMapEndRespawns()
    {
        Level();
        // The loop walks right from 22 until the spikes first hurt; the knockback sets the
        // horizontal velocity to -10.
        Place(22);
        Play("hold D");
        while (Of<PlayerDeath>().currentHealth == 100) Play("wait 0.02");
        Assert.Equal(-10, Of<Player>().rb.velocity.x);
        Play("wait 0.3", "release D");
        // One spike hit costs 15 health, which the health bar follows, and tints the player red.
        Assert.Equal(85, Of<PlayerDeath>().currentHealth);
        Assert.Equal(85, Get<Slider>("HealthBar").value);
        Assert.Contains("Sound: hurt", Output);
        Assert.Equal(Color.red, Of<SpriteRenderer>().color);
        // Stepping on the spikes again within a moment costs nothing more, and 5 s later the tint
        // is back to white.
        Place(22);
        Play("wait 0.1");
        Place(24);
        Play("wait 0.1");
        Assert.Equal(85, Of<PlayerDeath>().currentHealth);
        Play("wait 5");
        Assert.Equal(Color.white, Of<SpriteRenderer>().color);
        var first = Player;
        // Walking left from x 0 for 2 s goes past the map end: the old player is destroyed and a
        // clone appears back at x 0.
        Place(0);
        Play("hold A", "wait 2", "release A", "wait 2");
        Assert.True(first == null);
        Assert.Equal("Player(Clone)", Player.name);
        Assert.Equal(0, Player.transform.position.x, 2);
        // At 10 health, one spike hit kills the player and shows the dead screen.
        Of<PlayerDeath>().currentHealth = 10;
        Place(24);
        Play("wait 0.1");
        Assert.NotNull(GameObject.Find("DeadScreen"));
    }

    [Fact]
    public void FourEnemyTouchesKillAndRespawnIsAtTheTemple()
    {
        Level();
        // Reaching x 20.6 activates the temple and moves the respawn point to x 21.
        Place(20.6f);
        Play("wait 0.1");
        Assert.Equal(21, GameObject.Find("RespawnPoint").transform.position.x);
        Assert.True(Get<RespawnTempleControler>("RespawnTemple").anim.bools["isActivated"]);
        var enemy = GameObject.Find("PatrolEnemy").transform;
        var death = Of<PlayerDeath>();
        // Each touch of the patrol costs 25 health, so touch n leaves 100 - 25n. A second touch
        // after 1 s costs nothing, and 4.1 s away ends that protection before the next touch.
        for (int touch = 1; touch <= 4; touch++)
        {
            Place(enemy.position.x);
            Play("wait 0.1");
            Assert.Equal(100 - 25 * touch, death.currentHealth);
            if (touch == 4) break;
            Play("wait 1");
            Place(enemy.position.x);
            Play("wait 0.1");
            Assert.Equal(100 - 25 * touch, death.currentHealth);
            Place(0);
            Play("wait 4.1");
        }
        // After the fourth touch, at 0 health, the player's death component is gone and a blast
        // sound has played.
        Assert.True(death == null);
        Assert.Contains("Sound: blast", Output);
        // Respawning puts a new player at the temple's x 21 with full health, unpaused, and with
        // the camera following it.
        Play("wait 0.02", "click Respawn", "wait 0.02");
        Assert.Equal(21, Player.transform.position.x, 2);
        Assert.Equal(100, Of<PlayerDeath>().currentHealth);
        Assert.Null(GameObject.Find("DeadScreen"));
        Assert.False(PauseMenu.isPaused);
        Assert.Equal(Player.transform, LevelManager.instance.cam.Follow);
        Place(enemy.position.x);
        Play("wait 0.1");
        Assert.Equal(75, Of<PlayerDeath>().currentHealth);
        // At x 5.5 the exp ball alone brings a level-up, leaving 5 exp and a point that makes
        // Fireball available.
        Place(5.5f);
        Play("wait 0.2", "press U", "click Fireball");
        Assert.Equal(5, Of<LevelUping>().currentExp);
        Assert.True(Of<Player>().canThrowFireball());
    }

    [Fact]
    public void ExpBallsFillTheBarAndLevelUp()
    {
        Level();
        var level = Of<LevelUping>();
        var bar = Get<Slider>("ExpBar");
        // The ball at x 4.5 gives 25 exp, and the bar shows 25.
        Place(4.5f);
        Play("wait 0.2");
        Assert.Equal((25, 25f), (level.currentExp, bar.value));
        // The ball at x 5.5 passes the threshold: exp carries over as 5, the next threshold and
        // bar maximum become 70, and one skill point is granted.
        Place(5.5f);
        Play("wait 0.2");
        Assert.Equal((5, 70, 1), (level.currentExp, level.toLevelUp, Of<Player>().GetPlayer_Skills().GetSkillPoints()));
        Assert.Equal((5f, 70f), (bar.value, bar.maxValue));
        Assert.Contains("Sound: level_up", Output);
    }

    [Fact]
    public void SaveAndLoadPutThePlayerBack()
    {
        Level();
        Place(2);
        Of<PlayerDeath>().currentHealth = 60;
        // The game is saved at x 2 with 60 health, the player walks right for 0.3 s, and loading
        // puts the player back at x 2 with 60 health.
        Play("press Escape", "click Save", "press Escape", "hold D", "wait 0.3", "release D", "press Escape", "click Load");
        Assert.True(File.Exists(Path.Combine(saves, "player.fun")));
        Assert.Equal(2, Player.transform.position.x, 2);
        Assert.Equal(60, Of<PlayerSave>().loadedhealth);
    }

    [Fact]
    public void LoadWithoutASaveLogsIt()
    {
        Level();
        Play("press Escape", "click Load");
        // With no save file, Load prints the full path it looked for and no exception text.
        Assert.Contains("Save file not found in " + saves + "/player.fun", Output);
        Assert.DoesNotContain("Exception", Output);
    }

    [Fact]
    public void PatrolEnemyStaysUpright()
    {
        Level();
        var patrol = GameObject.Find("PatrolEnemy").transform;
        // Tilting the patrol 30 degrees about z is undone within one frame, back to the identity
        // rotation.
        patrol.rotation = Quaternion.Euler(0, 0, 30);
        Play("wait 0.02");
        Assert.Equal((0f, 1f), (patrol.rotation.z, patrol.rotation.w));
    }
}
