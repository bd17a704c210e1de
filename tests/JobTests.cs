/*
 * Exercises the example end to end. Each test feeds Program.Do's command lines through Start and
 * Do, then checks the printed output or reads fields of scene objects found by name with Get.
 * Frames are a fixed 0.02 s, so run 50 is one second of game time and run 15000 is 300 seconds.
 * Mouse positions count up from the bottom of the 800 by 600 screen, and the camera maps one world
 * unit to 20 pixels about the screen centre.
 */
using UnityEngine;
using Xunit;
using static Play;

// One test a job of shared/JOBS.md, in its order.
public class JobTests
{
    [Fact]
    public void StartGameLoadsTheArena()
    {
        Assert.EndsWith("Loaded level MainMenu\nLoaded level Game\n", Start(ToGame));
        Assert.NotNull(GameObject.Find("Character"));
    }

    [Fact]
    public void MenuButtonsShowTheirTextureUntilTheNextClick()
    {
        // GUI.Button turns y into 600 - y, so these clicks land 340, 370 and 400 pixels from the
        // top, and 290 lands at 310. A click lasts one frame, so each click needs its own run.
        foreach ((int y, string texture) in new[] { (260, "howToPlayTexture"), (230, "aboutTexture"), (200, "creditsTexture") })
        {
            Start("mouse 400 " + y, "click", "run 1");
            Assert.Equal(texture, Get<GUITexture>("Credits").texture.name);
            Do("mouse 400 290", "click", "run 1");
            Assert.Equal("noTex", Get<GUITexture>("Credits").texture.name);
            Assert.Null(GameObject.Find("Character"));
            Assert.True(Get<mainMenuGUI>("Menu").ShowButton);
        }
    }

    [Fact]
    public void QuitEndsTheProgram()
    {
        // 170 is 430 pixels from the top. The output ends with Quit because Run reads no line
        // after the quitting frame, so show never runs.
        Assert.EndsWith("Quit\n", Start("mouse 400 170", "click", "run 1", "show"));
    }

    [Fact]
    public void MenuModelSpins()
    {
        Start("run 50");
        // 50 frames are one second, so the model turns 10 degrees a second about y.
        Assert.Equal(10, Get<Transform>("Model").eulerAngles.y, 2);
    }

    [Fact]
    public void AxesRollTheCharacterOverTheGround()
    {
        Start(ToGame, "axis Horizontal 1", "run 50");
        Transform character = Get<Transform>("Character");
        // Full Horizontal input moves the character 8 units in one second. Transform.Rotate keeps
        // angles in 0..360, so, for example, a turn of -40 degrees reads as 320.
        Assert.Equal(8, character.position.x, 3);
        Assert.Equal(320, character.eulerAngles.z, 3);
        character.position = new Vector3(0, 3, 0);
        Do("run 50");
        // Lifted to y 3, the character comes back down to 0.5, its controller's radius, where Move
        // holds it on the ground.
        Assert.Equal(0.5f, character.position.y, 3);
    }

    [Fact]
    public void EscapeGoesBackToTheMenu()
    {
        Assert.EndsWith("Loaded level Game\nLoaded level MainMenu\n", Start(ToGame, "key escape", "run 1"));
        Start(ToGame);
        Get<characterBehavior>("Character").lives = 1000;
        // 15000 frames are exactly 300 s with no level change; the menu loads within the next two
        // frames.
        Assert.Equal("", Do("run 15000"));
        Assert.Equal("Loaded level MainMenu\n", Do("run 2"));
    }

    [Fact]
    public void ClickFiresABulletTowardThePointer()
    {
        // The camera is straight above the character, so x 600 is 200 pixels right of the 400
        // centre. At 20 pixels a unit that is 10 units along +x, so the bullet moves along x with
        // no z.
        Start(ToGame, "mouse 600 300", "click", "run 1");
        Assert.Equal(2, Get<directorBehavior>("Director").shotsFired);
        Assert.Equal(20, Get<Rigidbody>("Bullet(Clone)").velocity.x, 3);
        Assert.Equal(0, Get<Rigidbody>("Bullet(Clone)").velocity.z, 3);
        Assert.Equal(246.2f, Get<GUITexture>("OverkillBar").pixelInset.width, 3);
    }

