// Stand-in for the vehicle physics package's input script (EVP): only the tilt switch that the game's
// scripts set; it drives no vehicle.
using UnityEngine;

namespace EVP
{
	public class VehicleStandardInput : MonoBehaviour
	{
		public static bool istilt;
	}
}
