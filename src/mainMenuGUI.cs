using UnityEngine;

[System.Serializable]
public class mainMenuGUI : MonoBehaviour {

    public bool ShowButton = true;
    public Texture2D noTex;
    public Texture2D creditsTexture;
    public Texture2D aboutTexture;
    public Texture2D howToPlayTexture;

    /// <summary>
    /// OnGUI can run several times per frame; GUI.Button only returns true on the event that
    /// completes the click.
    /// </summary>
    public virtual void OnGUI() //Called every frame.
    {
        GameObject credits = GameObject.Find("Credits"); //Find GUI element with name
        GUITexture creditsRef = (GUITexture)credits.gameObject.GetComponent(typeof(GUITexture)); //Get component reference

        // If buttons up
        if (ShowButton == true)
        {
            // Start Game Button
            if (GUI.Button(new Rect((Screen.width / 2) - 40, Screen.height / 2, 80, 20), "Start Game")) //Evaluates to true if button clicked
            {
                // Loads the scene at build index 1, so the game scene must sit there in the build
                // settings.
                Application.LoadLevel(1);
            }

            // How to Play Button
            if (GUI.Button(new Rect((Screen.width / 2) - 40, (Screen.height / 2) + 30, 80, 20), "How to Play")) //Evaluates to true if button clicked
            {
                ShowButton = false;
                creditsRef.texture = howToPlayTexture;
            }

            // About Button
            if (GUI.Button(new Rect((Screen.width / 2) - 40, (Screen.height / 2) + 60, 80, 20), "About")) //Evaluates to true if button clicked
            {
                ShowButton = false;
                creditsRef.texture = aboutTexture;
            }

            // Credits Button
            if (GUI.Button(new Rect((Screen.width / 2) - 40, (Screen.height / 2) + 90, 80, 20), "Credits")) //Evaluates to true if button clicked
            {
                ShowButton = false;
                creditsRef.texture = creditsTexture;
            }

            // Quit Button
            if (GUI.Button(new Rect((Screen.width / 2) - 40, (Screen.height / 2) + 120, 80, 20), "Quit")) //Evaluates to true if button clicked
            {
                Application.Quit();
            }
        }
        else
        {
            // When player clicks the button while on QTT Tex
            if(Input.GetMouseButtonDown(0))
            {
                ShowButton = true;
                creditsRef.texture = noTex;   // Display no texture
            }

           
        }
    }
}
