using UnityEngine;

/// <summary>
/// A level's button; GM.dailyButtons holds the daily ones.
/// </summary>
public class LevelButton : MonoBehaviour
{
}
