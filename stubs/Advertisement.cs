// Stand-in for the Unity Ads service (UnityEngine.Advertisements). No ad network is reached here, so
// no ad is ever ready.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Initialize (string gameId, bool testMode)
		{
		}

		public static bool IsReady ()
		{
			return false;
		}

		public static void Show ()
		{
			System.Console.WriteLine ("unity ad shows");
		}
	}
}
