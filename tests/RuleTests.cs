/*
 * Tests drive the game through Play: Start enters the level with ToGame, Do advances frames, and
 * fields are set directly to stage each case. Each test then reads component state to check the
 * director's curve, kill tuning, hit damage falloff, lives and respawn, the overkill bar, zoom
 * limits and the story graph. They run one at a time because the engine's state is static.
 */
using UnityEngine;
using Xunit;
using static Play;

// The rules that the jobs rest on, through the levels of the start.
public class RuleTests
{
    [Fact]
    public void SpawnTimerAndDamageFollowTheCurveWithDamageAtLeastOne()
    {
        Start(ToGame);
        directorBehavior director = Get<directorBehavior>("Director");
        Assert.Equal(11.397f, director.spawnTimer, 3);
        Assert.Equal(1, director.damage);
        // The timer is reset by hand after the extra 4499 frames, so the expected 5.267 and 1.467
        // are read at that later point.
        Do("run 4499");
        director.ResetSpawnTimer();
        Assert.Equal(5.267f, director.spawnTimer, 3);
        Assert.Equal(1.467f, director.damage, 3);
    }

    [Fact]
    public void KillsTuneTheDirector()
    {
        Start(ToGame);
        directorBehavior director = Get<directorBehavior>("Director");
        // Every kill in this test reuses this one collision, which carries only the bullet's
        // gameObject.
        Collision shot = new Collision { gameObject = Get<shootingBehavior>("Character").newBullet.gameObject };
        enemyBehavior enemy = Spawn();
        Do("run 50");
        float first = Time.timeSinceLevelLoad - enemy.createdTime;
        enemy.OnCollisionEnter(shot);
        // After the first kill the average is half the first lifetime, and spd and health stay at
        // 1.
        Assert.Equal(first / 2, director.averageEnemyDeathTime, 4);
        Assert.Equal(1, director.spd);
        Assert.Equal(1, director.health);

        enemy = Spawn();
        Do("run 100");
        float second = Time.timeSinceLevelLoad - enemy.createdTime;
        enemy.OnCollisionEnter(shot);
        // The second kill averages the previous average with the new lifetime, and spd becomes
        // that average divided by the first one.
        float average = (first / 2 + second) / 2;
        Assert.Equal(average, director.averageEnemyDeathTime, 4);
        Assert.Equal(average / (first / 2), director.spd, 4);

        Do("run 2000");
        enemy = Spawn();
        // Health is set to 10 just before the kill, so the expected 2 comes from this one kill.
        director.health = 10;
        enemy.OnCollisionEnter(shot);
        Assert.Equal(2, director.health);
    }

    [Fact]
    public void DamageFallsOffOnlyAfterALongerGapBetweenHits()
    {
        // The extra 49 frames put the first hit at timeLastHit 1.02.
        Start(ToGame, "run 49");
        characterBehavior player = Get<characterBehavior>("Character");
        Touch(Spawn());
        Assert.Equal(9, player.health);
        Assert.Equal(1.02f, player.timeLastHit, 3);

        Do("run 150");
        enemyBehavior enemy = Spawn();
        enemy.damage = 3;
        Touch(enemy);
        // After the longer gap, damage 3 is scaled by 1.02 over timeTillHit and health drops only
        // by 1.
        Assert.Equal(3 * 1.02f / player.timeTillHit, enemy.damage, 3);
        Assert.Equal(8, player.health);
        Assert.Equal(1.02f + player.timeTillHit, player.timeLastHit, 3);

        Do("run 10");
        enemy = Spawn();
        enemy.damage = 2;
        Touch(enemy);
        // After just 10 frames the gap is short, so damage 2 stays whole and health drops by 2.
        Assert.Equal(2, enemy.damage);
        Assert.Equal(6, player.health);
    }

    [Fact]
    public void DeathCostsALifeAndRespawnsThenNoLivesEndTheGame()
    {
        Start(ToGame);
        characterBehavior player = Get<characterBehavior>("Character");
        GUITexture bar = Get<GUITexture>("OverkillBar");
        // The bar is shrunk first so its reset to width 250 on death can be seen.
        bar.pixelInset = new Rect(10, 10, 100, 20);
        player.health = 1;
        Touch(Spawn());
        Assert.Equal((4f, 10f), (player.lives, player.health));
        Assert.Equal(20, player.transform.position.y);
        Assert.Equal(250, bar.pixelInset.width);

        // With no lives left, the next death takes lives to -1 and the following frame loads
        // MainMenu.
        player.lives = 0;
        player.health = 1;
        Touch(Spawn());
        Assert.Equal(-1, player.lives);
        Assert.EndsWith("Loaded level MainMenu\n", Do("run 1"));
    }

    [Fact]
    public void HeldRightButtonDrainsTheBarIntoACooldown()
    {
        Start(ToGame);
        directorBehavior director = Get<directorBehavior>("Director");
        GUITexture bar = Get<GUITexture>("OverkillBar");
        Assert.Equal(250, bar.pixelInset.width);
        Do("hold", "run 100");
        Assert.True(Get<shootingBehavior>("Character").cooldown);
        Assert.Equal(66, director.shotsFired);
        Assert.Equal(10, bar.pixelInset.width, 3);
        // At width 3, one click leaves 2.2, so each shot costs 0.8 of bar width.
        bar.pixelInset = new Rect(10, 10, 3, 20);
        Do("click", "run 1");
        Assert.Equal(67, director.shotsFired);
        Assert.Equal(2.2f, bar.pixelInset.width, 3);
    }

    [Fact]
    public void ZoomStaysBetween8And15()
    {
        Start(ToGame);
        MouseOrbit orbit = Get<MouseOrbit>("Main Camera");
        // Ten scroll steps each way pin the distance at its 15 and 8 limits.
        for (int i = 0; i < 10; i++)
        {
            Do("scroll -1", "run 1");
        }
        Assert.Equal(15, orbit.distance);
        for (int i = 0; i < 10; i++)
        {
            Do("scroll 1", "run 1");
        }
        Assert.Equal(8, orbit.distance);
    }

    [Fact]
    public void StoryCurveMeetsItsPartsAndTheGrayBarStopsAtColumn100()
    {
        Start(ToGame, "run 300");
        GuiGraphStory story = Get<GuiGraphStory>("StoryGraph");
        // These indices sit at both ends of the graph and on each side of the joins at 59/60 and
        // 64/65.
        int[] edges = { 0, 59, 60, 64, 65, 99 };
        Assert.Equal(new object[] { 9, 49, 49, 48, 46, 13 }, System.Array.ConvertAll(edges, i => story.graphData[i]));
        Assert.Equal(Color.gray, story.texture.GetPixel(110, 50));
        Assert.NotEqual(Color.gray, story.texture.GetPixel(111, 50));
    }
}
