/*
 * On click, starts the NOADS purchase through the PurchaseHandler on the IAPHandler object. Every
 * frame it hides the ButtonNoAdds child once ads are removed or the pro version is set.
 */
using UnityEngine;

public class ButtonOpenLink : MonoBehaviour
{ 
	void OnClick()
	{
        GameObject.Find("IAPHandler").GetComponent<PurchaseHandler>().Purchase("NOADS");
	}

    void Update()
    {
        if (PlayerPrefs.GetString("RemoveAds") == "true" || GameData.Instance.isProVersion)
        {
            GameObject.Find("UI Root").gameObject.transform.Find("WindowLevelSelection(Clone)").gameObject.transform.Find("ButtonNoAdds").gameObject.SetActive(false);
        }
    }
}
