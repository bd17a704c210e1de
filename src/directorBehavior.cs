using UnityEngine;

/// <summary>
/// Spawns enemies from one of four named spawners and tunes their stats from elapsed time, kill
/// speed and accuracy.
/// </summary>
[System.Serializable]
// Controls what type of enemies are spawned
public class directorBehavior : MonoBehaviour {

    public float health = 1; //Amount of damage box inflicts.
    public float spd = 1;
    public float damage = 1;
    public float enemiesKilled = 0;
    public float enemiesSpawned = 0;
    private float part1;
    private float part2;
    private float part3;
    public float shotsFired;
    public float shotsHit;
    public float averageEnemyDeathTime;        // To detect quick kills
    public float averagePlayerHitTime;         // To detect most damaging enemies
    public float averagePlayerSight;
    public Transform prefabToSpawn;

    public float spawnTime = 0;
    public float spawnTimeRandom = 0;
    public float spawnTimer = 0;

    public virtual void Awake() //Called at start.
    {
        //Set random time for spawn
        ResetSpawnTimer();
        averagePlayerSight = 0;
        // Counters start at 1 so shotsHit / shotsFired never divides by zero; displays subtract
        // the extra kill.
        enemiesKilled = 1;
        enemiesSpawned = 1;
        shotsHit = 1;
        shotsFired = 1;
    }

    public virtual void Update() //Called multiple times per second.
    {
        // Using >= here means a timer of exactly 0 still counts down and fires on the next frame.
        if (spawnTimer >= 0)
        {
            //Counting down
            spawnTimer = spawnTimer - Time.deltaTime;

            if (spawnTimer <= 0)
            {
                //Prevent negative values on timer name
                spawnTimer = 0;

                //Instantiate new objects and reset timer

                //Spawn Object, get ref for editing manually.
                
                // RANDOM SPAWNER
                int spawnChance = (1 + (Random.Range(0, 4)));

                GameObject spawnRef = null;
                if (spawnChance == 1)
                {
                    spawnRef = GameObject.Find("Spawner_1");
                }
                else if (spawnChance == 2)
                {
                    spawnRef = GameObject.Find("Spawner_2");
                }
                else if (spawnChance == 3)
                {
                    spawnRef = GameObject.Find("Spawner_3");
                }
                else
                {
                    spawnRef = GameObject.Find("Spawner_4");
                }

                // Needs scene objects named Spawner_1 to Spawner_4; a missing one makes this line
                // throw.
                Transform objectRef = Instantiate(prefabToSpawn, spawnRef.transform.position, Quaternion.identity) as Transform;

                //Set perameters on object after instatiate
                // COUNT SPAWNED ENEMY
                enemiesSpawned = enemiesSpawned + 1;

                enemyBehavior enemyScript = (enemyBehavior)objectRef.gameObject.GetComponent(typeof(enemyBehavior)); //Get enemy behavior on new object
                // Each new enemy copies the director's current stats, so later changes do not
                // affect enemies already spawned.
                enemyScript.health = this.health;
                enemyScript.spd = this.spd;
                enemyScript.damage = this.damage;
                
                objectRef.renderer.material.color = new Color(enemyScript.damage / 10, enemyScript.health / 10, enemyScript.spd / 10);
                enemyScript.createdTime = Time.timeSinceLevelLoad;

                ResetSpawnTimer();
            }


        }

    }

    public virtual void ResetSpawnTimer()
    {
        // DIFFICULTY AT 250 IS NEAR IMPOSSIBLE
        spawnTimer = ((250 - Time.timeSinceLevelLoad) * (250 - Time.timeSinceLevelLoad)/6000) + 1;
        // At 0 s damage is 10 - 20.8, clamped to 1; it reaches 10 at 250 s and falls again after.
        damage = (-((250 - Time.timeSinceLevelLoad) * (250 - Time.timeSinceLevelLoad)/3000)) + 10;

        if (damage < 1)
            damage = 1;

    }
}
