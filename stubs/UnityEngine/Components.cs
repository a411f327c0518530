// Stand-in for the Unity engine's components: sound, camera, collider and rigid body, with no renderer and no physics engine.
using System;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
		}

		public void Pause ()
		{
			isPlaying = false;
		}
	}

	/// <summary>
	/// One world unit is one screen pixel, with the camera's position at the middle of the screen.
	/// </summary>
	public class Camera : Behaviour
	{
		public Rect rect = new Rect (0, 0, 1, 1);
		public float orthographicSize = 1;

		public static Camera main {
			get {
				GameObject camera = GameObject.FindGameObjectWithTag ("MainCamera");
				return camera == null ? null : camera.GetComponent<Camera> ();
			}
		}

		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3 (position.x - c.x + Screen.width / 2f, position.y - c.y + Screen.height / 2f, position.z - c.z);
		}

		public Ray ScreenPointToRay (Vector3 position)
		{
			Vector3 c = transform.position;
			return new Ray (new Vector3 (position.x + c.x - Screen.width / 2f, position.y + c.y - Screen.height / 2f, c.z), new Vector3 (0, 0, 1));
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
	}

	public class Collider : Component
	{
		/// <summary>
		/// A ray along +z hits where its x and y fall inside the box and the box is no further than maxDistance.
		/// </summary>
		public bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit ();
			Vector3 p = transform.position;
			Vector3 size = ((BoxCollider)this).size;
			float distance = p.z - ray.origin.z;
			return Math.Abs (ray.origin.x - p.x) <= size.x / 2 && Math.Abs (ray.origin.y - p.y) <= size.y / 2
				&& distance >= 0 && distance <= maxDistance;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size;
	}

	public class Rigidbody : Component
	{
		public bool useGravity;
		public Vector3 velocity;

		/// <summary>
		/// While gravity is on, the body speeds up downward and moves by its velocity.
		/// </summary>
		internal void Fall ()
		{
			if (!useGravity)
				return;
			velocity.y -= 981 * Time.deltaTime;
			transform.localPosition.y += velocity.y * Time.deltaTime;
		}
	}
}
