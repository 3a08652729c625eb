/*
 * Blinks two lights with Invoke timers: each on method lights its pattern and schedules the
 * matching off method 0.35 s later. The off method darkens both lights and schedules the on method
 * again. Start begins with the left pattern.
 */
using UnityEngine;

public class LeftIndicator : MonoBehaviour {	
	
	private GameObject leftIndicator;
	private GameObject RightIndicator;
	private bool isLeftIndicator = false;
	private bool isRightIndicator = false;
	private bool isStopIndicator = false;
	AudioSource horn;

	void Awake() {
			leftIndicator = GameObject.Find ("LeftLight");
			RightIndicator = GameObject.Find ("RightLight");
		horn = GameObject.Find ("HornSound").GetComponent<AudioSource> ();
	}

		void Start () {

		print ("indicator");
		leftIndicator.SetActive(false);
		RightIndicator.SetActive(false);
		horn.enabled=false;
		isLeftIndicator = false;
		isRightIndicator = false;
		isStopIndicator = false;
		leftindicatoron();

	}
		public void leftindicatoron ()
	{
		print ("left");
		// If the flag is already set, the call does nothing; the off step clears the flag for the
		// next cycle.
		if (isLeftIndicator == false) {

			// CancelInvoke drops pending toggles of any other pattern before this one is
			// scheduled.
			CancelInvoke ();
			isLeftIndicator = true;
			leftIndicator.SetActive (true);
			Invoke ("leftindicatoroff", 0.35f);
			
		}
	}
	public void leftindicatoroff ()
	{
		isLeftIndicator = false;
		
		leftIndicator.SetActive (false);
		RightIndicator.SetActive (false);
			Invoke ("leftindicatoron", 0.35f);
	}
	public void rightindicatoron ()
	{
		print ("right");
	
		CancelInvoke ();
		// Clearing the left flag lets a later leftindicatoron call get past its guard.
		isLeftIndicator = false;
		leftIndicator.SetActive (false);
		RightIndicator.SetActive (true);
		
		Invoke ("rightindicatoroff", 0.35f);
	}

	public void rightindicatoroff ()
	{
	
		leftIndicator.SetActive (false);
		RightIndicator.SetActive (false);
			Invoke ("rightindicatoron", 0.35f);
		
		
	}
	
	public void StopIndicator() {
				CancelInvoke ();
				isLeftIndicator = false;
				leftIndicator.SetActive (true);
				RightIndicator.SetActive (true);
				
				Invoke ("Stopindicatoroff", 0.35f);
		}

		public void Stopindicatoroff() {
				leftIndicator.SetActive (false);
				RightIndicator.SetActive (false);
				
				Invoke ("StopIndicator", 0.35f);
		}

    public void hornButtonDown() {
		horn.enabled = true;
		}
    
		public void hornButtonUp() {
		horn.enabled = false;
		}
}
