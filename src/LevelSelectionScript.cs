/*
 * Shows a level grid and hides the first N lock overlays, where N is the unlocked count for the
 * current mode. Picking a level stores it under the mode-suffixed key and shows the loading image.
 * After 0.8 s an interstitial is shown, and 1.2 s after that the scene named Level plus the stored
 * number is loaded.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelSelectionScript : MonoBehaviour {
		GameObject[] locks;
		int selectedLevel;
	void Start () {
		int ModeSelection = PlayerPrefs.GetInt("ModeSelection");
		Time.timeScale=1f;
		locks = new GameObject[10];
		// Unlocked count is stored per mode and defaults to 1, so level 1 is always open; a stored
		// value above 10 opens every lock.
		int totalLevel = PlayerPrefs.GetInt("totalLevels"+ModeSelection,1);
		selectedLevel = totalLevel-1;
		// Written under the unsuffixed key, which nothing reads; the level played is kept under the
		// mode-suffixed key.
		PlayerPrefs.SetInt("CurrentLevel",selectedLevel+1);
		
		GameObject lock_parent = GameObject.Find("Locks");
		
		// Exactly ten children of Locks are taken in child order; with fewer than ten, GetChild
		// fails.
		for(int i=0;i<locks.Length;i++){
			locks[i] = lock_parent.transform.GetChild(i).gameObject;
		}
		for(int i=0;i<locks.Length;i++){
			locks[i].SetActive(true);
		}
		// Example: a count of 3 hides locks 0 to 2 and leaves locks 3 to 9 shown.
		for(int i=0;i<totalLevel && i<locks.Length;i++)
			locks[i].SetActive(false);
	}
	public void LevelButtonClicked(int level){
		GameObject.Find ("buttonclick").GetComponent<AudioSource>().Play();
		int ModeSelection = PlayerPrefs.GetInt("ModeSelection");
		// The button index is zero-based; index 2 stores 3, which LoadLevel turns into the scene
		// Level3.
		PlayerPrefs.SetInt("CurrentLevel" + ModeSelection,level+1);
		GameObject.Find ("Loading").GetComponent<Image> ().enabled = true;

		Invoke ("LoadAd", 0.8f);
		
		GameObject.Find("Loading").GetComponent<Image>().enabled = true;
	
				print ("Currentr Level is " + PlayerPrefs.GetInt ("CurrentLevel" + ModeSelection));
	}

    void LoadAd()
    {
       FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
        Invoke("LoadLevel", 1.2f);
    }


	void LoadLevel()
	{

		int ModeSelection = PlayerPrefs.GetInt("ModeSelection");
		
				int level = PlayerPrefs.GetInt("CurrentLevel" + ModeSelection);
		
				print ("aithyyyyyyy/......" + level);
		
				Application.LoadLevel("Level" + level);
	}
	public void SelectButtonClicked(){
		GameObject.Find ("buttonclick").GetComponent<AudioSource>().Play();
	}
	public void BackButtonClicked(){
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		Application.LoadLevel("BusSelection");
	}
	public void BackButtonSetting()
	{
		Application.LoadLevel ("LevelSelection");
	}
}
