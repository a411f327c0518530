// Stand-in for the NGUI interface kit: widgets, buttons, tweens and the UI camera, with nothing drawn.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public int manualWidth;
	public int manualHeight;
}

public class UIPanel : MonoBehaviour
{
	/// <summary>
	/// The UIRoot on this object or its nearest parent.
	/// </summary>
	public UIRoot root {
		get {
			Transform t = transform;
			while (t.GetComponent<UIRoot> () == null)
				t = t.parent;
			return t.GetComponent<UIRoot> ();
		}
	}
}

public class UIWidget : MonoBehaviour
{
	public int width;
	public int height;
}

public class UISprite : UIWidget
{
	public string spriteName;

	/// <summary>
	/// Keeps the size: the placeholder art has none of its own.
	/// </summary>
	public void MakePixelPerfect ()
	{
	}
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UIInput : MonoBehaviour
{
	public string value = "";
}

public class UIButton : MonoBehaviour
{
	public string normalSprite;
	public List<EventDelegate> onClick = new List<EventDelegate> ();
}

public class EventDelegate
{
	public delegate void Callback ();

	public Callback callback;

	public EventDelegate (Callback call)
	{
		callback = call;
	}

	public static void Execute (List<EventDelegate> list)
	{
		foreach (EventDelegate d in list.ToList ())
			d.callback ();
	}
}

public class UICamera : MonoBehaviour
{
	public static Camera currentCamera;

	void Start ()
	{
		currentCamera = GetComponent<Camera> ();
	}
}

/// <summary>
/// An enabled tween moves its factor toward 1, or toward 0 after PlayReverse, applies it, and
/// disables itself at the end.
/// </summary>
public class UITweener : MonoBehaviour
{
	public float duration = 0.5f;
	float factor;
	bool reverse;

	public void PlayForward ()
	{
		reverse = false;
		enabled = true;
	}

	public void PlayReverse ()
	{
		reverse = true;
		enabled = true;
	}

	protected void Update ()
	{
		float end = reverse ? 0 : 1;
		factor = Mathf.MoveTowards (factor, end, Time.deltaTime / duration);
		Apply (factor);
		if (factor == end)
			enabled = false;
	}

	protected virtual void Apply (float f)
	{
	}

	protected static Vector3 Lerp (Vector3 from, Vector3 to, float f)
	{
		return new Vector3 (from.x + (to.x - from.x) * f, from.y + (to.y - from.y) * f, from.z + (to.z - from.z) * f);
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;

	protected override void Apply (float f)
	{
		transform.localPosition = Lerp (from, to, f);
	}
}

public class TweenScale : UITweener
{
	public Vector3 from, to;

	protected override void Apply (float f)
	{
		transform.localScale = Lerp (from, to, f);
	}
}

public class UISpriteAnimation : MonoBehaviour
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
