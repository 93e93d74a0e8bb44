using UnityEngine;

/// <summary>
/// Spawns particle effects from prefabs.
/// </summary>
public static class EffectManager
{
	/// <summary>
	/// Makes the effect as a child of the holder at its place and plays it. A lifeTime above 0
	/// destroys the instance after that many seconds; loop sets whether its particles loop.
	/// </summary>
	public static void PlayEffect(GameObject effectPrefab, GameObject holder, float lifeTime, bool loop)
	{
		GameObject effect = Object.Instantiate(effectPrefab, holder.transform.position, holder.transform.rotation);
		effect.transform.parent = holder.transform;
		Play(effect, loop);
		if (lifeTime > 0f)
		{
			Object.Destroy(effect, lifeTime);
		}
	}

	/// <summary>
	/// Whether an instance of the effect under the holder still has a playing ParticleSystem.
	/// </summary>
	public static bool IsEffectPlaying(GameObject effectPrefab, GameObject holder)
	{
		for (int i = 0; i < holder.transform.childCount; i++)
		{
			Transform child = holder.transform.GetChild(i);
			if (child.name == effectPrefab.name + "(Clone)")
			{
				ParticleSystem particles = child.GetComponentInChildren<ParticleSystem>();
				if (particles != null && particles.isPlaying)
				{
					return true;
				}
			}
		}
		return false;
	}

	public static void PlayUnparentedEffect(GameObject effectPrefab, Vector3 position)
	{
		GameObject effect = Object.Instantiate(effectPrefab, position, Quaternion.identity);
		Play(effect, false);
	}

	private static void Play(GameObject effect, bool loop)
	{
		ParticleSystem particles = effect.GetComponentInChildren<ParticleSystem>();
		if (particles != null)
		{
			particles.loop = loop;
			particles.Play();
		}
	}
}
