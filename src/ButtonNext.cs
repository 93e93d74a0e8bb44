/*
 * Drives a forward button between menu windows. A click either closes a pre-close pause window,
 * restores the tractor's renderers and resumes time, or replaces the parent window with a new
 * instance of nextWindow and hides the Canvas purchase panels. The static vehicle ID and material
 * fields are shared by every instance and can be reached by class name. Start marks the first
 * entry of vehicleBought as bought and resets vehicleID to 1 each time an instance starts.
 */
using UnityEngine;

public class ButtonNext : MonoBehaviour
{
	public GameObject parentWindow;
	public GameObject nextWindow;
	
	public static int vehicleID;
	
	public static Material vehicleFrontTex;
	public static Material vehicleFrontStripTex;
	public static Material vehicleBackStripTex;
	public static Material shadeStripTex;
	public static Material[] vehicleBackTex;

    void Start()
    {

        PlayerPrefs.SetInt(SharedPreferences.vehicleBought[0], 1);
     
        vehicleID = 1;
    }

    void OnClick()
    {
        // Contains also matches names with a suffix, such as the "(Clone)" that Instantiate
        // appends.
        if (parentWindow.name.Contains("WindowPreClose"))
        {
            Destroy(parentWindow);
            Singleton<GameManager>.Instance.setPreClose(false);
            // The renderers are switched on only when a rotatingTractor exists; each named part
            // must then exist, or GetComponent on the null result throws.
            if (GameObject.Find("rotatingTractor"))
            {
                GameObject.Find("body_main").GetComponent<Renderer>().enabled = true;
                GameObject.Find("wheel_back_left").GetComponent<Renderer>().enabled = true;
                GameObject.Find("wheel_back_right").GetComponent<Renderer>().enabled = true;
                GameObject.Find("wheel_back_left2").GetComponent<Renderer>().enabled = true;
                GameObject.Find("wheel_back_right2").GetComponent<Renderer>().enabled = true;
                GameObject.Find("wheel_front_left").GetComponent<Renderer>().enabled = true;
                GameObject.Find("wheel_front_right").GetComponent<Renderer>().enabled = true;
            }
            // Setting timeScale back to 1 resumes time-based updates.
            Time.timeScale = 1;
        }

        else
        {
            // The new window is created before the old one is destroyed; Destroy takes effect at
            // the end of the frame, so parentWindow is still valid here.
            Instantiate(nextWindow).transform.parent = GameObject.Find("UI Root").transform;
            Destroy(parentWindow);
            GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car1").gameObject.SetActive(false);
            GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car2").gameObject.SetActive(false);
            GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car3").gameObject.SetActive(false);
            GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car4").gameObject.SetActive(false);
            GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car5").gameObject.SetActive(false);
            GameObject.Find("Canvas").gameObject.transform.Find("Buy_AllCars").gameObject.SetActive(false);
            GameObject.Find("Canvas").gameObject.transform.Find("Button").gameObject.SetActive(false);
        }
    }
	
	
	
}