    [Fact]
    public void OverkillBarGrowsRedThenGreenAndEndsTheCooldown()
    {
        Start(ToGame);
        GUITexture bar = Get<GUITexture>("OverkillBar");
        bar.pixelInset = new Rect(10, 10, 40, 20);
        Get<shootingBehavior>("Character").cooldown = true;
        Do("run 1");
        Assert.Equal(200, bar.color.r);
        Assert.True(Get<shootingBehavior>("Character").cooldown);
        Do("run 25");
        Assert.Equal(45.2f, bar.pixelInset.width, 3);
        Assert.Equal(200, bar.color.g);
        Assert.False(Get<shootingBehavior>("Character").cooldown);
    }

    [Fact]
    public void ScrollZoomsTheCamera()
    {
        Start(ToGame, "scroll -1", "run 1");
        // Scroll lasts one frame, so run 2 after scroll 1 changes the distance only once, from 11
        // back to 10.
        Assert.Equal(11, Get<MouseOrbit>("Main Camera").distance);
        Do("scroll 1", "run 2");
        Assert.Equal(10, Get<MouseOrbit>("Main Camera").distance);
    }

    [Fact]
    public void DirectorSpawnsAnEnemyWithItsStats()
    {
        Start(ToGame, "run 568");
        directorBehavior director = Get<directorBehavior>("Director");
        director.health = 3;
        director.spd = 2;
        Do("run 1");
        Assert.Equal(1, director.enemiesSpawned);
        Do("run 1");
        Assert.Equal(2, director.enemiesSpawned);
        enemyBehavior enemy = LastEnemy();
        // The character starts at the origin, and each Spawner_ point in Levels lies 12 units from
        // it.
        Assert.Equal(12, (enemy.transform.position - new Vector3(0, 0.5f, 0)).magnitude, 3);
        Assert.Equal((3, 2, 1), (enemy.health, enemy.spd, enemy.damage));
        Color color = enemy.renderer.material.color;
        Assert.Equal((0.1f, 0.3f, 0.2f), (color.r, color.g, color.b));
        Assert.Equal(10.488f, director.spawnTimer, 3);
    }

    [Fact]
    public void EnemiesChaseTheCharacterOnTheGround()
    {
        Start(ToGame);
        enemyBehavior enemy = Spawn();
        Transform character = Get<Transform>("Character");
        float before = (enemy.transform.position - character.position).magnitude;
        Do("run 50");
        Assert.Equal(before - 2, (enemy.transform.position - character.position).magnitude, 3);
        Vector3 held = enemy.transform.position;
        character.position = new Vector3(0, 100, 0);
        Do("run 5");
        Assert.Equal(held.x, enemy.transform.position.x);
    }

    [Fact]
    public void ShotEnemyIsHitThenExplodes()
    {
        Start(ToGame);
        directorBehavior director = Get<directorBehavior>("Director");
        enemyBehavior enemy = Spawn();
        enemy.health = 2;
        // Called directly, outside Engine.Physics, with the character as the other object.
        enemy.OnCollisionEnter(new Collision { gameObject = GameObject.Find("Character") });
        Assert.Equal((1f, 2f), (director.shotsHit, enemy.health));
        for (int shot = 0; shot < 2; shot++)
        {
            // Aims through the camera the game uses, so the click fires at the enemy; 40 frames
            // give the bullet 0.8 s to reach it.
            Vector3 aim = Get<Camera>("Main Camera").WorldToScreenPoint(enemy.transform.position);
            Do("mouse " + aim.x + " " + aim.y, "click", "run 40");
        }
        Assert.Equal(3, director.shotsHit);
        Assert.Equal(0, enemy.health);
        Assert.Equal(0f, enemy.renderer.material.color.g);
        Assert.Equal(2, director.enemiesKilled);
        Assert.NotNull(GameObject.Find("Explosion(Clone)"));
        // Destroy only marks the object, and Engine.Frame takes it out of the scene at the end of
        // the frame in which it falls due.
        Assert.DoesNotContain(enemy.gameObject, Engine.scene);
    }

