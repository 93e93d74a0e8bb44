/*
 * Shows the accept button eight seconds after the Car preference equals "Car" and the CarOne
 * preference is "true".
 */
using UnityEngine;
using System.Collections;

public class EnableAcceptBtn : MonoBehaviour {

    public GameObject acceptBtn;

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        // This is checked every frame while both preferences hold, and each such frame starts its
        // own eight-second wait.
        if (PlayerPrefs.GetString("Car") == "Car" && PlayerPrefs.GetString(SharedPreferences.CarOne)=="true")
        {
           StartCoroutine(EnableBtn());
        }
        
	}
    private IEnumerator EnableBtn()
    {
        yield return new WaitForSeconds(8f);
        acceptBtn.SetActive(true);
    }
}
