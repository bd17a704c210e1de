using UnityEngine;

[System.Serializable]
public class TemporaryObject : MonoBehaviour {

    public float life = 1; //Time object will live in seconds.
    public virtual void Update() //Called multiple times per second.
    {
        life = life - Time.deltaTime;
        if(life <= 0)
        {
            // Destroy only takes effect at the end of the frame, so Update may still run once more
            // before removal.
            Destroy(gameObject, 0);
        }

    }
}
