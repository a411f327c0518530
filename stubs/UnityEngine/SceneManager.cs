// Stand-in for the Unity engine's scene manager: a scene is a registered builder.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		static string pending;

		/// <summary>
		/// The scene changes at the start of the next frame.
		/// </summary>
		public static void LoadScene (string sceneName)
		{
			pending = sceneName;
		}

		internal static void LoadPending ()
		{
			if (pending == null)
				return;
			string sceneName = pending;
			pending = null;
			foreach (GameObject root in Engine.roots.ToArray ())
				root.Detach ();
			scenes[sceneName] ();
		}
	}
}
