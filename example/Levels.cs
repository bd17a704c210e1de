// The two levels of the game, built in code in place of Unity's scene files: the objects that the
// scripts look up by name, with the scripts of src/ on them. Textures are blank placeholders.
using UnityEngine;

public static class Levels
{
    /// <summary>
    /// Menu gets four blank 64 by 64 textures, each named after its field, so a test can tell by
    /// name which one the Credits GUITexture shows.
    /// </summary>
    public static void MainMenu()
    {
        Make("Credits", new GUITexture());
        Make("Menu", new mainMenuGUI { noTex = Blank("noTex"), creditsTexture = Blank("creditsTexture"), aboutTexture = Blank("aboutTexture"), howToPlayTexture = Blank("howToPlayTexture") });
        Make("Model", new xRotation());
    }

    public static void Game()
    {
        // Engine.Prefab keeps these three out of the scene, so they get no frames or collisions of
        // their own. Scripts hold them by their transforms, and Instantiate copies the whole
        // GameObject with its tag and components, giving each Renderer copy a material of its own.
        GameObject explosion = Engine.Prefab("Explosion");
        explosion.AddComponent(new TemporaryObject { life = 0.5f });
        GameObject enemy = Engine.Prefab("Enemy");
        enemy.tag = "enemy";
        enemy.AddComponent(new Renderer());
        enemy.AddComponent(new Collider());
        enemy.AddComponent(new enemyBehavior { explosion = explosion.transform });
        GameObject bullet = Engine.Prefab("Bullet");
        bullet.tag = "bullet";
        bullet.AddComponent(new Rigidbody());
        // At radius 0.1 against an enemy's default 0.5, a bullet touches an enemy once their
        // centres are 0.6 units apart or less. Its Rigidbody lets that pair collide, since Physics
        // skips pairs where neither has one.
        bullet.AddComponent(new Collider { radius = 0.1f });
        bullet.AddComponent(new Renderer());
        bullet.AddComponent(new TemporaryObject { life = 2 });

        // One Camera instance sits on Main Camera and in shootingBehavior, so screen points worked
        // out there follow the camera that MouseOrbit moves.
        Camera view = new Camera();
        GameObject camera = Make("Main Camera", view);
        GameObject character = Make("Character", new CharacterController(), new characterBehavior(), new shootingBehavior { newBullet = bullet.transform, Camera = view });
        // 0.5 is the CharacterController's default radius, the height at which Move holds it on
        // the ground.
        character.transform.position = new Vector3(0, 0.5f, 0);
        camera.AddComponent(new MouseOrbit { target = character.transform });
        // 0.5 plus MouseOrbit's default distance of 10.
        camera.transform.position = new Vector3(0, 10.5f, 0);
        Make("Director", new directorBehavior { prefabToSpawn = enemy.transform });
        Vector3[] spawners = { new Vector3(12, 0.5f, 0), new Vector3(0, 0.5f, 12), new Vector3(-12, 0.5f, 0), new Vector3(0, 0.5f, -12) };
        for (int i = 0; i < spawners.Length; i++)
        {
            Make("Spawner_" + (i + 1)).transform.position = spawners[i];
        }
        Make("Spawner", new SpawningBehavior { prefabToSpawn = enemy.transform, spawnTime = 5, spawnTimeRandom = 1 }).transform.position = new Vector3(12, 0.5f, 12);
        Make("OverkillBar", new GUITexture { pixelInset = new Rect(10, 10, 250, 20) });
        Make("Stats", new GUIText(), new guiTextScript());
        Make("DirectorStats", new GUIText(), new directorGuiStats());
        Make("TimeLeft", new GUIText(), new timeLeftScript());
        Make("Graph", new GUITexture(), new GuiGraphScript());
        Make("StoryGraph", new GUITexture(), new GuiGraphStory());
    }

    /// <summary>
    /// The GameObject constructor adds the Transform and puts the object in the scene first, so
    /// each script here gets Awake as it is added, in argument order.
    /// </summary>
    static GameObject Make(string name, params Component[] components)
    {
        GameObject made = new GameObject(name);
        foreach (Component c in components)
        {
            made.AddComponent(c);
        }
        return made;
    }

    static Texture2D Blank(string name)
    {
        return new Texture2D(64, 64) { name = name };
    }
}
