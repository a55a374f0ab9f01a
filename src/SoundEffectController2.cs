using UnityEngine;

/// <summary>
/// Plays clips on this object's AudioSource.
/// </summary>
public class SoundEffectController2 : MonoBehaviour
{
	public static SoundEffectController2 instance = null;

	void Awake()
	{
		if (instance == null)
			instance = this;
		else if (instance != this)
			Destroy(gameObject);
	}

	public void playSound(AudioClip clip)
	{
		GetComponent<AudioSource>().PlayOneShot(clip);
	}
}
