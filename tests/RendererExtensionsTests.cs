/*
 * These tests check IsVisibleFrom against an orthographic camera. Size 5 with aspect 1.5 at x = 10
 * gives a view of x 2.5 to 17.5 and y -5 to 5, and each test box has a half-size of 1.
 */
using System;
using UnityEngine;
using Xunit;

[Collection("in process")]
public class RendererExtensionsTests {
	[Fact]
	public void BoundsInOrTouchingTheViewAreVisibleAndBoundsBesideOrBehindItAreNot () {
		Camera camera = new GameObject("Camera").AddComponent<Camera>();
		camera.orthographicSize = 5;
		camera.aspect = 1.5f;
		camera.transform.position = new Vector3(10, 0, -10);
		Renderer renderer = new GameObject("Car").AddComponent<Renderer>();
		Func<float, float, float, bool> visibleAt = (x, y, z) => {
			renderer.bounds = new Bounds(new Vector3(x, y, z), new Vector3(2, 2, 2));
			return renderer.IsVisibleFrom(camera);
		};
		Assert.True(visibleAt(10, 0, 0));
		// At x = 18.5 the box edge touches 17.5, so it counts as visible, while at x = 19 the box
		// starts at 18 and is not.
		Assert.True(visibleAt(18.5f, 0, 0));
		Assert.True(visibleAt(10, -6, 0));
		Assert.False(visibleAt(19, 0, 0));
		Assert.False(visibleAt(1, 0, 0));
		Assert.False(visibleAt(10, 6.5f, 0));
		// The box at z = -12 lies behind the camera at z = -10.
		Assert.False(visibleAt(10, 0, -12));
	}
}
