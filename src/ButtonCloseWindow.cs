/*
 * On click, destroys the assigned parent window, whatever its name.
 */
using UnityEngine;
using ICode.Systems.Timer;

public class ButtonCloseWindow : MonoBehaviour {
    public GameObject parentWindow;

   
    void OnClick()
    {
        if(parentWindow.name.Contains("PopupRateMe"))
        {
            
        }
        Destroy(parentWindow);
    }
}
