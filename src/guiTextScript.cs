/*
 * Each frame, finds the Character and Director objects by name and rebuilds this object's GUIText
 * with the player's lives, health, shot accuracy and kill count.
 */
using UnityEngine;

[System.Serializable]
public class guiTextScript : MonoBehaviour {

	public virtual void Update() //Called multiple times per second.
    {
        GameObject characterRef = GameObject.Find("Character"); //Grab Character (not Player) reference by unique name.
        characterBehavior characterScript = (characterBehavior)characterRef.gameObject.GetComponent(typeof(characterBehavior));

        // The director's counters start at 1 in its Awake, so accuracy begins at 1/1 = 100%, and
        // the shown kill count drops that starting 1, so 4 stored kills display as 3.
        GameObject director = GameObject.Find("Director");
        directorBehavior DirectorScript = (directorBehavior)director.gameObject.GetComponent(typeof(directorBehavior));

        // Display number of enemies killed
        gameObject.guiText.text =   "Lives: " + characterScript.lives +
                                    "\nHealth: " + characterScript.health +
                                    "\nAccuracy: " + Mathf.Round((DirectorScript.shotsHit/DirectorScript.shotsFired) * 100) + "%" +
                                    "\n Enemies Killed: " + Mathf.Round(DirectorScript.enemiesKilled - 1);
	}

}
