/*
 * Checks that the layout screens follow saved progress. The test edits the progress strings in
 * saveFile, has layoutController redraw them, then finds the crowns, level buttons, progress texts
 * and pack blocks by name. A second test drives the grid, button-position and icon switches for
 * chosen packs, then waits out the delay before the version and daily texts appear.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LayoutTests : SceneTest
{
	static string text(string name) => find(name).GetComponent<Text>().text;

	[Fact]
	public void crownsProgressAndBlocksFollowTheSavedProgress()
	{
		startGame();
		string[] progress = saveFile.instance.levelPacksProgress;
		// Pack 0 has four O and five X before its E letters, and its expected text "04/09" matches
		// four over nine; pack 1 gives ten over twelve the same way.
		progress[0] = "OOOOXXXXXEEEEEEEEEEEEEEEE";
		progress[1] = "OOOOOOOOOOXXEEEEEEEEEEEEE";
		progress[3] = "OOOOOOOOOOOOOOOOXXXXEEEEE";
		progress[6] = "OXXXXXXXXXXXXXXXXXXXXXXXX";
		// Nothing is redrawn until levelCleared runs, so the edits above must come first.
		layoutController.instance.levelCleared();

		Assert.NotNull(find("Crown3"));
		Assert.Null(find("Crown4"));
		// Buttons 0 to 8 match the nine non-E letters of pack 0, and button 9 stays unclickable.
		Assert.True(layoutController.instance.clickableButtons[8].clickable);
		Assert.Null(find("LevelButton9"));
		Assert.False(layoutController.instance.clickableButtons[9].clickable);
		Assert.Equal("04/09", text("PackProgress0"));
		Assert.Equal("10/12", text("PackProgress1"));
		Assert.NotNull(find("LevelPackBlock0"));
		Assert.Null(find("LevelPackBlock1"));
		Assert.Null(find("LevelPackBlock2"));
		Assert.NotNull(find("LevelPackBlock3"));
		Assert.Null(find("LevelPackBlock10"));
		Assert.NotNull(find("LevelPackBlock11"));

		// The selected pack is set before its crowns are redrawn.
		GM.instance.selectedLevelPack = 6;
		layoutController.instance.changeLevelPacksCrowns(6);
		Assert.NotNull(find("Crown25"));
		Assert.Null(find("Crown26"));
	}

	[Fact]
	public void gridsButtonsIconVersionAndDailyText()
	{
		startGame();
		layoutController layout = layoutController.instance;
		layout.changeGridOnLevelPack(2);
		Assert.NotNull(find("PackLevelGridB2"));
		Assert.Null(find("PackGrid1"));
		layout.changeGridOnLevelPack(5);
		Assert.NotNull(find("PackGrid4"));
		layout.changeGridOnLevelPack(6);
		Assert.Null(find("PackGrid4"));

		layout.changeButtonPositionsOnLevelPack(3);
		Assert.Equal(find("HelpButtonPosition3").transform.position, layout.selectedPackHelpButton.transform.position);
		layout.changeButtonPositionsOnLevelPack(6);
		Assert.Equal(find("MovementButtonPosition3").transform.position, layout.selectedPackMovementButton.transform.position);

		layout.changeLevelPackIcon(3);
		Assert.NotNull(find("PackLevelIconC3"));
		Assert.Null(find("PackIcon2"));

		Assert.Null(find("Version"));
		// Version is absent on the first frame and present after three seconds of frames.
		FrameLoop.Run(3f);
		Assert.NotNull(find("Version"));
		// The daily text ends with today's date, written as month name, day and year.
		Assert.EndsWith(DateTime.Now.ToString("MMMM - dd - yyyy"), text("DailyText"));
	}
}
