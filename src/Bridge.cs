/*
 * Controls a bridge sprite that starts hidden and flat at a spot scaled from the root panel's
 * design size, grows taller each time setWidth is called, then, while Common.ROTATE_FLAG is set,
 * swings down and hands off to hero walking.
 */
using UnityEngine;

public class Bridge : MonoBehaviour
{
		public Transform Root;

		private int manualWidth;
		private int manualHeight;

		void Start ()
		{
				manualWidth = Root.GetComponent<UIPanel> ().root.manualWidth;
				manualHeight = Root.GetComponent<UIPanel> ().root.manualHeight;
				reset ();
		}

		void Update ()
		{
				if (Common.STOP_FLAG) {
						return;
				}

				if (Common.ROTATE_FLAG) {
						rotation ();
				}
		}

		public void reset ()
		{
				transform.localPosition = new Vector3 (60 - manualWidth / 2.6f, -85 - manualHeight / 6.5f, 0);
				transform.GetComponent<UISprite> ().height = 0;
				transform.localRotation = Quaternion.Euler (0, 0, 0);
				transform.gameObject.SetActive (false);
		}

		public void rotation ()
		{
				float beforeZ = transform.localEulerAngles.z;
				float afterZ = beforeZ - Common.ROTATE_SPEED * Time.deltaTime;
				transform.localRotation = Quaternion.Euler (0, 0, afterZ);

				// Euler angles read back in 0–360, so lowering z from 0 wraps to just under 360;
				// once it passes 270, the angle is snapped there and walking starts.
				if (transform.localEulerAngles.z <= 270) {
						transform.localRotation = Quaternion.Euler (0, 0, 270);
						Common.ROTATE_FLAG = false;
						Common.HERO_WALK_FLAG = true;
				}
		}

		public void setWidth ()
		{
				transform.GetComponent<UISprite> ().height += (int)(Common.BUILD_SPEED * Time.deltaTime);
		}

		public int getWidth ()
		{
				return transform.GetComponent<UISprite> ().height;
		}

		public void setVisable ()
		{
				transform.gameObject.SetActive (true);
		}
}
