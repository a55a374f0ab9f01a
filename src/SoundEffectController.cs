using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the game's clips, sounds[i] tagged soundTags[i].
/// </summary>
public class SoundEffectController : MonoBehaviour
{
	public static SoundEffectController instance = null;

	public AudioClip[] sounds;
	public SoundTag[] soundTags;

	void Awake()
	{
		if (instance == null)
			instance = this;
		else if (instance != this)
			Destroy(gameObject);
	}

	/// <summary>
	/// A random one of the clips tagged tag.
	/// </summary>
	public AudioClip getRandomSound(SoundTag tag)
	{
		List<AudioClip> tagged = new List<AudioClip>();
		for (int i = 0; i < sounds.Length; i++)
		{
			if (soundTags[i] == tag)
				tagged.Add(sounds[i]);
		}
		return tagged[UnityEngine.Random.Range(0, tagged.Count)];
	}
}
