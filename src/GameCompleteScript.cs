/*
 * Holds the level-complete buttons: each plays the click sound and sets time scale back to 1,
 * because the dialog froze time.
 */
using UnityEngine;

public class GameCompleteScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	

    public void NextButtonClicked()

    {
       GameObject.Find("buttonclick").GetComponent<AudioSource>().Play(); 

        Time.timeScale = 1;

        int mode = PlayerPrefs.GetInt("ModeSelection");
        int level = PlayerPrefs.GetInt("CurrentLevel" + mode, 1);

        level += 1;

        PlayerPrefs.SetInt("CurrentLevel" + mode, level);
        // Levels run up to 20; a saved level of 20 becomes 21, which is stored and loads MainMenu.
        if (level <= 20)
        {

            Application.LoadLevel("Level" + level);
        }
        else
        {
            Application.LoadLevel("MainMenu");
        }
    }

    public void HomeButtonClicked()
    {

       GameObject.Find("buttonclick").GetComponent<AudioSource>().Play(); 
        Time.timeScale = 1;
        Application.LoadLevel("MainMenu");
    }
}
