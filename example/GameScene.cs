/*
 * Builds every object of the game's scene into FrameLoop.objects and wires them to each other,
 * with no frame run yet. Seven areas stand in a row at x 0 to 6, and the camera starts on the
 * pack's home area. GM receives the starting pack and level. The loop controller receives the
 * areas, one position per pack and twelve movement buttons. The layout receives its texts, icons
 * and grids. No Awake runs here, so singleton fields such as GM.instance stay null until the first
 * FrameLoop.Step.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using VoxelBusters.NativePlugins.Demo;

/// <summary>
/// Builds the game's scene in code, as Unity would load it, with the values the inspector sets.
/// The areas stand in a row; the home area of a pack's levels is 2, that of the daily levels 4.
/// </summary>
public static class GameScene
{
	/// <summary>
	/// Index into the seven areas. A move of two either way from 2 lands on area 0 or 4, both in
	/// the row.
	/// </summary>
	public const int packArea = 2;
	public const int dailyArea = 4;

	/// <summary>
	/// The six movement buttons of an area, in InfiniteLoopController.movementButtons' order.
	/// </summary>
	static readonly string[] movementButtonNames = { "Back2", "Back1", "Back1Alt", "Forward1", "Forward1Alt", "Forward2" };
	/// <summary>
	/// Paired by index with movementButtonNames, so Back1Alt gets -1 and Forward2 gets 2. Each Alt
	/// button repeats a one-step move.
	/// </summary>
	static readonly int[] movementValues = { -2, -1, -1, 1, 1, 2 };

	public static void build(int pack, int level)
	{
		// Area0 to Area6 at x 0 to 6. positionList[i] is therefore Area i, which GM.setLevel reads
		// to place tiles.
		GameObject[] areas = row("Area", 7, 0);
		GameObject camera = new GameObject("Camera");
		camera.transform.position = areas[packArea].transform.position;
		camera.AddComponent<cameraMovement>().end = areas[packArea].transform;
		FadeCameraToBlack fade = camera.AddComponent<FadeCameraToBlack>();
		// FrameLoop skips Update on a disabled Behaviour, but its Awake still runs at the first
		// Step.
		fade.enabled = false;

		GM gm = new GameObject("GM").AddComponent<GM>();
		gm.selectedLevelPack = pack;
		gm.selectedLevel = level;
		// A row of one takes the bare name, so this object is "LevelPackCleared" at (0, 40, 0).
		gm.levelPackCleared = row("LevelPackCleared", 1, 40)[0].transform;
		gm.levelPack = new GameObject("LevelPack");
		gm.dailyButtons = Enumerable.Range(0, 3).Select(i => new GameObject("DailyLevel" + i).AddComponent<LevelButton>()).ToArray();
		new GameObject("SaveFile").AddComponent<saveFile>();

		SoundEffectController sounds = new GameObject("Sounds").AddComponent<SoundEffectController>();
		// Both clips carry the same tag, so getRandomSound(TRIANGLE_MOVE) picks one of the two.
		sounds.sounds = new[] { new AudioClip { name = "triangle_move_1" }, new AudioClip { name = "triangle_move_2" } };
		sounds.soundTags = new[] { SoundTag.TRIANGLE_MOVE, SoundTag.TRIANGLE_MOVE };
		// SoundEffectController2.playSound needs the AudioSource on its own object.
		GameObject soundPlayer = new GameObject("SoundPlayer");
		soundPlayer.AddComponent<AudioSource>();
		soundPlayer.AddComponent<SoundEffectController2>();

		InfiniteLoopController loop = new GameObject("Loop").AddComponent<InfiniteLoopController>();
		loop.positionList = areas.Select(a => a.transform).ToArray();
		// One position per pack, ten in all, PackPosition0 to PackPosition9 at height 20.
		loop.levelPackPositions = row("PackPosition", GM.levelPackSizes.Length, 20).Select(p => p.transform).ToArray();
		// The first six buttons serve the pack area and the next six, named with a "Daily" prefix,
		// serve the daily area. Both halves follow movementButtonNames' order.
		loop.movementButtons = movementButtonNames.Select((name, i) => movementButton(name, movementValues[i], packArea))
			.Concat(movementButtonNames.Select((name, i) => movementButton("Daily" + name, movementValues[i], dailyArea))).ToArray();
		loop.levelButtons = gm.dailyButtons.Select(b => b.gameObject).ToArray();

		GameObject help = new GameObject("Help");
		// Help starts hidden. ShowHelp sets enable to true, while HideHelp keeps EnableDisable's
		// default.
		help.SetActive(false);
		EnableDisable showHelp = button<EnableDisable>("ShowHelp");
		showHelp.target = help;
		showHelp.enable = true;
		EnableDisable hideHelp = button<EnableDisable>("HideHelp");
		hideHelp.target = help;
		ExitButton exit = button<ExitButton>("Exit");
		exit.camera = fade;
		loop.otherButtons = new[] { showHelp.gameObject, hideHelp.gameObject, button<EnableLevelMovementButtons>("EnableButtons").gameObject,
			button<ExitCurrentLevel>("ExitLevel").gameObject, button<DeleteAllData>("DeleteAll").gameObject, exit.gameObject };

		layoutController layout = new GameObject("Layout").AddComponent<layoutController>();
		layout.version = new GameObject("Version");
		layout.version.SetActive(false);
		// GM.dailyLevelPack is 9, which gives PackProgress0 to PackProgress8: one text per pack
		// except the daily one.
		layout.levelPackProgress = texts("PackProgress", GM.dailyLevelPack);
		// One text per area, LevelText0 to LevelText6.
		layout.levelText = texts("LevelText", areas.Length);
		layout.dailyText = texts("DailyText", 1)[0];
		layout.levelPackClearedText = texts("LevelPackClearedText", 1)[0];
		layout.levelPackClearedTextTitle = texts("LevelPackClearedTitle", 1)[0];
		layout.selectedPackIcon = row("PackIcon", GM.levelPackSizes.Length, 0);
		layout.selectedPackLevelIcon1 = row("PackLevelIconA", GM.levelPackSizes.Length, 0);
		layout.selectedPackLevelIcon2 = row("PackLevelIconB", GM.levelPackSizes.Length, 0);
		layout.selectedPackLevelIcon3 = row("PackLevelIconC", GM.levelPackSizes.Length, 0);
		layout.selectedPackGrid = row("PackGrid", 5, 0);
		layout.selectedPackGridLevelGrid1 = row("PackLevelGridA", 5, 0);
		layout.selectedPackGridLevelGrid2 = row("PackLevelGridB", 5, 0);
		layout.selectedPackGridLevelGrid3 = row("PackLevelGridC", 5, 0);
		layout.selectedPackMovementButtonPosition = row("MovementButtonPosition", 6, -10);
		layout.selectedPackHelpButtonPosition = row("HelpButtonPosition", 6, -20);
		layout.selectedPackCrowns = row("Crown", 50, 0);
		// Twenty-five buttons, as many as the largest pack size. button<Clickable> returns the
		// Clickable itself.
		layout.clickableButtons = Enumerable.Range(0, 25).Select(i => button<Clickable>("LevelButton" + i)).ToList();
		layout.currentLevel = new GameObject("CurrentLevel").transform;
		layout.selectedPackMovementButton = new GameObject("PackMovementButton");
		layout.selectedPackHelpButton = new GameObject("PackHelpButton");
		layout.levelClear = new GameObject("LevelClear");
		layout.levelClear.SetActive(false);
		layout.levelPackText = new GameObject("LevelPackText");
		layout.levelPackBlock = row("LevelPackBlock", 12, 0);

		// GetField returns null if the private field is renamed, and the SetValue calls below then
		// throw.
		FieldInfo activeOnlyOnAndroid = typeof(IsActiveOnAndroid).GetField("_activeOnlyOnAndroid", BindingFlags.NonPublic | BindingFlags.Instance);
		activeOnlyOnAndroid.SetValue(new GameObject("AndroidOnly").AddComponent<IsActiveOnAndroid>(), true);
		activeOnlyOnAndroid.SetValue(new GameObject("NotAndroidOnly").AddComponent<IsActiveOnAndroid>(), false);

		GameObject demos = new GameObject("Demos");
		demos.AddComponent<AddressBookDemo>();
		demos.AddComponent<BillingDemo>();
		demos.AddComponent<CloudServicesDemo>();
	}

	/// <summary>
	/// count objects named prefix0, prefix1, ... standing one unit apart at height y.
	/// </summary>
	static GameObject[] row(string prefix, int count, float y)
	{
		// Objects stand one unit apart from x 0: i = 3 goes to (3, y, 0).
		return Enumerable.Range(0, count).Select(i =>
		{
			// With count 1 the name carries no index. Otherwise row("Crown", 50, 0) yields Crown0
			// to Crown49.
			GameObject go = new GameObject(count == 1 ? prefix : prefix + i);
			go.transform.position = new Vector3(i, y, 0);
			return go;
		}).ToArray();
	}

	static Text[] texts(string prefix, int count)
	{
		return row(prefix, count, 0).Select(go => go.AddComponent<Text>()).ToArray();
	}

	/// <summary>
	/// A tappable object: Clickable passes the tap on to T.
	/// </summary>
	static T button<T>(string name) where T : Component, new()
	{
		GameObject go = new GameObject(name);
		Clickable clickable = go.AddComponent<Clickable>();
		// For T = Clickable the cast finds the component just added, so no second one is made. For
		// any other T, both components share the object.
		return clickable as T ?? go.AddComponent<T>();
	}

	static GameObject movementButton(string name, int movementValue, int area)
	{
		InfiniteMovementLoopButton movementButton = button<InfiniteMovementLoopButton>(name);
		movementButton.movementValue = movementValue;
		// Either 2 or 4, the home area this button moves from.
		movementButton.currentAreaPosition = area;
		return movementButton.gameObject;
	}
}
