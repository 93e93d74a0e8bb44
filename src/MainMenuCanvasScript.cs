/*
 * Switches the main-menu canvas between its menu and store panels by toggling their active states,
 * and passes a purchase id on to ButtonRight.Buyitem.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuCanvasScript : MonoBehaviour {

    public GameObject menu;
    public GameObject store;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void OpenStore()
    {
        menu.SetActive(false);
        store.SetActive(true);
    }

    public void CloseStore()
    {
        store.SetActive(false);
        menu.SetActive(true);
    }

    public void BuyIt(int id)
    {
        ButtonRight.Buyitem(id);
    }


}
