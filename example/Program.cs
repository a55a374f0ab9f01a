using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part for the game's scene: builds it, runs its frames and passes typed input to
/// its objects. Arguments: [--pack N] [--level L], where play starts.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		int pack = 0;
		int level = 0;
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--pack")
				pack = int.Parse(args[i + 1]);
			else if (args[i] == "--level")
				level = int.Parse(args[i + 1]);
		}
		GameScene.build(pack, level);
		run(Console.In);
		if (FrameLoop.quit)
			Console.WriteLine("The game quit.");
	}

	/// <summary>
	/// Runs the first frame, then one command a line until the input ends or the game quits:
	/// "NAME MESSAGE [NUMBER]", "wait SECONDS" or "show [PREFIX]".
	/// </summary>
	public static void run(TextReader input)
	{
		FrameLoop.Step();
		string line;
		while (!FrameLoop.quit && (line = input.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			GameObject target = GameObject.Find(words[0]);
			if (words[0] == "wait")
				FrameLoop.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
			else if (words[0] == "show")
				show(words.Length > 1 ? words[1] : string.Empty);
			else if (target && words.Length > 1)
				target.SendMessage(words[1], words.Length > 2 ? number(words[2]) : null);
			else
				Console.WriteLine("No active object " + words[0] + " to send a message to: line skipped.");
		}
	}

	static object number(string word)
	{
		return int.TryParse(word, out int whole) ? (object)whole : float.Parse(word, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Prints each active object whose name starts with prefix: name, position and its Text.
	/// </summary>
	static void show(string prefix)
	{
		foreach (GameObject go in FrameLoop.objects)
		{
			if (go.activeSelf && go.name.StartsWith(prefix, StringComparison.Ordinal))
			{
				Text text = go.GetComponent<Text>();
				Console.WriteLine(go.name + " " + go.transform.position + (text ? " \"" + text.text + "\"" : string.Empty));
			}
		}
	}
}
