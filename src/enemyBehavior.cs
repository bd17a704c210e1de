using UnityEngine;

[System.Serializable]
public class enemyBehavior : MonoBehaviour {

    public float health = 1; //Amount of damage box inflicts.
    public float spd = 1;
    public float damage = 1;

    public Transform explosion;
    public float createdTime = 0;
    public float timeLived = 0;
    public float timeTillClose;
    public bool visited;


    public Transform target;
    


    //A function that moves a GameObject from one Vector towards the next.
    //In this function, 'start' is where you want the object to start, 'end' is where you want the object to go
    //And 'speed' is how quickly you want the object to move.
    public virtual void MoveBetweenPoints(Vector3 start, Vector3 end, float speed)
    {

        // Moves a fixed distance of speed per second toward end, without overshoot checks, so it
        // can jitter once it is on the target.
        float moveFract = Time.deltaTime;
        //Calculate the direction needed to move the object:
        //Subtract 'start' from 'end', then normalize the result so that it is a direction
        //rather than a position in space.
        Vector3 directionToMove = end - start;
        directionToMove = Vector3.Normalize(directionToMove);

        //'moveFract' is the amount of time since the last game loop, so the
        //frame-to-frame movement is smooth.

        //Move the object using 'directionToMove'.
        transform.position = start + (directionToMove * moveFract * speed);

    }

    public virtual void Start()
    {

        visited = false;
    }


    public virtual void Update()
    {
        GameObject character = GameObject.Find("Character");

        // Move towards the player
        if(character.transform.position.y < 2)   // Player is not falling
        {
            MoveBetweenPoints(transform.position, character.transform.position, 2*spd); // Previously no 2 multiple
        }
        
       
    }
    // Called to check if bullet is moving across this GO
    public virtual void OnCollisionEnter(Collision collision)
    {
        
        // Only a bullet counts as a hit.
        if (collision.gameObject.tag != "bullet")
        {
            return;
        }

        GameObject director = GameObject.Find("Director");
        directorBehavior DirectorScript = (directorBehavior)director.gameObject.GetComponent(typeof(directorBehavior));
        DirectorScript.shotsHit = DirectorScript.shotsHit + 1;

        // Health falls by one per hit, so health 3 takes three hits.
        if(--health <= 0)
        {
            timeLived = Time.timeSinceLevelLoad - createdTime; //See how long we know long the enemy has been alive
            Instantiate(explosion, transform.position, Quaternion.identity);
            Destroy(gameObject, 0.1f);

            // Increase number of enemies player has killed
            DirectorScript.enemiesKilled = DirectorScript.enemiesKilled + 1;

            // Calculate how long we know for the enemy to die
            timeLived = Time.timeSinceLevelLoad - createdTime;
            float AverageEnemyDeath;
            float ratioTime;

            // Player seems to be faltering
            AverageEnemyDeath = (DirectorScript.averageEnemyDeathTime + timeLived)/2;
            
            // The first kill has no meaningful previous average to compare with, so speed only
            // changes from the third counted kill onward.
            if (DirectorScript.enemiesKilled > 2)
            {
                ratioTime = (AverageEnemyDeath / DirectorScript.averageEnemyDeathTime);
            }
            else
            {
                ratioTime = 1;
            }
            // Slower kills than average raise enemy speed and faster ones lower it, by the same
            // ratio.
            DirectorScript.spd = (DirectorScript.spd * ratioTime);

            DirectorScript.averageEnemyDeathTime = AverageEnemyDeath;


            // Decrease difficulty based on player performance + decrease difficulty based on time since start
            DirectorScript.health = DirectorScript.health * ((250f - Time.timeSinceLevelLoad)/250f + (DirectorScript.shotsHit/DirectorScript.shotsFired));
            
            // Die Ellipsoid
            if (DirectorScript.health > Mathf.Round((1 - (250f - Time.timeSinceLevelLoad)/250f) * 10))
            {
                DirectorScript.health = Mathf.Round((1 - (250f - Time.timeSinceLevelLoad)/250f) * 10);
            }

            if (DirectorScript.health < 1)
            {
                DirectorScript.health = 1;
            }

        }

        // Recolors from this enemy's updated stats so damage shows as it is hit.
        renderer.material.color = new Color(damage / 10, health / 10, spd / 10);
    }

}
