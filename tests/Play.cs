using System;
using System.Collections.Generic;
using System.IO;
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
		Enter (scene);
	}

	/// <summary>
	/// Loads the scene keeping what is stored.
	/// </summary>
	protected static void Enter (string scene)
	{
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

	/// <summary>
	/// What the game logs while the action runs.
	/// </summary>
	protected static string Log (Action action)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter ();
		Console.SetOut (log);
		try {
			action ();
		} finally {
			Console.SetOut (console);
		}
		return log.ToString ();
	}

	/// <summary>
	/// The leaderboard's rows as "rank name score".
	/// </summary>
	protected static List<string> Rows ()
	{
		List<string> rows = new List<string> ();
		foreach (Transform row in GameObject.Find ("leaderBoard").transform)
			rows.Add (row.FindChild ("num").GetComponent<UILabel> ().text + " " + row.FindChild ("name").GetComponent<UILabel> ().text
				+ " " + row.FindChild ("Uscore").GetComponent<UILabel> ().text);
		return rows;
	}
}
