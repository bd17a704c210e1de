using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the start as a user does, with its commands, and reads the scene it runs.
static class Play
{
    public const string ToGame = "mouse 400 290\nclick\nrun 2";

    public static string Start(params string[] commands)
    {
        StringWriter output = new StringWriter();
        Program.Run(new StringReader(string.Join("\n", commands)), output);
        Assert.DoesNotContain("Error", output.ToString());
        return output.ToString();
    }

    public static string Do(params string[] commands)
    {
        StringWriter output = new StringWriter();
        foreach (string command in commands)
        {
            Program.Do(command, output);
        }
        Assert.DoesNotContain("Error", output.ToString());
        return output.ToString();
    }

    public static T Get<T>(string name) where T : Component
    {
        return (T)GameObject.Find(name).GetComponent(typeof(T));
    }

    public static enemyBehavior LastEnemy()
    {
        return (enemyBehavior)Engine.scene.FindLast(o => o.name == "Enemy(Clone)").GetComponent(typeof(enemyBehavior));
    }

    // Lets the Director spawn at once.
    public static enemyBehavior Spawn()
    {
        Get<directorBehavior>("Director").spawnTimer = 0.01f;
        Do("run 1");
        return LastEnemy();
    }

    // Puts the enemy against the Character for one frame.
    public static void Touch(enemyBehavior enemy)
    {
        enemy.transform.position = Get<Transform>("Character").position + new Vector3(0.9f, 0, 0);
        Do("run 1");
    }
}
