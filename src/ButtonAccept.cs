/*
 * On click, opens the level-selection window under "UI Root" and destroys the window that holds
 * this button.
 */
using UnityEngine;
using ICode.Systems.Timer;
using UnityEngine.UI;

public class ButtonAccept : MonoBehaviour 
{
    public GameObject parentWindow;
    
    void OnClick()
	{
		Instantiate(Singleton<GameManager>.Instance.prefabs.windowLevelSelection).transform.parent = GameObject.Find("UI Root").transform;
		Destroy(parentWindow);
	}
}
