/*
 * Exercises single scripts: cameraMovement on a bare object, the help show and hide buttons, the
 * Android-only object, and the color and float extension methods.
 */
using Sakura.Core;
using UnityEngine;
using Xunit;

public class ScriptTests : SceneTest
{
	[Fact]
	public void cameraMovementWaitsOutItsCooldownThenStepsOrClosesAFraction()
	{
		GameObject end = new GameObject("End");
		end.transform.position = new Vector3(10, 0, 0);
		cameraMovement camera = new GameObject("Camera").AddComponent<cameraMovement>();
		camera.end = end.transform;
		camera.speed = 0.5f;
		camera.startCooldown = 0.04f;
		camera.constantSpeed = true;

		// The 0.05 seconds outlast the 0.04 cooldown, yet the camera has not moved.
		FrameLoop.Run(0.05f);
		Assert.Equal(new Vector3(0, 0, 0), camera.transform.position);
		FrameLoop.Run(2 / 60f);
		// An x of 1 matches two steps of 0.5 each at constant speed.
		Assert.Equal(new Vector3(1, 0, 0), camera.transform.position);
		camera.constantSpeed = false;
		FrameLoop.Step();
		// Without constant speed, one step closes half of the remaining 9 units: 1 + 4.5 = 5.5.
		Assert.Equal(new Vector3(5.5f, 0, 0), camera.transform.position);
	}

	[Fact]
	public void enableDisableSetsItsTargetRatherThanToggling()
	{
		startGame();
		tap("ShowHelp");
		// A second tap leaves Help shown, where a toggle would hide it.
		tap("ShowHelp");
		Assert.NotNull(find("Help"));
		tap("HideHelp");
		tap("HideHelp");
		Assert.Null(find("Help"));
	}

	[Fact]
	public void anAndroidOnlyObjectIsDestroyedInThisBuild()
	{
		startGame();
		Assert.Null(find("AndroidOnly"));
		Assert.NotNull(find("NotAndroidOnly"));
	}

	[Fact]
	public void colorAndFloatExtensions()
	{
		Color blue = new Color(0, 0, 1, 1);
		Assert.Equal(new Color(0, 0, 1, 0.25f), blue.GetColorWithNewAlpha(0.25f));
		// Passing 128 gives an alpha of 128/255, about 0.502.
		Assert.Equal(0.502f, blue.GetColorWithNewAlpha(128).a, 3);
		Assert.Equal(Color.white, blue.GetColorWithNewAlpha(1.5f));
		Assert.Equal(Color.white, blue.GetColorWithNewAlpha(256));
		Assert.Equal(3.98f, 3.987f.Truncate(2));
		// Truncate drops digits toward zero, so -3.987 gives -3.98, not -3.99.
		Assert.Equal(-3.98f, (-3.987f).Truncate(2));
	}
}
