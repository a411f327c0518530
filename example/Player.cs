// The start: plays Unity's part, the player and the touch screen, with commands read from standard input.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

public static class Player
{
	public static void Main ()
	{
		bool quit = false;
		Application.quitting += () => quit = true;
		Assets.Register ();
		SceneManager.LoadScene ("home");
		Engine.Frame ();
		Print ();
		string line;
		while (!quit && (line = Console.ReadLine ()) != null) {
			string[] words = line.Trim ().Split (' ', 3);
			if (words[0] == "tap")
				Tap (words[1]);
			else if (words[0] == "hold")
				Hold (int.Parse (words[1]));
			else if (words[0] == "wait")
				Wait (int.Parse (words[1]));
			else if (words[0] == "type")
				Type (words[1], words.Length > 2 ? words[2] : "");
			else if (words[0] == "back")
				Back ();
			else
				Console.WriteLine ("commands: tap NAME, hold N, wait N, type NAME TEXT, back");
			Print ();
		}
	}

	/// <summary>
	/// Presses on the object's screen point for a frame and releases it; then NGUI's click runs
	/// the object's button, when that is enabled.
	/// </summary>
	public static void Tap (string name)
	{
		GameObject target = GameObject.Find (name);
		if (target == null) {
			Console.WriteLine ("no " + name + " on the screen");
			return;
		}
		Press (UICamera.currentCamera.WorldToScreenPoint (target.transform.position), 1);
		UIButton button = target.GetComponent<UIButton> ();
		if (button != null && button.enabled)
			EventDelegate.Execute (button.onClick);
	}

	/// <summary>
	/// Holds the middle of the screen for the given frames.
	/// </summary>
	public static void Hold (int frames)
	{
		Press (new Vector3 (Screen.width / 2f, Screen.height / 2f, 0), frames);
	}

	static void Press (Vector3 point, int frames)
	{
		Input.mousePosition = point;
		Input.mouseButton = true;
		Wait (frames);
		Input.mouseButton = false;
		Wait (1);
	}

	public static void Wait (int frames)
	{
		for (int i = 0; i < frames; i++)
			Engine.Frame ();
	}

	public static void Type (string name, string text)
	{
		GameObject.Find (name).GetComponent<UIInput> ().value = text;
	}

	/// <summary>
	/// The phone's back key, for a frame.
	/// </summary>
	public static void Back ()
	{
		Input.keyDown = KeyCode.Escape;
		Engine.Frame ();
	}

	/// <summary>
	/// The screen: the labels, the buttons that can be pressed and, in the game, where things stand.
	/// </summary>
	public static void Print ()
	{
		foreach (UILabel label in Object.FindObjectsOfType<UILabel> ())
			Console.WriteLine (label.gameObject.name + "=\"" + label.text + "\"");
		Console.WriteLine (string.Join (" ", Object.FindObjectsOfType<UIButton> ().Where (b => b.enabled).Select (b =>
			"[" + b.gameObject.name + (b.GetComponent<UISprite> () == null ? "" : " " + b.GetComponent<UISprite> ().spriteName) + "]")));
		GameManager game = Object.FindObjectsOfType<GameManager> ().FirstOrDefault ();
		if (game == null)
			return;
		Console.WriteLine ("hero x=" + game.Hero.localPosition.x.ToString ("0.#") + " y=" + game.Hero.localPosition.y.ToString ("0.#")
			+ ", bridge " + game.Bridge.GetComponent<UISprite> ().height);
		foreach (Platform platform in Object.FindObjectsOfType<Platform> ()) {
			float x = platform.transform.localPosition.x, half = platform.GetComponent<UISprite> ().width / 2f;
			Console.WriteLine ("platform " + (x - half).ToString ("0.#") + " to " + (x + half).ToString ("0.#"));
		}
	}
}
