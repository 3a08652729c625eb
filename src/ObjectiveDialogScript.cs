/*
 * Freezes the scene with Time.timeScale = 0 as soon as it starts. Time resumes only when OK is
 * pressed, which also shows the gameplay buttons and sets GameplayScript.isGameStarted.
 */
using UnityEngine;

public class ObjectiveDialogScript : MonoBehaviour
{
	public GameObject ObjectiveDialog;

	void Start ()
	{
		Time.timeScale = 0;
	}

	public void ShowObjectiveDialog ()
	{
		ObjectiveDialog.SetActive (true);
	}

	public void HideObjectiveDialog ()
	{
		ObjectiveDialog.SetActive (false);

	}

	public	void OkButtonClicked ()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		FindObjectOfType<GameplayScript> ().ShowGameButtons ();
		GameplayScript.isGameStarted = true;
		HideObjectiveDialog ();
		Time.timeScale = 1;
	}
}
