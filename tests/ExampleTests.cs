/*
 * Runs Program.Main from pack 1, level 3 on typed commands. It checks a move's level text, the
 * skip message for an unknown object, a message to the layout, and a demo's log line.
 */
using System;
using System.IO;
using Xunit;

public class ExampleTests : SceneTest
{
	[Fact]
	public void theStartPlaysTypedInputFromTheGivenLevel()
	{
		Console.SetIn(new StringReader("Forward1 OnMouseDown\nwait 0.6\nshow LevelText2\nNope OnMouseDown\nLayout changeLevelPackIcon 3\nshow PackIcon\n"));
		string printed = output(() => Program.Main(new[] { "--pack", "1", "--level", "3" }));

		// Level 3 plus one step is level 4. getLevelTextID adds one, so LevelText2 shows "5".
		Assert.Contains("LevelText2 (2.00, 0.00, 0.00) \"5\"\n", printed);
		Assert.Contains("No active object Nope", printed);
		Assert.Contains("PackIcon3 ", printed);
		Assert.DoesNotContain("PackIcon2 ", printed);
		Assert.Contains("BillingDemo: this feature is disabled here.", printed);
	}
}
