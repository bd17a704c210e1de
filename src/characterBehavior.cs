using UnityEngine;

[System.Serializable]
public class characterBehavior : MonoBehaviour {

   
    private float walkSpeed = 1;

 
    private float gravity = 100;

    // Moving direction is stored in a vector
    private Vector3 moveDirection = Vector3.zero;

    // We store a reference to our character controller component
    private CharacterController charController;

    // When left mouse button is clicked the vector below will be set
    private Vector3 clickDirection;

    // Control player status
    private bool dead = false;
    public float lives = 5;     
    public float health = 10;    // Health
    public float timeLastHit = 0; 
    public float timeTillHit = 0; 

    public virtual void Start()
    {
        charController = (CharacterController)GetComponent(typeof(CharacterController));
        timeLastHit = Time.timeSinceLevelLoad;
    
       
    }

    public virtual void Update()
    {
        
       // Godmode *Debugging*
        bool godmode = true;
      

        // Returns to the menu on escape, after 300 seconds, or once lives drop below zero, so the
        // player gets a sixth death before the game ends.
        if((Input.GetKey("escape") || Time.timeSinceLevelLoad > 300 || (lives < 0))) { 
                Application.LoadLevel("MainMenu");    // Go back to Main Menu after certain actions
        }
               
       
        // Comparing isGrounded with true means input only changes moveDirection while the
        // controller is on the ground.
        if (charController.isGrounded == godmode)
        {
            // Rotate with WSAD
            transform.Rotate(new Vector3(8* Input.GetAxis("Vertical"), 0, -8 * Input.GetAxis("Horizontal")));   
             moveDirection =new Vector3(8* Input.GetAxis("Horizontal"),0,8 * Input.GetAxis("Vertical"));             

        }


        // add gravity ALWAYS
        moveDirection.y -= gravity * Time.deltaTime;

        // Move controller
        charController.Move(moveDirection*(Time.deltaTime * walkSpeed));   
  
    }

    public virtual void LateUpdate()
    {
        // Overkill Meter
        GameObject overkillBar = GameObject.Find("OverkillBar"); //Find GUI element with name
        GUITexture guiRef = (GUITexture)overkillBar.gameObject.GetComponent(typeof(GUITexture)); //Get component reference

        // Overkill Charging and Elimination
        float barChange = guiRef.pixelInset.width + 10 * Time.deltaTime;
        guiRef.pixelInset = new Rect(guiRef.pixelInset.x, guiRef.pixelInset.y, barChange, guiRef.pixelInset.height);

       
        // Changing color of the bar
        if(guiRef.pixelInset.width < 45)
        {   // Red if not within Overkill range
            // Color channels run from 0 to 1, so these values clamp to full red or green at full
            // alpha.
            guiRef.color = new Color(200,0,0,225);
        }
        else
        {   // Green if Overkill Enabled
            guiRef.color = new Color(0, 200, 0, 225);

            // Clears the shooting cooldown once the bar is back at 45 pixels, which is what lets
            // shootingBehavior fire again.
            shootingBehavior script = (shootingBehavior)gameObject.GetComponent(typeof(shootingBehavior));  // Grabbing script
            script.cooldown = false;                                                                        // END Cooldown
        }

        if (guiRef.pixelInset.width > 250)  // Reset overall bar no matter what
        {
            guiRef.pixelInset = new Rect(guiRef.pixelInset.x, guiRef.pixelInset.y, 250, guiRef.pixelInset.height);
        }

        // Respawn
        if(dead)
        {
           
             // Respawning refills the bar to its 250-pixel maximum and drops the player back in
             // from above the arena.
             guiRef.pixelInset = new Rect(guiRef.pixelInset.x, guiRef.pixelInset.y, 250, guiRef.pixelInset.height);
             dead = false;
             transform.position = new Vector3(0, 20, 0);
        }
        
    }

    // Called to check if enemy is moving across this GO
    public virtual void OnControllerColliderHit(ControllerColliderHit hit)
    {
        
        if (hit.gameObject.tag == "enemy")
        {
            // Destroy enemy
            Destroy (hit.gameObject, 0);

            // Grab new behavior
            enemyBehavior script = (enemyBehavior)hit.gameObject.GetComponent(typeof(enemyBehavior));

            // Damage Falloff
            timeTillHit = (Time.timeSinceLevelLoad - timeLastHit); // Amount of time between enemy hits the player

            // Scales this enemy's damage before it is taken off the player's health.
            if((script.damage > 1)  &&  (timeLastHit < timeTillHit))
            {
                // Reduce Damage
                script.damage = script.damage * (timeLastHit/timeTillHit);
            }

            // Player health
            health = health - Mathf.Round(script.damage);

            timeLastHit = Time.timeSinceLevelLoad;

            //Reset once health depleted
            if(health <= 0)
            {
                dead = true;
                lives = lives - 1;
                health = 10;
            }
        }
        
    }

}
