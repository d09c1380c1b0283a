/*
 * Feeds touch frames to PinchZoom and SwipeCamera through Scene.Frame, which sets the static
 * Input.touches and then calls Update and LateUpdate, and checks the camera's zoom, angles and
 * position after each frame.
 */
using UnityEngine;
using Xunit;

// Input is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CameraTests
{
	internal static void AssertNear(float x, float y, float z, Vector3 actual)
	{
		Assert.Equal(x, actual.x, 0.01f);
		Assert.Equal(y, actual.y, 0.01f);
		Assert.Equal(z, actual.z, 0.01f);
	}

	[Fact]
	public void PinchChangesFieldOfViewByHalfTheDistanceWithin25To50()
	{
		var scene = new Scene(false);
		var camera = scene.mainCamera.GetComponent<Camera>();
		// The touches were 160 apart (120 and 280) and are now 200 apart, so half of the 40-pixel
		// spread takes the field of view from 60 to 40.
		scene.Frame(100, 100, -20, 0, 300, 100, 20, 0);
		Assert.Equal(40, camera.fieldOfView, 0.01f);
		// This spread of 200 would give -60, so it stops at 25, and the next pinch in, from 200 to
		// 100 apart, would give 75, so it stops at 50.
		scene.Frame(0, 100, -100, 0, 400, 100, 100, 0);
		Assert.Equal(25, camera.fieldOfView);
		scene.Frame(150, 100, 50, 0, 250, 100, -50, 0);
		Assert.Equal(50, camera.fieldOfView);
	}

	[Fact]
	public void PinchChangesOrthographicSizeByHalfTheDistanceAndNeverBelow0_1()
	{
		var scene = new Scene(true);
		var camera = scene.mainCamera.GetComponent<Camera>();
		// The touches close in from 204 to 200 apart, and half of the 4 is added to the size,
		// taking it from 5 to 7.
		scene.Frame(100, 100, 2, 0, 300, 100, -2, 0);
		Assert.Equal(7, camera.orthographicSize, 0.01f);
		scene.Frame(0, 100, -100, 0, 400, 100, 100, 0);
		Assert.Equal(0.1f, camera.orthographicSize);
		Assert.Equal(60, camera.fieldOfView);
	}

	[Fact]
	public void OneOrThreeTouchesLeaveTheZoom()
	{
		var scene = new Scene(false);
		scene.Frame(100, 100, -20, 0);
		scene.Frame(100, 100, -20, 0, 300, 100, 20, 0, 500, 500, 0, 0);
		Assert.Equal(60, scene.mainCamera.GetComponent<Camera>().fieldOfView);
	}

	[Fact]
	public void StartPlacesTheCameraBehindAndAboveTheTarget()
	{
		var transform = new Scene(false).mainCamera.transform;
		AssertNear(15, 0, 0, transform.eulerAngles);
		AssertNear(0, 1.35f, -3.26f, transform.position);
	}

	[Fact]
	public void MovedTouchTurnsHalfADegreeAPixelRoundTheTarget()
	{
		var scene = new Scene(false);
		scene.target.position = new Vector3(1, 0, 0);
		// The swipe goes on from Start's pose, 15 degrees down and 0 round.
		scene.Frame(200, 200, 10, -40);
		AssertNear(35, 5, 0, scene.mainCamera.transform.eulerAngles);
		AssertNear(0.77f, 2.38f, -2.59f, scene.mainCamera.transform.position);
		// A touch in phase Began turns nothing.
		Input.touches = new[] { new Touch { deltaPosition = new Vector2(10, -40), phase = TouchPhase.Began } };
		scene.mainCamera.GetComponent<SwipeCamera>().LateUpdate();
		AssertNear(35, 5, 0, scene.mainCamera.transform.eulerAngles);
	}

	[Fact]
	public void VerticalAngleIsStoredClampedTo10To90()
	{
		var scene = new Scene(false);
		// This drag would put the angle at 215, but 90 is what is stored, so the next 20 pixels
		// bring it to 80.
		scene.Frame(200, 200, 0, -400);
		scene.Frame(200, 200, 0, 20);
		Assert.Equal(80, scene.mainCamera.transform.eulerAngles.x, 0.01f);
		scene.Frame(200, 200, 0, 400);
		scene.Frame(200, 200, 0, -20);
		Assert.Equal(20, scene.mainCamera.transform.eulerAngles.x, 0.01f);
	}

	[Fact]
	public void HorizontalDirectionInvertsWhileUpsideDownToTheTarget()
	{
		var scene = new Scene(false);
		// With the target rolled 180, the same 10-pixel move turns the camera -5 round instead of
		// 5, which reads as 355.
		scene.target.rotation = Quaternion.Euler(0, 0, 180);
		scene.Frame(200, 200, 10, -40);
		AssertNear(35, 355, 0, scene.mainCamera.transform.eulerAngles);
	}
}
