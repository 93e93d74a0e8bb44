/*
 * On click, replaces the current window with a copy of backWindow under "UI Root", then hides the
 * car-purchase buttons and the child named "Button" under "Canvas".
 */
using UnityEngine;

public class ButtonBack : MonoBehaviour {
    public GameObject parentWindow;
	public GameObject backWindow;
   
    void OnClick()
    {
		
		Instantiate(backWindow).transform.parent = GameObject.Find("UI Root").transform;
        Destroy(parentWindow);
		// Each lookup throws if "Canvas" or the named child is missing, so all of these objects
		// must exist in the scene.
		GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car1").gameObject.SetActive(false);
		GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car2").gameObject.SetActive(false);
		GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car3").gameObject.SetActive(false);
		GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car4").gameObject.SetActive(false);
		GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car5").gameObject.SetActive(false);
		GameObject.Find("Canvas").gameObject.transform.Find("Buy_AllCars").gameObject.SetActive(false);
        GameObject.Find("Canvas").gameObject.transform.Find("Button").gameObject.SetActive(false);

    }

    // Update is called once per frame
    void Update(){
    
    }
}
