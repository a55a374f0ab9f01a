/*
 * Checks the game manager through the built scene. It covers where a move's tiles are built and
 * moved home, which movement buttons hide at a pack's ends, clamped level IDs, daily levels tied
 * to date and ID, and the delayed clearing after leaving a level.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GMTests : SceneTest
{
	[Fact]
	public void aMoveBuildsTheNextLevelThereThenBringsItHome()
	{
		startGame();
		string next = GM.instance.getTargetLevel(1);
		tap("Forward1");
		Assert.Equal(next, tilesIn(3));
		Assert.Same(find("Area3").transform, cameraMovement.instance.end);
		FrameLoop.Run(0.3f);
		// Halfway through the move the camera is between Area2 at x 2 and Area3 at x 3, past x
		// 2.5.
		Assert.True(cameraMovement.instance.transform.position.x > 2.5f);

		FrameLoop.Run(0.3f);
		Assert.Equal(1, GM.instance.selectedLevel);
		Assert.Equal(next, tilesIn(2));
		Assert.Equal(next, GM.instance.currentLevel);
		Assert.Equal("", tilesIn(3));
		// Level 1 shows as "2", because getLevelTextID adds one.
		Assert.Equal("2", find("LevelText2").GetComponent<UnityEngine.UI.Text>().text);
		Assert.Equal(find("Area2").transform.position, cameraMovement.instance.transform.position);
	}

	/// <summary>
	/// shown: which of each area's six movement buttons (two back ... two forward) stay active.
	/// </summary>
	[Theory]
	[InlineData(0, 0, "000111")]
	[InlineData(0, 1, "011111")]
	[InlineData(0, 7, "111110")]
	[InlineData(0, 8, "111000")]
	[InlineData(1, 11, "111000")]
	[InlineData(2, 15, "111000")]
	[InlineData(3, 18, "111110")]
	[InlineData(6, 24, "111000")]
	[InlineData(4, 12, "111111")]
	public void enableButtonsHidesMovesPastThePacksEnds(int pack, int level, string shown)
	{
		// Pack 0 has nine levels, 0 to 8. At level 7 only the two-step forward move would leave
		// the pack, so shown is "111110".
		startGame(pack, level);
		tap("EnableButtons");
		Assert.Equal(shown + shown, string.Concat(InfiniteLoopController.instance.movementButtons.Select(b => b.activeSelf ? '1' : '0')));
	}

	[Fact]
	public void aZeroMoveGoesToThePackAndACompletedPackToItsClearedView()
	{
		startGame(3, 4);
		InfiniteLoopController.instance.loop(GameScene.packArea, 0);
		Assert.Same(find("PackPosition3").transform, cameraMovement.instance.end);
		Assert.Equal(4, GM.instance.selectedLevel);

		FrameLoop.Clear();
		startGame();
		// Nine O's fill all of pack 0's nine levels, so checkIfLevelPackCompleted returns true.
		saveFile.instance.levelPacksProgress[0] = "OOOOOOOOOEEEEEEEEEEEEEEEE";
		tap("Forward1");
		Assert.Same(find("LevelPackCleared").transform, cameraMovement.instance.end);
		Assert.Null(find("LevelPack"));
		Assert.Null(find("LevelPackText"));
	}

	[Fact]
	public void movesStayWithinThePack()
	{
		startGame(0, 8);
		// Clamped to 0 to 8: 8 + 2 = 10 becomes 8, and 1 - 2 = -1 becomes 0.
		Assert.Equal(8, GM.instance.getAnotherValidLevel(2));
		GM.instance.selectedLevel = 1;
		Assert.Equal(0, GM.instance.getAnotherValidLevel(-2));
	}

	[Fact]
	public void aDailyLevelComesFromTheDateAndItsID()
	{
		startGame(GM.dailyLevelPack, 0);
		tap("DailyForward1");
		FrameLoop.Run(0.6f);
		string level = GM.instance.getSelectedLevel();
		Assert.Equal(level, tilesIn(GameScene.dailyArea));
		// The level is a shuffle of its solution, so their sorted letters match.
		Assert.Equal(level.OrderBy(c => c), GM.instance.getSelectedLevelSolution().OrderBy(c => c));

		// The same day and ID give the same seed, day * 100 + ID, and so the same level.
		GM.instance.generateADailyLevel(0);
		Assert.Equal(level, GM.instance.getSelectedLevel());
	}

	[Fact]
	public void exitCurrentLevelClearsTheTilesOnceItsTimeHasPassed()
	{
		startGame();
		tap("Forward1");
		FrameLoop.Run(0.6f);
		tap("ExitLevel");
		// Run(0.45) is 27 frames and Run(0.1) is 6 more. The tiles go between those counts.
		FrameLoop.Run(0.45f);
		Assert.Equal(6, tilesIn(2).Length);
		FrameLoop.Run(0.1f);
		Assert.Equal("", tilesIn(2));
	}
}
