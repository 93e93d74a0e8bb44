/*
 * On click, stops the looping sound and returns to the menu through GameManager.
 */
using UnityEngine;
using ICode.Systems.Timer;

public class ButtonBackToMenu : MonoBehaviour {
	
	public ButtonBackToMenu () {
	
	}
	
	void OnClick()
	{
        SoundManager.Instance.StopLoopedSound();
        Singleton<GameManager>.Instance.BackToMenu();
	}

    
}