    [Fact]
    public void EnemyTouchingTheCharacterHurtsIt()
    {
        Start(ToGame);
        enemyBehavior enemy = Spawn();
        enemy.damage = 0.6f;
        Touch(enemy);
        Assert.Equal(9, Get<characterBehavior>("Character").health);
        Assert.DoesNotContain(enemy.gameObject, Engine.scene);
    }

    [Fact]
    public void HudShowsLivesTheNextEnemyAndTimeLeft()
    {
        Start(ToGame, "run 50");
        Assert.Equal("Lives: 5\nHealth: 10\nAccuracy: 100%\n Enemies Killed: 0", Get<GUIText>("Stats").text);
        Assert.Equal("Next Enemy: 10\n Health: 1\n Speed: 1\n Damage: 1", Get<GUIText>("DirectorStats").text);
        Assert.Equal("299", Get<GUIText>("TimeLeft").text);
    }

    [Fact]
    public void PlotAddsABarAtTheRightOfTheRollingGraph()
    {
        Start(ToGame, "plot 40", "run 1");
        GuiGraphScript graph = Get<GuiGraphScript>("Graph");
        Assert.Equal(100, graph.graphData.length);
        // The UnityScript array indexes from 0, so 99 holds the newest point and 98 the one before
        // it.
        Assert.Equal((15, 40), (graph.graphData[98], graph.graphData[99]));
        Texture2D texture = Get<GUITexture>("Graph").texture;
        // Texture rows count up from the bottom; red at row 50 but not at row 51 marks the top of
        // the new bar in column 110.
        Assert.Equal(Color.red, texture.GetPixel(110, 50));
        Assert.NotEqual(Color.red, texture.GetPixel(110, 51));
        Assert.NotEqual(Color.red, texture.GetPixel(109, 26));
    }

    [Fact]
    public void StoryGraphDrawsTheCurveAndAMovingGrayBar()
    {
        Start(ToGame, "run 2");
        Texture2D texture = Get<GUITexture>("StoryGraph").texture;
        Assert.Equal(Color.red, texture.GetPixel(13, 19));
        Assert.NotEqual(Color.red, texture.GetPixel(13, 20));
        Assert.Equal(Color.gray, texture.GetPixel(12, 90));
        Assert.NotEqual(Color.gray, texture.GetPixel(13, 90));
    }

    [Fact]
    public void TimedSpawnerSpawnsAtItsPlace()
    {
        Start(ToGame);
        // Steps one frame at a time until the first copy of the enemy prefab appears. Levels gives
        // the timed Spawner spawnTime 5 and spawnTimeRandom 1, and places it at x 12, z 12.
        while (GameObject.Find("Enemy(Clone)") == null)
        {
            Do("run 1");
        }
        enemyBehavior enemy = LastEnemy();
        Assert.InRange(enemy.createdTime, 5, 6);
        Assert.Equal((12f, 12f), (enemy.transform.position.x, enemy.transform.position.z));
        Color color = enemy.renderer.material.color;
        Assert.Equal((0.1f, 0.1f, 0.1f), (color.r, color.g, color.b));
    }

    [Fact]
    public void BulletsGoWhenTheirLifeRunsOut()
    {
        // Levels gives the bullet a TemporaryObject life of 2. At 95 frames (1.9 s) the bullet is
        // still there; at 105 frames (2.1 s) it is gone.
        Start(ToGame, "click", "run 95");
        Assert.NotNull(GameObject.Find("Bullet(Clone)"));
        Do("run 10");
        Assert.Null(GameObject.Find("Bullet(Clone)"));
    }
}
