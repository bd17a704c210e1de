using UnityEngine;

[System.Serializable]
public class timeLeftScript : MonoBehaviour {

	public virtual void Update() //Called multiple times per second.
    {
        GameObject characterRef = GameObject.Find("Character"); //Grab Character (not Player) reference by unique name.
        characterBehavior characterScript = (characterBehavior)characterRef.gameObject.GetComponent(typeof(characterBehavior));

        // Counts down the 300-second limit at which characterBehavior returns to the menu; goes
        // negative only if that does not happen.
        gameObject.guiText.text = "" + Mathf.Round(300 - Time.timeSinceLevelLoad);
	}

}
