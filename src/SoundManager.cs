using UnityEngine;

/// <summary>
/// Plays the game's clips, found by name through Resources: one-shots at a source's position and
/// one looped sound at a time.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public static SoundManager Instance;

	private AudioSource loopSource;

	void Awake()
	{
		Instance = this;
	}

	public void PlaySound(string soundName, GameObject source)
	{
		AudioSource.PlayClipAtPoint(Resources.Load<AudioClip>(soundName), source.transform.position, Singleton<GameManager>.Instance.soundVolume);
	}

	public void PlayLoopedSound(string soundName, float volume)
	{
		if (loopSource == null)
		{
			loopSource = gameObject.AddComponent<AudioSource>();
		}
		loopSource.Stop();
		loopSource.clip = Resources.Load<AudioClip>(soundName);
		loopSource.loop = true;
		loopSource.volume = volume;
		loopSource.Play();
	}

	public void StopLoopedSound()
	{
		if (loopSource != null)
		{
			loopSource.Stop();
		}
	}
}
