/*
 * Builds a camera with UIViewport between two corner objects in the home scene, and checks that
 * after a frame it sets the camera rect and size from them and turns the camera off once a corner
 * is inactive.
 */
using UnityEngine;
using Xunit;

public class ViewportTests : Play
{
	[Fact]
	public void ViewportCameraFollowsItsCornersAndTurnsOffWhileTheyAreHidden ()
	{
		Load ("home");
		GameObject topLeft = new GameObject ("topLeft");
		topLeft.transform.localPosition = new Vector3 (-160, 240, 0);
		GameObject bottomRight = new GameObject ("bottomRight");
		bottomRight.transform.localPosition = new Vector3 (160, -240, 0);
		GameObject view = new GameObject ("view");
		Camera camera = view.AddComponent<Camera> ();
		UIViewport viewport = view.AddComponent<UIViewport> ();
		viewport.topLeft = topLeft.transform;
		viewport.bottomRight = bottomRight.transform;
		viewport.fullSize = 2;
		Player.Wait (1);
		// The corners span the middle half of each screen axis, giving rect (0.25, 0.25, 0.5,
		// 0.5), and fullSize 2 gives size 1.
		Assert.Equal (new Rect (0.25f, 0.25f, 0.5f, 0.5f), camera.rect);
		Assert.Equal (1, camera.orthographicSize);
		Assert.True (camera.enabled);

		topLeft.SetActive (false);
		Player.Wait (1);
		Assert.False (camera.enabled);
	}
}
