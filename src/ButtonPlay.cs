/*
 * Works as a level-select button. Start shows the lock sprite when levelIndex is above
 * PlayerInfo.currentUnlockedLevel, and OnClick loads the level and destroys the parent window only
 * when the level is unlocked.
 */
using UnityEngine;

public class ButtonPlay : MonoBehaviour
{
	public GameObject parentWindow;
	public int levelIndex;
	public GameObject lockedSprite;
	
	// Use this for initialization
	void Start ()
	{
		if(PlayerInfo.currentUnlockedLevel < levelIndex)
		{
			lockedSprite.SetActiveRecursively(true);
		}
		else
		{
			lockedSprite.SetActiveRecursively(false);
		}
	}
	
	void OnClick()
	{
		// Worked case: with currentUnlockedLevel 3, index 3 loads and index 4 does nothing.
		if(PlayerInfo.currentUnlockedLevel >= levelIndex)
		{
			Singleton<GameManager>.Instance.LoadLevel(levelIndex);
			Destroy(parentWindow);
            if (levelIndex == 4)
            {
                print(" level 2working");
            }
            if (levelIndex == 8)
            {
                print(" level 6 working");
            }
		}
	}
}
