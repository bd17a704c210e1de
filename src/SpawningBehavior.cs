using UnityEngine;

/// <summary>
/// Spawns prefabToSpawn at this object's position after spawnTime plus a random extra of up to
/// spawnTimeRandom seconds, then repeats.
/// </summary>
[System.Serializable]
public class SpawningBehavior : MonoBehaviour {
    public Transform prefabToSpawn;

    public float spawnTime = 0;
    public float spawnTimeRandom = 0;
    private float spawnTimer = 0;

    public virtual void Awake() //Called at start.
    {
        //Set random time for spawn
        ResetSpawnTimer();
    }

    public virtual void Update() //Called multiple times per second.
    {
        // With a timer of zero or less nothing counts down, so spawnTime and spawnTimeRandom both
        // at 0 stops spawning entirely.
        if(spawnTimer > 0)
        {
            //Counting down
            spawnTimer = spawnTimer - Time.deltaTime;

            if(spawnTimer <= 0)
            {
                //Prevent negative values on timer name
                spawnTimer = 0;

                //Instantiate new objects and reset timer

                //Spawn Object, get ref for editing manually.

                // The prefab must carry an enemyBehavior component, otherwise enemyScript below is
                // null.
                Transform objectRef = Instantiate(prefabToSpawn, transform.position, Quaternion.identity) as Transform;

                //Set perameters on object after instatiate
                enemyBehavior enemyScript = (enemyBehavior)objectRef.gameObject.GetComponent(typeof(enemyBehavior)); //Get enemy behavior on new object
                
                // Color channels read stats divided by 10, so values of 10 and above show at full
                // intensity.
                objectRef.renderer.material.color = new Color(enemyScript.health / 10, enemyScript.damage / 10, enemyScript.spd / 10);
                enemyScript.createdTime = Time.timeSinceLevelLoad;

                ResetSpawnTimer();
            }


        }
    }

    public virtual void ResetSpawnTimer()
    {
        // The random part is scaled by 100 and back, e.g. spawnTimeRandom 2 gives an extra between
        // 0 and 2 seconds.
        spawnTimer = spawnTime + (Random.Range(0, spawnTimeRandom * 100) / 100f);
    }
}
