// Stand-in for the Unity engine's value types and static services: maths, time, input, storage, resources.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero {
			get { return new Vector3 (); }
		}
	}

	/// <summary>
	/// Keeps its Euler angles, each read back in [0, 360).
	/// </summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion identity {
			get { return new Quaternion (); }
		}

		public static Quaternion Euler (float x, float y, float z)
		{
			return new Quaternion { eulerAngles = new Vector3 (Wrap (x), Wrap (y), Wrap (z)) };
		}

		static float Wrap (float angle)
		{
			angle %= 360;
			return angle < 0 ? angle + 360 : angle;
		}
	}

	public record struct Rect (float x, float y, float width, float height);

	public static class Mathf
	{
		public static float MoveTowards (float current, float target, float maxDelta)
		{
			if (Math.Abs (target - current) <= maxDelta)
				return target;
			return current + Math.Sign (target - current) * maxDelta;
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random ();

		/// <summary>
		/// max is excluded.
		/// </summary>
		public static int Range (int min, int max)
		{
			return max <= min ? min : random.Next (min, max);
		}

		/// <summary>
		/// Both ends are included.
		/// </summary>
		public static float Range (float min, float max)
		{
			return min + (float)random.NextDouble () * (max - min);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		public static void LogError (object message)
		{
			Console.WriteLine ("ERROR " + message);
		}
	}

	public static class Time
	{
		public static float time;

		/// <summary>
		/// One fixed step, for Update and FixedUpdate alike.
		/// </summary>
		public static float deltaTime {
			get { return 0.02f; }
		}
	}

	public enum KeyCode { None, Escape }

	/// <summary>
	/// The host sets the mouse and the key; a button's change reads as down or up in the next frame.
	/// </summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseButton;
		public static KeyCode keyDown;
		static bool wasPressed;

		public static bool GetMouseButtonDown (int button)
		{
			return mouseButton && !wasPressed;
		}

		public static bool GetMouseButtonUp (int button)
		{
			return !mouseButton && wasPressed;
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return keyDown == key;
		}

		internal static void EndFrame ()
		{
			wasPressed = mouseButton;
			keyDown = KeyCode.None;
		}
	}

	/// <summary>
	/// Kept in memory: a missing int reads 0, a missing string "".
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int> ();
		static Dictionary<string, string> strings = new Dictionary<string, string> ();

		public static int GetInt (string key)
		{
			int value;
			ints.TryGetValue (key, out value);
			return value;
		}

		public static void SetInt (string key, int value)
		{
			ints[key] = value;
		}

		public static string GetString (string key)
		{
			string value;
			return strings.TryGetValue (key, out value) ? value : "";
		}

		public static void SetString (string key, string value)
		{
			strings[key] = value;
		}

		public static void DeleteAll ()
		{
			ints.Clear ();
			strings.Clear ();
		}
	}

	/// <summary>
	/// An asset is built once by its registered builder and kept out of the scene.
	/// </summary>
	public static class Resources
	{
		public static Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>> ();
		static Dictionary<string, GameObject> loaded = new Dictionary<string, GameObject> ();

		public static Object Load (string path)
		{
			GameObject asset;
			if (!loaded.TryGetValue (path, out asset)) {
				asset = prefabs[path] ();
				asset.Detach ();
				loaded[path] = asset;
			}
			return asset;
		}
	}

	public enum RuntimePlatform { Android }

	public static class Application
	{
		public static event Action quitting;

		/// <summary>
		/// The stand-in plays a phone.
		/// </summary>
		public static RuntimePlatform platform {
			get { return RuntimePlatform.Android; }
		}

		public static void Quit ()
		{
			if (quitting != null)
				quitting ();
		}
	}

	public static class Screen
	{
		public static int width {
			get { return 640; }
		}

		public static int height {
			get { return 960; }
		}
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName)
		{
		}
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent (Type requiredComponent)
		{
		}
	}

	public class ExecuteInEditMode : Attribute
	{
	}
}
