/*
 * Blinks a left object, a right object or both at once, and also toggles a spotlight and switches
 * horn audio. Each blink button clears the other two flags, stops every running coroutine through
 * DisableAllIndicator, then flips its own flag. When the flag turns on, a self-restarting blink
 * coroutine starts and the indicator AudioSource is enabled; when it turns off, both lights stay
 * dark. Awake must find the audio objects before Start disables them.
 */
using UnityEngine;
using System.Collections;

public class IndicatorScript : MonoBehaviour {

	private GameObject LeftIndicator;
	private GameObject RightIndicator;
	private GameObject Horn;
	private GameObject IndicatorSound;
	private GameObject leftsignal;
	private GameObject rightsignal;
	private GameObject stopsignal;

	bool isLeft ;
	bool isRight ;
	bool isCenter ;
	bool islight;
	private GameObject MyLight;

	AudioSource horn;
	AudioSource indicator;
	/// <summary>
	/// These are looked up in Awake so that Start, which runs later, can disable them.
	/// </summary>
	void Awake() {
		horn = GameObject.Find ("HornSound").GetComponent<AudioSource> ();
		indicator = GameObject.Find ("IndicatorSound").GetComponent<AudioSource> ();
	}
	void Start () {
		LeftIndicator = GameObject.Find ("LeftIndi");
		RightIndicator = GameObject.Find ("RightIndi");
		MyLight = GameObject.Find ("SpotLight");

		leftsignal = GameObject.Find ("leftsignal");
		rightsignal = GameObject.Find ("rightsignal");
		stopsignal = GameObject.Find ("stopsignal");
		LeftIndicator.SetActive (false);
		RightIndicator.SetActive (false);
		horn.enabled=false;
		indicator.enabled=false;
		isLeft=false;
		isRight=false;
		isCenter=false;
		islight=false;
	
	}

	/// <summary>
	/// Runs one cycle of half a second off and half a second on, then starts a fresh copy of
	/// itself, so it repeats until StopAllCoroutines ends it.
	/// </summary>
	IEnumerator LeftIndicatorCoroutine() {
		
		LeftIndicator.SetActive (false);
		
		yield return new WaitForSeconds (0.5f);
		
		LeftIndicator.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		
		StartCoroutine (LeftIndicatorCoroutine ());
	}
	IEnumerator RightIndicatorCoroutine() {
		
		RightIndicator.SetActive (false);
		
		yield return new WaitForSeconds (0.5f);
		
		RightIndicator.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		
		StartCoroutine (RightIndicatorCoroutine ());
	}
	IEnumerator CenterIndicatorCoroutine() {
		
		RightIndicator.SetActive (false);
		LeftIndicator.SetActive (false);
		yield return new WaitForSeconds (0.5f);
		
		RightIndicator.SetActive (true);
		LeftIndicator.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		
		StartCoroutine (CenterIndicatorCoroutine ());
	}

	/// <summary>
	/// Example: right is blinking and left is pressed; isRight clears, the blink stops, isLeft goes
	/// from false to true and left blinking starts. A second left press flips isLeft back and
	/// leaves both lights off.
	/// </summary>
	public void LeftIndicatorButtonclicked() {

		isRight = false;
		isCenter = false;

		DisableAllIndicator ();



		LeftIndicator.SetActive (true);
		isLeft = !isLeft;
		if (isLeft == true) {
			
			StartCoroutine (LeftIndicatorCoroutine ());
			indicator.enabled=true;
		}
		else{
			DisableAllIndicator();
			indicator.enabled=false;
		}
	}

	public void RightIndicatorButtonclicked() {
		
		isLeft = false;
		isCenter = false;
		
		DisableAllIndicator ();
		
		    RightIndicator.SetActive (true);
		isRight = !isRight;
		if (isRight == true) {
			indicator.enabled=true;
						StartCoroutine (RightIndicatorCoroutine ());
				} else {
			indicator.enabled=false;
			DisableAllIndicator();
				}
		}

	public void CenterIndicatorButtonclicked() {
		
		isRight = false;
		isLeft = false;
		
		DisableAllIndicator ();

    	LeftIndicator.SetActive (true);
		RightIndicator.SetActive (true);
		isCenter = !isCenter;
		if (isCenter == true) {
			indicator.enabled=true;
			StartCoroutine (CenterIndicatorCoroutine ());
		} else {
			indicator.enabled=false;
			DisableAllIndicator();
		}
	}
	/// <summary>
	/// StopAllCoroutines halts every coroutine on this component, so starting a new pattern never
	/// leaves an old one running.
	/// </summary>
	void DisableAllIndicator() {
				StopAllCoroutines ();
				LeftIndicator.SetActive (false);
		RightIndicator.SetActive (false);
	}
	public void HornButtonDown()
	{
	}
	public void HornButtonUp()
	{
		
	}


	public void LightButtonClicked()
	{
		// Each press flips the spotlight found in Start between active and inactive.
		islight = !islight;
		if (islight) {
			MyLight.SetActive (true);
		} else {
			MyLight.SetActive (false);
		}
	}
	            
	         public void hornButtonDown() {
				
				// The horn AudioSource is enabled only between press and release.
				horn.enabled = true;
	}
	    
	public void hornButtonUp() {
		horn.enabled = false;
		}
	
}
