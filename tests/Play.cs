using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Starts each test from a fresh scene with the game's statics and stored values cleared.
/// </summary>
public abstract class Play
{
	protected static void Load (string scene)
	{
		Common.AllReset ();
		PlayerPrefs.DeleteAll ();
		Assets.Register ();
		SceneManager.LoadScene (scene);
		Player.Wait (1);
	}

	protected static T Find<T> (string name)
	{
		return GameObject.Find (name).GetComponent<T> ();
	}

	protected static string Text (string name)
	{
		return Find<UILabel> (name).text;
	}
}
