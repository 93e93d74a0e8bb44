/*
 * Reloads the level at GameManager's currentLevelIndex when clicked.
 */
using UnityEngine;

public class ButtonRetry : MonoBehaviour
{
	void OnClick()
	{
		Singleton<GameManager>.Instance.LoadLevel(Singleton<GameManager>.Instance.currentLevelIndex);
	}
}
