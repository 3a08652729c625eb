/*
 * Runs a passenger pickup at one parking spot. A Player-tagged collider entering the trigger marks
 * the bus as in position. The next Update then calls ActivateParking once: it snaps each bus to
 * the spot, makes its rigidbody kinematic, loads a per-bus door animator, switches to
 * ParkingCamera and starts three characters walking. PassengerEndPosition raises the static
 * PassengerCount as each passenger arrives. When the count equals PassengersToSit, DriveBusAgain
 * restores the main camera and timer and loads a second per-bus animator. Two seconds later
 * DisableAnimator turns the animators off and destroys this spot.
 */
using UnityEngine;

public class ParkingPositionScript : MonoBehaviour
{
	private bool isInParkingPosition;
	private bool isReadyTostartParking;

	public GameObject MainCamera;
	public GameObject ParkingCamera;
	public GameObject[] Buses;
	/// <summary>
	/// Static so that PassengerEndPosition can count arrivals. Start resets it to 0 in every
	/// instance that starts.
	/// </summary>
	public  static int PassengerCount;
	private	 bool isPassengerIsInTheBus;
	public GameObject FinalPosition;

	public int PassengersToSit;
	private bool isparking;
	private int currentBus;
	private GameObject toPos;
	private GameObject Pos;

	void Start ()
	{
		currentBus = PlayerPrefs.GetInt ("SelectedBus", 1);
		PassengerCount = 0;
		isPassengerIsInTheBus = false;
		isInParkingPosition = false;
		isReadyTostartParking = false;
		// ActivateParking clears this, so OnTriggerEnter can mark the bus as in position only
		// before parking has begun.
		isparking = true;
		toPos = GameObject.FindWithTag ("Parking");
		Pos = GameObject.Find ("Path");
	
	
	
	}


	void Update ()
	{

		// isReadyTostartParking is set inside ActivateParking, so this branch runs only once. It
		// also moves the Path object onto the Parking-tagged object.
		if (isInParkingPosition && !isReadyTostartParking) {
			ActivateParking ();
			Pos.transform.position = new Vector3 (toPos.transform.position.x, toPos.transform.position.y, toPos.transform.position.z);
		}

		// The count starts at 0, so a PassengersToSit of 0 triggers this on the first frame.
		// isPassengerIsInTheBus keeps it from running more than once.
		if (PassengerCount == PassengersToSit && !isPassengerIsInTheBus) {
			DriveBusAgain ();
		}
	}

	void DriveBusAgain ()
	{

		isPassengerIsInTheBus = true;
		MainCamera.SetActive (true);
		ParkingCamera.SetActive (false);
		FindObjectOfType <GameplayScript> ().Timebar.SetActive (true);
		GameplayScript.istimestart = true;
		foreach (GameObject bus in Buses) {
			bus.GetComponent<Rigidbody> ().isKinematic = false;

			if (currentBus == 1) {
				bus.GetComponentInChildren<Animator> ().runtimeAnimatorController = Resources.Load ("bus1Door1") as RuntimeAnimatorController;
				print ("chal gya");

			}
			if (currentBus == 2) {
				bus.GetComponentInChildren<Animator> ().runtimeAnimatorController = Resources.Load ("bus2Door1") as RuntimeAnimatorController;
			}
			if (currentBus == 3) {
				bus.GetComponentInChildren<Animator> ().runtimeAnimatorController = Resources.Load ("bus3Door1") as RuntimeAnimatorController;

			}
			if (currentBus == 4) {
				bus.GetComponentInChildren<Animator> ().runtimeAnimatorController = Resources.Load ("Bus4Door1") as RuntimeAnimatorController;
			}

		}
		// The delay lets the second animator play for two seconds before DisableAnimator stops it
		// and destroys this GameObject.
		Invoke ("DisableAnimator", 2.0f);

		FinalPosition.SetActive (true);
		// Points SmoothLookAt at FinalPath so the camera follows the next leg of the route.
		FindObjectOfType <SmoothLookAt> ().target = GameObject.Find ("FinalPath").transform;
	}

