/*
 * Handlers for the in-game canvas buttons: retry, back, next level, rate-us, ad-removal and
 * special-offer popups. They share state through PlayerPrefs keys and the GameManager singleton.
 * They reach popups by name under the "Canvas" object, so those names must match the scene.
 */
using UnityEngine;

public class ControlCanvasButtons : MonoBehaviour
{
    public GameObject NoadButton;
    public GameObject NoadButton1;

    void Start()
    {
    }

	/// <summary>
	/// This runs every frame, so the ad buttons disappear as soon as the RemoveAds preference
	/// becomes "true" or the pro flag is set.
	/// </summary>
	void Update()
	{
		if (PlayerPrefs.GetString ("RemoveAds") == "true" || GameData.Instance.isProVersion)
		{
			NoadButton.SetActive(false);
			NoadButton1.SetActive(false);
			GameObject.Find("Canvas").gameObject.transform.FindChild("ReamoveAdd").gameObject.SetActive(false);
		}
	}

    public void ButtonRetry()
    {
        Singleton<GameManager>.Instance.LoadLevel(Singleton<GameManager>.Instance.currentLevelIndex);
       
    }
    
    public void ButtonBack() 
	{
		Application.LoadLevel(2);
        SoundManager.Instance.StopLoopedSound();
        Singleton<GameManager>.Instance.BackToMenu();
    }

    public void ButtonNextLevel()
    {
        // Indices of 20 and above go back to the menu. Below that, the level at the current index
        // is loaded without changing the index here.
        if (Singleton<GameManager>.Instance.currentLevelIndex < 20)
        {
            Singleton<GameManager>.Instance.LoadLevel(Singleton<GameManager>.Instance.currentLevelIndex);

            if (Singleton<GameManager>.Instance.currentLevelIndex == 2)
            {
                print(" level 2 working");
            }
            else if (Singleton<GameManager>.Instance.currentLevelIndex == 6)
            {
                print(" level 6 working");
            }
            else if (Singleton<GameManager>.Instance.currentLevelIndex == 10)
            {
                print(" level 10 working");
            }
            else if (Singleton<GameManager>.Instance.currentLevelIndex == 14)
            {
                print(" level   14 working");
            }
            else if (Singleton<GameManager>.Instance.currentLevelIndex == 18)
            {
                print(" level  18 working");
            }
        }
        else
        {
            Singleton<GameManager>.Instance.BackToMenu();
        }
    }
    public void Rate_US()
    {
        // Rating is marked done before the store page from GameData is opened.
        PlayerPrefs.SetString("rateusDone", "YES");
        Application.OpenURL(GameData.Instance.packageURL);

    }
   

    public void onClick_NoBtn()
    {
        GameObject.Find("Canvas").gameObject.transform.FindChild("rate_Us").gameObject.SetActive(false);
        PlayerPrefs.SetString("PressedNo", "YES");
    }

    public void onClick_YesBtn()
    {

       
        GameObject.Find("Canvas").gameObject.transform.FindChild("rate_Us").gameObject.SetActive(false);
        PlayerPrefs.SetString("rateusDone", "YES");
        Application.OpenURL(GameData.Instance.packageURL);
        
        // The gem count defaults to 4 when nothing is stored, so a first rating stores 4 + 5 = 9.
        var nunDiamonds = PlayerPrefs.GetInt(SharedPreferences.Gems, 4);
        nunDiamonds = nunDiamonds + 5;
        PlayerPrefs.SetInt(SharedPreferences.Gems, nunDiamonds);
    }

    public void Add_No()
    {
        GameObject.Find("Canvas").gameObject.transform.FindChild("ReamoveAdd").gameObject.SetActive(false);
        // Declining ad removal hides the popup and shows an ad through the AdManager on the
        // GameManager object.
        var gameManager = GameObject.Find("GameManager");
        gameManager.transform.GetComponent<AdManager>().ShowAds();
        

    }

    public void Add_yes()
    {
       
        // Both flags are written before the purchase starts, so they are set whatever the purchase
        // outcome.
        PlayerPrefs.SetString("AddDone","YES");
        PlayerPrefs.SetString("fromAdsPopup", "true");
        GameObject.Find("IAPHandler").GetComponent<PurchaseHandler>().Purchase("NOADS");
        
    }

    /// <summary>
    /// The id argument is not used; every call buys the NOADS product.
    /// </summary>
    public void Noads(int id)
    {
        GameObject.Find("IAPHandler").GetComponent<PurchaseHandler>().Purchase("NOADS");
    }

    
    public void SOYes()
    {
        GameObject.Find("IAPHandler").GetComponent<PurchaseHandler>().Purchase("SO");
    }
    public void Cancel()
    {
        GameObject.Find("Canvas").gameObject.transform.FindChild("specialOfferPopUp").gameObject.SetActive(false);

    }
}
