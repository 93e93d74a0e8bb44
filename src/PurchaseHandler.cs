using UnityEngine;

/// <summary>
/// On the "IAPHandler" object: asks the store for a product and, once paid, grants it by writing
/// "true" under its keys.
/// </summary>
public class PurchaseHandler : MonoBehaviour
{
	public void Purchase(string productId)
	{
		if (!Billing.Store.Buy(productId))
		{
			Debug.Log("Purchase of " + productId + " not paid; nothing granted");
			return;
		}
		switch (productId)
		{
			case "Car_1": Grant(SharedPreferences.CarOne); break;
			case "Car_2": Grant(SharedPreferences.CarTwo); break;
			case "Car_3": Grant(SharedPreferences.CarThree); break;
			case "Car_4": Grant(SharedPreferences.CarFour); break;
			case "Car_5": Grant(SharedPreferences.CarFive); break;
			case "All_VEH": GrantAllVehicles(); break;
			case "NOADS": Grant(SharedPreferences.RemoveAds); break;
			// The special offer: all vehicles and no ads.
			case "SO": GrantAllVehicles(); Grant(SharedPreferences.RemoveAds); break;
		}
	}

	private void GrantAllVehicles()
	{
		Grant(SharedPreferences.AllVehicles);
		Grant(SharedPreferences.CarOne);
		Grant(SharedPreferences.CarTwo);
		Grant(SharedPreferences.CarThree);
		Grant(SharedPreferences.CarFour);
		Grant(SharedPreferences.CarFive);
	}

	private void Grant(string key)
	{
		PlayerPrefs.SetString(key, "true");
		PlayerPrefs.Save();
	}
}