	public void DisableAnimator ()
	{
		foreach (GameObject bus in Buses) {

			bus.GetComponentInChildren<Animator> ().enabled = false;
		}
		Destroy (this.gameObject);
	}

	void ActivateParking ()
	{
		isparking = false;
		isReadyTostartParking = true;
		foreach (GameObject bus in Buses) {

			// Takes x and z from this spot but keeps the bus's own height. Yaw is forced to 0, and
			// x and z rotation are copied from the spot.
			bus.transform.position = new Vector3 (transform.position.x, bus.transform.position.y, transform.position.z);
			bus.transform.localEulerAngles = new Vector3 (transform.eulerAngles.x, 0, transform.eulerAngles.z);
			bus.GetComponent<Rigidbody> ().isKinematic = true;
			bus.GetComponentInChildren<Animator> ().enabled = true;
			if (currentBus == 1) {
				bus.GetComponentInChildren<Animator> ().runtimeAnimatorController = Resources.Load ("bus1DoorOpen") as RuntimeAnimatorController;
			}
			if (currentBus == 2) {
				bus.GetComponentInChildren<Animator> ().runtimeAnimatorController = Resources.Load ("bus2DoorOpen") as RuntimeAnimatorController;
			}
			if (currentBus == 3) {
				bus.GetComponentInChildren<Animator> ().runtimeAnimatorController = Resources.Load ("bus3DoorOpen") as RuntimeAnimatorController;
			}
			if (currentBus == 4) {
				bus.GetComponentInChildren<Animator> ().runtimeAnimatorController = Resources.Load ("Bus4DoorOpen") as RuntimeAnimatorController;
			}
		}
		MainCamera.SetActive (false);
		ParkingCamera.SetActive (true);
		transform.GetChild (0).gameObject.SetActive (false);
		DoorOpenButtonClicked ();

	}

	public void DoorOpenButtonClicked ()
	{
		// Needs a child named Characters with at least three children, each carrying a splineMove
		// and an Animator. GetChild throws if there are fewer children.
		GameObject Characters = transform.FindChild ("Characters").gameObject;
		Characters.transform.GetChild (0).GetComponent<SWS.splineMove> ().enabled = true;
		Characters.transform.GetChild (1).GetComponent<SWS.splineMove> ().enabled = true;
		Characters.transform.GetChild (2).GetComponent<SWS.splineMove> ().enabled = true;
		Characters.transform.GetChild (0).GetComponent<Animator> ().SetBool ("walk", true);
		Characters.transform.GetChild (1).GetComponent<Animator> ().SetBool ("walk", true);
		Characters.transform.GetChild (2).GetComponent<Animator> ().SetBool ("walk", true);

	}

	void OnTriggerEnter (Collider other)
	{
		if ((other.GetComponent<Collider> ().tag.Equals ("Player")) && isparking == true) {
			isInParkingPosition = true;
			int ModeSelection = PlayerPrefs.GetInt ("ModeSelection");
			print (ModeSelection);

			// Mode 0 is the value FreeMode stores. Here every child of
			// GameplayScript.parkingPosParent is deactivated, then this spot is set active again
			// so it stays on.
			if (ModeSelection == 0) {
				for (int i = 0; i < GameObject.FindObjectOfType<GameplayScript>().parkingPosParent.transform.childCount; i++)
				{
					GameObject.FindObjectOfType<GameplayScript>().parkingPosParent.transform.GetChild(i).gameObject.SetActive(false);
					this.gameObject.SetActive(true);
					
				}
			}


	

		}

	}

	void OnTriggerExit (Collider other)
	{
		// Leaving before the next Update stops parking from starting. After ActivateParking has
		// run, leaving changes nothing, because isReadyTostartParking is already true.
		if ((other.GetComponent<Collider> ().tag.Equals ("Player"))) {
			isInParkingPosition = false;

		}

	}
	public void setCharacterPositions()
	{
		print ("here i am");
	}
}
