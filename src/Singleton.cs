using UnityEngine;

/// <summary>
/// The live T in the scene, or, where there is none, a new GameObject named after the type with T
/// added. A destroyed instance is found or made again.
/// </summary>
public class Singleton<T> where T : MonoBehaviour, new()
{
	private static T instance;

	public static T Instance
	{
		get
		{
			if (!instance)
			{
				instance = Object.FindObjectOfType<T>();
			}
			if (!instance)
			{
				instance = new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return instance;
		}
	}
}
