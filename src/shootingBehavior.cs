using UnityEngine;

[System.Serializable]
public class shootingBehavior : MonoBehaviour {

    public Transform newBullet;
    public Vector3 objectPos;
    public Camera Camera;
    public bool cooldown;

    public virtual void Update()
    {
        // Changing distance from character
        GameObject camera = GameObject.Find("Main Camera");
        MouseOrbit script = (MouseOrbit)camera.gameObject.GetComponent(typeof(MouseOrbit));

        if (Input.GetAxis("Mouse ScrollWheel") < 0)
        { // Zoom Out
            if (script.distance < 15)
            {
                script.distance = script.distance + 1;
            }
        }

        else if (Input.GetAxis("Mouse ScrollWheel") > 0)
        { // Zoom In
            if (script.distance > 8)
            {
                script.distance = script.distance - 1;
            }
        }

        // Overkill Meter
        GameObject overkillBar = GameObject.Find("OverkillBar"); //Find GUI element with name
        GUITexture guiRef = (GUITexture)overkillBar.gameObject.GetComponent(typeof(GUITexture)); //Get component reference

        // Controlling Player click spam
        if (Input.GetMouseButtonDown(0) == false && (Input.GetMouseButton(1) == false || guiRef.pixelInset.width <= 5 || cooldown == true)) // This line controls the overkill meter
        {
            return;
        }

        // Depleting power for shooting
        float barChange = guiRef.pixelInset.width - 200 * Time.deltaTime;
        guiRef.pixelInset = new Rect(guiRef.pixelInset.x, guiRef.pixelInset.y, barChange, guiRef.pixelInset.height);

        // Starting Cooldown
        if (guiRef.pixelInset.width < 5)
            cooldown = true;

        // Minimum 2 pixels
        if (guiRef.pixelInset.width < 2)
        {
            // Keeps the width positive so the bar never disappears or inverts.
            guiRef.pixelInset = new Rect(guiRef.pixelInset.x, guiRef.pixelInset.y, 2, guiRef.pixelInset.height);
        }

        //Instantiate() Creates a copy of a GameObject. So the following statement creates a GameObject, stores
        //it in 'newBullet', and sets it to appear at the same location as this GameObject. It does not
        //'reset' this GameObject.
        // Initialize first shot

        // COUNT FIRED SHOTS
        GameObject director = GameObject.Find("Director");
        directorBehavior DirectorScript = (directorBehavior)director.gameObject.GetComponent(typeof(directorBehavior));
        DirectorScript.shotsFired = DirectorScript.shotsFired + 1;

        //Calculate the direction the player clicked using this script's transform
        Vector3 clickDirection = new Vector3(Input.mousePosition.x, 0, Input.mousePosition.y);

        //Find direction in the world that the item is moving.
        objectPos = Camera.WorldToScreenPoint(transform.position);
        // Maps screen x/y onto world x/z so the aim vector lies on the ground plane.
        objectPos.z = objectPos.y;
        objectPos.y = 0;


        clickDirection -= objectPos;


        clickDirection.Normalize();
        //Add a force to the new bullet (which, in this case has a Rigidbody)
        //Normalize() changes modifies a vector so that it points in the same direction, but is
        //One unit long.

        //This copies the object, and then takes a reference to the new copy.
        Transform newBulletRef = Instantiate(newBullet, new Vector3(transform.position.x, transform.position.y + 0.1f, transform.position.z), Quaternion.identity) as Transform;


        newBulletRef.rigidbody.AddForce(clickDirection * 1000);

    }



}
