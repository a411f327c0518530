// Stand-in for the Unity engine: the scene, its objects and the player loop, with no renderer and no editor.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Holds the scene and runs one frame at a time, as Unity's player loop does.
	/// </summary>
	public static class Engine
	{
		internal static List<GameObject> roots = new List<GameObject> ();
		internal static List<(MonoBehaviour script, string method, float time)> invokes = new List<(MonoBehaviour, string, float)> ();
		internal static List<(GameObject obj, float time)> destroys = new List<(GameObject, float)> ();

		public static void Frame ()
		{
			SceneManagement.SceneManager.LoadPending ();
			Run ("Start");
			// FixedUpdate and the gravity step run exactly once per frame, with the same 0.02 step
			// as Update, where Unity may run them zero or several times a frame.
			Run ("FixedUpdate");
			foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody> ())
				body.Fall ();
			Run ("Update");
			foreach (var due in invokes.Where (i => i.time <= Time.time).ToList ()) {
				invokes.Remove (due);
				if (due.script.gameObject.activeInHierarchy)
					Call (due.script, due.method);
			}
			Run ("LateUpdate");
			foreach (var due in destroys.Where (d => d.time <= Time.time).ToList ()) {
				destroys.Remove (due);
				due.obj.Detach ();
			}
			Input.EndFrame ();
			Time.time += Time.deltaTime;
		}

		/// <summary>
		/// Start runs once for each script that has not started; the other methods only for started ones.
		/// </summary>
		static void Run (string method)
		{
			foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour> ()) {
				if (!script.enabled || !script.gameObject.activeInHierarchy || script.started != (method != "Start"))
					continue;
				script.started = true;
				Call (script, method);
			}
		}

		static void Call (MonoBehaviour script, string method)
		{
			MethodInfo info = script.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			try {
				if (info != null)
					info.Invoke (script, null);
			} catch (TargetInvocationException e) {
				Debug.LogError (e.InnerException);
			}
		}

		/// <summary>
		/// The active objects of the scene in hierarchy order.
		/// </summary>
		internal static List<GameObject> Active ()
		{
			List<GameObject> list = new List<GameObject> ();
			foreach (GameObject root in roots.ToList ())
				root.transform.Collect (list);
			return list;
		}
	}

	public class Object
	{
		public static Object Instantiate (Object original)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object> ();
			GameObject copy = Clone ((GameObject)original, copies);
			copy.name = ((GameObject)original).name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in copies.Where (p => p.Key is Component))
				foreach (FieldInfo field in pair.Key.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public))
					field.SetValue (pair.Value, Copy (field.GetValue (pair.Key), copies));
			return copy;
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = (GameObject)Instantiate (original);
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			return copy;
		}

		static GameObject Clone (GameObject original, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject (original.name);
			copy.tag = original.tag;
			copy.SetActive (original.activeSelf);
			copies[original] = copy;
			foreach (Component component in original.components)
				copies[component] = component is Transform ? copy.transform : copy.AddComponent (component.GetType ());
			foreach (Transform child in original.transform)
				Clone (child.gameObject, copies).transform.parent = copy.transform;
			return copy;
		}

		/// <summary>
		/// A reference into the original hierarchy points at its copy, as do a list's elements and a
		/// click handler's target.
		/// </summary>
		static object Copy (object value, Dictionary<Object, Object> copies)
		{
			Object copy;
			if (value is Object && copies.TryGetValue ((Object)value, out copy))
				return copy;
			Delegate call = value as Delegate;
			if (call != null && call.Target is Object && copies.TryGetValue ((Object)call.Target, out copy))
				return Delegate.CreateDelegate (call.GetType (), copy, call.Method);
			if (value is EventDelegate)
				return new EventDelegate ((EventDelegate.Callback)Copy (((EventDelegate)value).callback, copies));
			if (value is IList && value.GetType ().IsGenericType) {
				IList list = (IList)Activator.CreateInstance (value.GetType ());
				foreach (object item in (IList)value)
					list.Add (Copy (item, copies));
				return list;
			}
			return value;
		}

		public static void Destroy (Object obj, float t = 0)
		{
			// A component passed here is left in place, unlike Unity, which removes it.
			if (obj is GameObject)
				Engine.destroys.Add (((GameObject)obj, Time.time + t));
		}

		public static T[] FindObjectsOfType<T> ()
		{
			return Engine.Active ().SelectMany (g => g.components.OfType<T> ()).ToArray ();
		}
	}

	public class GameObject : Object
	{
		public string name;
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform> ();
			Engine.roots.Add (this);
		}

		public bool activeSelf { get; private set; }

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null ? Engine.roots.Contains (this) : transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			// Only the flag changes: no OnEnable or OnDisable runs, as it would in Unity.
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof(T));
		}

		public Component AddComponent (Type type)
		{
			// No Awake is ever called, whereas Unity calls Awake as soon as a component is added
			// to an active object.
			Component component = (Component)Activator.CreateInstance (type, true);
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public static GameObject Find (string name)
		{
			return Engine.Active ().FirstOrDefault (g => g.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Engine.Active ().FirstOrDefault (g => g.tag == tag);
		}

		/// <summary>
		/// Takes the object out of its parent, or out of the scene's roots.
		/// </summary>
		internal void Detach ()
		{
			if (transform.parent == null)
				Engine.roots.Remove (this);
			else
				transform.parent.children.Remove (transform);
			transform.parentTransform = null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke (string methodName, float time)
		{
			Engine.invokes.Add ((this, methodName, Time.time + time));
		}
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Quaternion localRotation;
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();

		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				gameObject.Detach ();
				// The local position is kept, so the world position changes, whereas setting
				// parent in Unity keeps the world position.
				parentTransform = value;
				if (value == null)
					Engine.roots.Add (gameObject);
				else
					value.children.Add (this);
			}
		}

		/// <summary>
		/// The parent's position plus the local position scaled by the parents' scale; rotation is ignored.
		/// </summary>
		public Vector3 position {
			get {
				Vector3 p = localPosition;
				for (Transform t = parent; t != null; t = t.parent) {
					p = new Vector3 (p.x * t.localScale.x + t.localPosition.x, p.y * t.localScale.y + t.localPosition.y, p.z * t.localScale.z + t.localPosition.z);
				}
				return p;
			}
		}

		public Transform FindChild (string name)
		{
			return children.FirstOrDefault (c => c.gameObject.name == name);
		}

		public IEnumerator GetEnumerator ()
		{
			return children.ToList ().GetEnumerator ();
		}

		internal void Collect (List<GameObject> list)
		{
			if (!gameObject.activeSelf)
				return;
			list.Add (gameObject);
			foreach (Transform child in children.ToList ())
				child.Collect (list);
		}
	}
}
