// Stand-in for the Google Mobile Ads script that the scenes carry: it shows no ad, it only says that
// an interstitial shows.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	public void ShowInterstitial ()
	{
		System.Console.WriteLine ("interstitial ad shows");
	}
}
