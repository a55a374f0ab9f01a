using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The game manager: the selected pack and level, each level's tiles and solution, and the tiles
/// built in the scene's areas.
/// </summary>
public class GM : MonoBehaviour
{
	public static GM instance = null;

	/// <summary>
	/// Levels in each pack; the last, pack 9, holds the daily levels.
	/// </summary>
	public static readonly int[] levelPackSizes = { 9, 12, 16, 20, 25, 25, 25, 25, 25, 25 };
	public const int dailyLevelPack = 9;

	public int selectedLevelPack;
	public int selectedLevel;

	public string currentLevel;
	public string currentLevelSolution;
	public char[] metaLevel;
	public bool touchedYellow;

	public Transform levelPackCleared;
	public GameObject levelPack;
	public LevelButton[] dailyButtons;

	private string[][] dailyLevels = new string[levelPackSizes[dailyLevelPack]][];
	private List<GameObject> tiles = new List<GameObject>();
	private bool destroying;
	private float timeToWait;

	void Awake()
	{
		if (instance == null)
			instance = this;
		else if (instance != this)
			Destroy(gameObject);
	}

	/// <summary>
	/// Makes a level and its solution from seed: the solution is six letters of "RGBY" and the
	/// level the same letters shuffled.
	/// </summary>
	private static string[] makeLevel(int seed)
	{
		System.Random random = new System.Random(seed);
		char[] solution = new char[6];
		for (int i = 0; i < solution.Length; i++)
			solution[i] = "RGBY"[random.Next(4)];
		char[] level = (char[])solution.Clone();
		random.Shuffle(level);
		return new string[] { new string(level), new string(solution) };
	}

	/// <summary>
	/// Level and solution of a level ID in the selected pack; the daily pack's come from
	/// generateADailyLevel.
	/// </summary>
	private string[] getLevel(int levelID)
	{
		if (selectedLevelPack == dailyLevelPack)
			return dailyLevels[levelID];
		return makeLevel(selectedLevelPack * 100 + levelID);
	}

	public void generateADailyLevel(int movementValue)
	{
		int levelID = selectedLevel + movementValue;
		int day = (int)(DateTime.Today.Ticks / TimeSpan.TicksPerDay);
		dailyLevels[levelID] = makeLevel(day * 100 + levelID);
	}

	public int getLevelID()
	{
		return selectedLevel;
	}

	public string getLevelTextID()
	{
		return (selectedLevel + 1).ToString();
	}

	public string getTargetLevel(int movementValue)
	{
		return getLevel(selectedLevel + movementValue)[0];
	}

	/// <summary>
	/// The level ID movementValue steps away, kept within the selected pack.
	/// </summary>
	public int getAnotherValidLevel(int movementValue)
	{
		return Math.Clamp(selectedLevel + movementValue, 0, levelPackSizes[selectedLevelPack] - 1);
	}

	public string getSelectedLevel()
	{
		return getLevel(selectedLevel)[0];
	}

	public string getSelectedLevelSolution()
	{
		return getLevel(selectedLevel)[1];
	}

	/// <summary>
	/// Builds one tile a letter, in a row from the area's position, a tenth of a unit apart.
	/// </summary>
	public void setLevel(string level, int area)
	{
		Vector3 start = InfiniteLoopController.instance.positionList[area].position;
		for (int i = 0; i < level.Length; i++)
		{
			GameObject tile = new GameObject(level[i].ToString());
			tile.transform.position = start + new Vector3(i * 0.1f, 0, 0);
			tiles.Add(tile);
		}
	}

	public void clearLevel()
	{
		foreach (GameObject tile in tiles)
			Destroy(tile);
		tiles.Clear();
	}

	/// <summary>
	/// The play state starts as a copy of currentLevel's tiles.
	/// </summary>
	public void makeMetaLevel()
	{
		metaLevel = currentLevel.ToCharArray();
	}

	public string[] getLevelPacksProgress()
	{
		return saveFile.instance.levelPacksProgress;
	}

	/// <summary>
	/// The daily pack keeps no progress, so it is never completed.
	/// </summary>
	public bool checkIfLevelPackCompleted()
	{
		if (selectedLevelPack == dailyLevelPack)
			return false;
		int size = levelPackSizes[selectedLevelPack];
		return getLevelPacksProgress()[selectedLevelPack].Substring(0, size) == new string('O', size);
	}

	public void setDestroying(bool value)
	{
		destroying = value;
	}

	public void setTimeToWait(float value)
	{
		timeToWait = value;
	}

	void Update()
	{
		if (destroying)
		{
			timeToWait -= Time.deltaTime;
			if (timeToWait <= 0)
			{
				destroying = false;
				clearLevel();
			}
		}
	}
}
