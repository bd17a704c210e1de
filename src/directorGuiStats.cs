/*
 * Each frame, finds the objects named Character and Director by name and writes the director's
 * next-spawn countdown and its current enemy health, speed and damage settings into this object's
 * GUIText.
 */
using UnityEngine;

[System.Serializable]
public class directorGuiStats : MonoBehaviour {

    public virtual void Update() //Called multiple times per second.
    {
        GameObject characterRef = GameObject.Find("Character"); //Grab Character (not Player) reference by unique name.
        characterBehavior characterScript = (characterBehavior)characterRef.gameObject.GetComponent(typeof(characterBehavior));

        GameObject director = GameObject.Find("Director");
        directorBehavior DirectorScript = (directorBehavior)director.gameObject.GetComponent(typeof(directorBehavior));

        // Values are rounded for display, so a fresh countdown of about 11.4 seconds reads 11.
        gameObject.guiText.text = "Next Enemy: " + Mathf.Round(DirectorScript.spawnTimer) + 
                                  "\n Health: " + Mathf.Round(DirectorScript.health) +
                                  "\n Speed: " + Mathf.Round(DirectorScript.spd) +
                                  "\n Damage: " + Mathf.Round(DirectorScript.damage);
    }
}
