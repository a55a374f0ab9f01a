using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts keep statics (their instance fields), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene, with its saves in a new temporary folder.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		FrameLoop.Clear();
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N")));
	}

	/// <summary>
	/// The example's scene after its first frame.
	/// </summary>
	protected static void startGame(int pack = 0, int level = 0)
	{
		GameScene.build(pack, level);
		FrameLoop.Step();
	}

	protected static GameObject find(string name) => GameObject.Find(name);

	protected static void tap(string name) => find(name).SendMessage("OnMouseDown");

	/// <summary>
	/// The letters of the tiles standing in an area, left to right.
	/// </summary>
	protected static string tilesIn(int area) => string.Concat(FrameLoop.objects
		.Where(go => go.name.Length == 1 && "RGBY".Contains(go.name) && (int)go.transform.position.x == area)
		.OrderBy(go => go.transform.position.x).Select(go => go.name));

	protected static string output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter writer = new StringWriter();
		Console.SetOut(writer);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return writer.ToString();
	}
}
