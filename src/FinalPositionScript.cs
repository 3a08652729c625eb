/*
 * Runs the end-of-route parking stop for a level. When a Player-tagged collider enters this
 * trigger, Update calls ActivateParking once while the level timer runs: it snaps the buses to
 * this spot, freezes their physics, loads door-open animations, switches to the parking camera
 * and, 1.5 s later, starts three characters walking. PassengerCount is static, so other scripts
 * can change it, and Start resets it to 0. When it equals PassengersToExit, DriveBusAgain runs
 * once: it lights the next parking markers or ends the level, and restores physics and the main
 * camera. Two seconds later DisableAnimator stops the bus animators and destroys this object.
 */
using UnityEngine;
using SWS;

public class FinalPositionScript : MonoBehaviour {

	// Use this for initialization
	bool isInParkingPosition;
	bool isReadyTostartParking;
	public GameObject MainCamera;
	public GameObject ParkingCamera;
	public GameObject[] Buses;
	/// <summary>
	/// Static, so it is shared by every instance, and each instance's Start sets it back to 0.
	/// </summary>
	public static int PassengerCount;
	/// <summary>
	/// Set true on entry to DriveBusAgain, so that method runs at most once per instance.
	/// </summary>
	bool isPassengerIsInTheBus;
	public GameObject Characters;
	/// <summary>
	/// Cleared by ActivateParking, so entering the trigger again no longer sets
	/// isInParkingPosition.
	/// </summary>
	bool isfinal;
	int mycount;
	int currentBus;
	public int PassengersToExit;
	GameObject toPos;
	GameObject Pos;

	void Start () {
		// The SelectedBus value (default 1) chooses which controllers are loaded, for values 1 to
		// 4; any other value leaves the controllers as they are.
		currentBus = PlayerPrefs.GetInt ("SelectedBus", 1);
		
		PassengerCount = 0;
		isPassengerIsInTheBus = false;
		isInParkingPosition = false;
		isReadyTostartParking = false;
		
		isfinal = true;
		
		toPos = GameObject.FindWithTag ("Parking");
		Pos = GameObject.Find ("FinalPath");
	}
	
	// Update is called once per frame
	void Update () {
	
		// ActivateParking sets isReadyTostartParking true and istimestart false, so this block
		// runs at most once.
		if (isInParkingPosition && !isReadyTostartParking && GameplayScript.istimestart) {

			ActivateParking ();

			// For example, toPos at (10, 2, 30) puts Pos at (10, 1, 25).
			Pos.transform.position = new Vector3(toPos.transform.position.x, toPos.transform.position.y - 1f, toPos.transform.position.z - 5f);			

		}

		// If PassengersToExit is 0, this matches on the first frame, because Start reset the
		// count.
		if(PassengerCount == PassengersToExit && !isPassengerIsInTheBus)
		{
			DriveBusAgain ();
		}
			
	}

	void DriveBusAgain()
	{	isPassengerIsInTheBus = true;
		
		// Mode 1 resets and hides the timer; any other mode restarts the countdown and turns on
		// every parking marker.
		int mode = PlayerPrefs.GetInt("ModeSelection");
		// When parkingPosParent has no children, the level is treated as complete.
		if(FindObjectOfType<GameplayScript>().parkingPosParent.transform.childCount != 0) 
		{
			
			FindObjectOfType<GameplayScript>().parkingPosParent.transform.GetChild(0).gameObject.SetActive(true);
			
			if(mode == 1) {
				FindObjectOfType<GameplayScript>().currentTime = FindObjectOfType<GameplayScript>().LevelTime;
				FindObjectOfType<GameplayScript>().Timebar.SetActive(false);
			}
			
			else {
				GameplayScript.istimestart = true;
				if(FindObjectOfType<GameplayScript>().parkingPosParent.transform.childCount != 0) {
					// Time mode
					for(mycount = 0; mycount < FindObjectOfType<GameplayScript>().parkingPosParent.transform.childCount; mycount ++) {
						FindObjectOfType<GameplayScript>().parkingPosParent.transform.GetChild(mycount).gameObject.SetActive(true);
						FindObjectOfType<SmoothLookAt>().target = GameObject.Find("parking path").transform;
						
					}	
				}
			}
		}

		else {
			FindObjectOfType<GameplayScript>().ShowGameComplete();
		}


		foreach(GameObject bus in Buses)
		{
			bus.GetComponent<Rigidbody>().isKinematic = false;
			if(currentBus == 1)
			{
				bus.GetComponentInChildren<Animator>().runtimeAnimatorController = Resources.Load("bus1Door1") as RuntimeAnimatorController;
			}
			if(currentBus == 2)
			{
				bus.GetComponentInChildren<Animator>().runtimeAnimatorController = Resources.Load("bus2Door1") as RuntimeAnimatorController;
			}
			
			if(currentBus == 3)
			{
				bus.GetComponentInChildren<Animator>().runtimeAnimatorController = Resources.Load("bus3Door1") as RuntimeAnimatorController;
			}
			
			if(currentBus == 4)
			{
				bus.GetComponentInChildren<Animator>().runtimeAnimatorController = Resources.Load("Bus4Door1") as RuntimeAnimatorController;
			}
			
			// Cameras switch back right away, and after 2 s DisableAnimator runs.
			Invoke("DisableAnimator",2f);
		}
			
		
		ParkingCamera.SetActive(false);
		MainCamera.SetActive(true);
	}

