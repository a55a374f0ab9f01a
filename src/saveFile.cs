using UnityEngine;
using System.IO;

/// <summary>
/// Keeps the level packs' progress and saves it, encrypted, through XMLManager.
/// </summary>
public class saveFile : MonoBehaviour
{
	public static saveFile instance = null;

	private const string fileName = "progress";

	/// <summary>
	/// One 25-character string a pack: X an open level, O a cleared one, E past the pack's end.
	/// </summary>
	public string[] levelPacksProgress;

	void Awake()
	{
		if (instance == null)
		{
			instance = this;
			levelPacksProgress = XMLManager.LoadXML<string[]>(fileName, true) ?? newGameProgress();
		}
		else if (instance != this)
			Destroy(gameObject);
	}

	private static string[] newGameProgress()
	{
		string[] progress = new string[GM.dailyLevelPack];
		for (int i = 0; i < progress.Length; i++)
			progress[i] = new string('X', GM.levelPackSizes[i]).PadRight(25, 'E');
		return progress;
	}

	public void save()
	{
		XMLManager.SaveXML(fileName, levelPacksProgress, true);
	}

	/// <summary>
	/// Deletes the saved file and starts the progress afresh.
	/// </summary>
	public void deleteAll()
	{
		File.Delete(Application.persistentDataPath + "/" + fileName + ".xml");
		levelPacksProgress = newGameProgress();
	}
}
