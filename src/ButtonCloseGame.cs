/*
 * On click, quits the application.
 */
using ICode.Systems.Timer;
using UnityEngine;

public class ButtonCloseGame : MonoBehaviour {
	
	public ButtonCloseGame () {
	
	}

    void Start()
    {
    }

    void OnClick()
    {
        Application.Quit();
    }
}
