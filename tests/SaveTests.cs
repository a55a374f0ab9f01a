/*
 * Checks that progress saved through saveFile survives a scene rebuild. It also checks that the
 * DeleteAll button removes the file and restores the starting progress, and that Exit saves, fades
 * the camera, then quits.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SaveTests : SceneTest
{
	static string savedFile => Application.persistentDataPath + "/progress.xml";

	[Fact]
	public void progressIsSavedAndLoadedInANewScene()
	{
		startGame();
		// The starting progress has nine X in pack 0 and all X in pack 8.
		Assert.Equal("XXXXXXXXXEEEEEEEEEEEEEEEE", saveFile.instance.levelPacksProgress[0]);
		Assert.Equal("XXXXXXXXXXXXXXXXXXXXXXXXX", saveFile.instance.levelPacksProgress[8]);
		saveFile.instance.levelPacksProgress[2] = "OOXXXXXXXXXXXXXXEEEEEEEEE";
		saveFile.instance.save();

		// Clearing the frame loop drops the scene but keeps the temporary save folder chosen in
		// the constructor, so the rebuilt scene reads the same file.
		FrameLoop.Clear();
		startGame();
		Assert.Equal("OOXXXXXXXXXXXXXXEEEEEEEEE", saveFile.instance.levelPacksProgress[2]);
	}

	[Fact]
	public void deleteAllDataStartsAfresh()
	{
		startGame();
		saveFile.instance.levelPacksProgress[0] = "OXXXXXXXXEEEEEEEEEEEEEEEE";
		saveFile.instance.save();
		tap("DeleteAll");
		Assert.False(File.Exists(savedFile));
		Assert.Equal("XXXXXXXXXEEEEEEEEEEEEEEEE", saveFile.instance.levelPacksProgress[0]);
	}

	[Fact]
	public void exitSavesThenFadesThenQuits()
	{
		startGame();
		saveFile.instance.levelPacksProgress[0] = "OXXXXXXXXEEEEEEEEEEEEEEEE";
		tap("Exit");
		// Exit writes the encrypted form, so the file loads with the flag set.
		Assert.Equal("OXXXXXXXXEEEEEEEEEEEEEEEE", XMLManager.LoadXML<string[]>("progress", true)[0]);
		Assert.True(find("Camera").GetComponent<FadeCameraToBlack>().enabled);

		FrameLoop.Step();
		Assert.NotNull(find("CameraFade"));
		// Quit comes between 1.9 and 2.1 seconds after the first fade frame, once the fade's alpha
		// has reached 1.
		FrameLoop.Run(1.9f);
		Assert.False(FrameLoop.quit);
		FrameLoop.Run(0.2f);
		Assert.True(FrameLoop.quit);
		Assert.Equal(1f, find("CameraFade").GetComponent<iTween>().alpha, 2);
	}
}
