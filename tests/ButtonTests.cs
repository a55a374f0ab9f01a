/*
 * Checks the buttons through the built scene. A tap does nothing while its Clickable is off. A
 * move logs exactly one sound, on its next frame. A second ExitButton removes its own object.
 */
using UnityEngine;
using Xunit;

public class ButtonTests : SceneTest
{
	[Fact]
	public void aButtonTakesTapsOnlyWhileClickable()
	{
		startGame();
		find("Forward1").GetComponent<Clickable>().clickable = false;
		tap("Forward1");
		FrameLoop.Run(0.6f);
		Assert.Equal(0, GM.instance.selectedLevel);

		// After this call, the same tap moves one level forward.
		InfiniteLoopController.instance.setButtonColliders(true);
		tap("Forward1");
		Assert.Equal(1, GM.instance.selectedLevel);
	}

	[Fact]
	public void aMovePlaysOneSoundOnItsFirstFrame()
	{
		startGame();
		tap("Forward1");
		Assert.Matches("^Sound: triangle_move_[12]\n$", output(() => FrameLoop.Step()));
		Assert.DoesNotContain("Sound", output(() => FrameLoop.Run(0.6f)));
	}

	[Fact]
	public void aSecondExitButtonIsDestroyed()
	{
		startGame();
		// This component wakes at the next Step, finds ExitButton.instance already taken, and
		// destroys its own object.
		new GameObject("Exit2").AddComponent<ExitButton>();
		FrameLoop.Step();
		Assert.Null(find("Exit2"));
		Assert.Same(find("Exit").GetComponent<ExitButton>(), ExitButton.instance);
	}
}
