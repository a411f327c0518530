// Stand-in for Unity's ads service: there is no ads service here, so no ad is ever ready.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool IsReady ()
		{
			return false;
		}

		public static void Show ()
		{
			Debug.Log ("Advertisement shown");
		}
	}
}
