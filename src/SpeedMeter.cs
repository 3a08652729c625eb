/*
 * Each frame it reads BusSpeed from PlayerPrefs, multiplies it by 3, takes the absolute value and
 * shows the truncated whole number. For example, -12.4 becomes 37.2 and shows as "37".
 */
using UnityEngine;
using UnityEngine.UI;

public class SpeedMeter : MonoBehaviour
{
	
	
	private float maxSpeed = 100f;
	private float BusSpeed;
	private float minSpeed;
	public Text busSpeedText;
	private float minangle = 75f;
	private float maxAngle = -160f;
	private float finalAngle;
	private Transform needle;
	private bool isKmh;
	private bool isMph;

	
	// Use this for initialization
	void Start ()
	{
		isKmh = false;
		isMph = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		BusSpeed = PlayerPrefs.GetFloat ("BusSpeed") * 3;
		if (BusSpeed < 0) {
			BusSpeed = BusSpeed * -1;
		}
		busSpeedText.text = (int)BusSpeed + (string.Empty);
		// The speed is scaled over maxSpeed 100 to half of maxAngle. A speed of 50 gives 0.5 ×
		// -160 × 0.5 = -40.
		finalAngle = (BusSpeed / maxSpeed) * maxAngle * 0.50f;

	}
}