	public void DisableAnimator()
	{
		foreach(GameObject bus in Buses)
		{
			bus.GetComponentInChildren<Animator>().enabled = false;
		}

		// Destroying this object removes the trigger together with its child objects, so the
		// parking sequence cannot start again.
		Destroy (gameObject);
	}


	void ActivateParking()
	{
		isfinal = false;
		isReadyTostartParking = true;
		GameplayScript.istimestart = false;
		
		foreach(GameObject bus in Buses)
		{
			// Each bus keeps its own height but takes this trigger's x, z and rotation.
			bus.transform.position = new Vector3(this.transform.position.x, bus.transform.position.y, this.transform.position.z);
			bus.transform.rotation = this.transform.rotation;
			// Kinematic bodies are not moved by physics, so the bus stays put during the stop.
			bus.GetComponent<Rigidbody>().isKinematic = true;
			bus.GetComponentInChildren<Animator>().enabled = true;
		
			print ("here i am");
			if(currentBus == 1)
			{
				bus.GetComponentInChildren<Animator>().runtimeAnimatorController = Resources.Load("bus1DoorOpen") as RuntimeAnimatorController;
			}
			
			if(currentBus == 2)
			{
				bus.GetComponentInChildren<Animator>().runtimeAnimatorController = Resources.Load("bus2DoorOpen") as RuntimeAnimatorController;
			}
			
			if(currentBus == 3)
			{
				bus.GetComponentInChildren<Animator>().runtimeAnimatorController = Resources.Load("bus3DoorOpen") as RuntimeAnimatorController;
			}
			
			if(currentBus == 4)
			{
				bus.GetComponentInChildren<Animator>().runtimeAnimatorController = Resources.Load("Bus4DoorOpen") as RuntimeAnimatorController;
			}	
		}
		MainCamera.SetActive(false);
		ParkingCamera.SetActive(true);
		
	
		transform.GetChild(0).gameObject.SetActive(false);
		// This delay gives the door-open animation time to play before the characters are started.
		Invoke("DoorOpenButtonClicked",1.5f);
	}

	//door open call
	public void DoorOpenButtonClicked () 
	{
		Characters.SetActive(true);
		// Needs a child named Characters with at least three children, each having splineMove and
		// Animator components.
		Transform characters = transform.FindChild("Characters");
		characters.GetChild(0).GetComponent<splineMove>().enabled = true;
		characters.GetChild(1).GetComponent<splineMove>().enabled = true;
		characters.GetChild(2).GetComponent<splineMove>().enabled = true;			
		characters.GetChild(0).GetComponent<Animator>().SetBool("walk",true);
		characters.GetChild(1).GetComponent<Animator>().SetBool("walk",true);
		characters.GetChild(2).GetComponent<Animator>().SetBool("walk",true);
	}

	void OnTriggerEnter (Collider other)
	{
		if(other.GetComponent<Collider>().tag.Equals("Player") && isfinal)
		{
			print ("final");
			isInParkingPosition = true; 
		}
	}

	void OnTriggerExit (Collider other)
	{
		if(other.GetComponent<Collider>().tag.Equals("Player"))
		{
			// If the bus leaves before Update reads the flag, parking does not start.
			isInParkingPosition = false; 
		}
	}
}
