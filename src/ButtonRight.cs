/*
 * Runs a vehicle showroom where each click steps to the next display object in the fixed loop Car,
 * Car1 to Car5, BuyAllCars and back to Car. Each step also stores a selection string under the
 * "Car" PlayerPrefs key. Each step reads the matching ownership flag named in SharedPreferences. A
 * locked vehicle shows its own Buy_ panel under the Canvas and hides the accept button, while an
 * owned one hides every Buy_ panel and shows accept. Buyitem separately turns a numeric id into a
 * product id for the PurchaseHandler on the IAPHandler object, and Update reveals accept once
 * after a rating flag is set.
 */
using UnityEngine;
using System;

public class ButtonRight : MonoBehaviour {
	
	/// <summary>
	/// Serializable so the inspector can fill these groups of front, strip, shade and back
	/// materials, with the back materials held as an array.
	/// </summary>
	[System.Serializable]
	public class VehiclesPartsTextures {
		public Material vehicleFrontTex;
		public Material vehicleFrontStripTex;
		public Material vehicleBackStripTex;
		public Material shadeStripTex;
		public Material[] vehicleBackTex;
	}
	
	public VehiclesPartsTextures[] textures;
    public GameObject buyButton;
    public GameObject acceptButton;
	
	private	GameObject rotatingVehicle;
	private	GameObject vehicleFront;
	private	GameObject vehicleBack;
	private	GameObject vehicleBackStrip;
	private	GameObject vehicleFrontStrip;
	private	GameObject shadeStrip;

/// <summary>
/// Car through Car5 and BuyAllCars are the seven showroom objects; OnClick acts on the first active
/// one in this order, so if several are active the earliest wins.
/// </summary>
public     GameObject Car;
public GameObject Car1;
public GameObject Car2;
public GameObject Car3;
public GameObject Car4;
public GameObject Car5;
public GameObject BuyAllCars;

    /// <summary>
    /// Shows the base Car and writes "Car1" as the selection on every scene start, overwriting
    /// whatever selection PlayerPrefs held before.
    /// </summary>
    void Start () {
    Car.SetActive(true);
 PlayerPrefs.SetString("Car", "Car1");
    }

    void Update()
    {

        // The IstTime key makes this fire once: on the first frame rateusDone reads "YES", accept
        // is shown and IstTime is written as "true", which stops later frames from showing it
        // again.
        if (PlayerPrefs.GetString("rateusDone") == "YES" && PlayerPrefs.GetString("IstTime") !="true")
        {
            PlayerPrefs.SetString("IstTime", "true");
            acceptButton.SetActive(true);
        }
    }
//Buy Vehicle Item

public static void Buyitem(int id)
    {
        // Ids 1 to 5 map to product ids Car_1 to Car_5 and 12 maps to All_VEH; any other id
        // matches no case and nothing is purchased.
        switch (id)
        {
            case 1:
               
                // IAPHandler is looked up by name on each call, so it must be an active object in
                // the scene, since GameObject.Find does not return inactive objects; only the
                // product id string differs between cases.
                GameObject.Find("IAPHandler").GetComponent<PurchaseHandler>().Purchase("Car_1");
                break;

            case 2:
                GameObject.Find("IAPHandler").GetComponent<PurchaseHandler>().Purchase("Car_2");
                break;

            case 3:
                GameObject.Find("IAPHandler").GetComponent<PurchaseHandler>().Purchase("Car_3");
                break;

            case 4:
                GameObject.Find("IAPHandler").GetComponent<PurchaseHandler>().Purchase("Car_4");
                break;
            case 5:
                GameObject.Find("IAPHandler").GetComponent<PurchaseHandler>().Purchase("Car_5");
                break;
            // Id 12 is the whole-set product, not a sixth single vehicle.
            case 12:
                GameObject.Find("IAPHandler").GetComponent<PurchaseHandler>().Purchase("All_VEH");

                break;

        }

    }


    //----------------------
    // Check Car Event On Right Button Press
    //-------------------------------
    void OnClick()
    {
        //Buy Car1
        //-----------------------
        if (Car.activeSelf)
        {
            // Car is showing, so this click moves to Car1. GetString returns an empty string for a
            // missing key, so a never-set CarOne flag counts as locked; the != and == tests cover
            // every value, so exactly one block runs. If none of the seven objects is active, no
            // branch matches and the click does nothing.
            if (PlayerPrefs.GetString(SharedPreferences.CarOne) != "true")
            {
                print("Car 1");
                // Stores "Car" as the selection string for this step, while Start stores "Car1"
                // for the base Car; code reading the "Car" key sees these exact strings.
                PlayerPrefs.SetString("Car", "Car");
                // The next object is activated before the current one is hidden, and because Car
                // is now inactive the next click falls through to the Car1 branch.
                Car1.SetActive(true);
                Car.SetActive(false);
                // GameObject.Find reaches only an active Canvas, but Transform.Find also returns
                // inactive children, which is how hidden Buy_ panels can be switched back on. Each
                // panel is looked up again on every line.
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car1").gameObject.SetActive(true);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car5").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car2").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car3").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car4").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_AllCars").gameObject.SetActive(false);
                acceptButton.SetActive(false);
                // Only this locked Car1 page shows the Canvas child named Button; every other
                // page, including the owned Car1 page, hides it.
                GameObject.Find("Canvas").gameObject.transform.Find("Button").gameObject.SetActive(true);


            }
            else if (PlayerPrefs.GetString(SharedPreferences.CarOne) == "true")
            {
                print("Car 1");
                PlayerPrefs.SetString("Car", "Car");

                Car1.SetActive(true);
                Car.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car1").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car5").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car2").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car3").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car4").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_AllCars").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Button").gameObject.SetActive(false);
                // Owned: every Buy_ panel is hidden and accept is offered instead.
                acceptButton.SetActive(true);

            }
            
        }
        else if (Car1.activeSelf)
        {
            // Car1 is showing, so this click moves to Car2, gated on the CarTwo flag with the same
            // two-block shape as the Car1 step.
            if (PlayerPrefs.GetString(SharedPreferences.CarTwo) != "true")
            {
                print("Car 2");
                // The stored strings run "Car2" to "Car5" over the next four steps, then "All_Car"
                // on the all-vehicles page.
                PlayerPrefs.SetString("Car", "Car2");
                Car2.SetActive(true);
                Car1.SetActive(false);
                // Button is hidden from here on, which clears it if the locked Car1 page had shown
                // it.
                GameObject.Find("Canvas").gameObject.transform.Find("Button").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car2").gameObject.SetActive(true);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car1").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car5").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car3").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car4").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_AllCars").gameObject.SetActive(false);
                acceptButton.SetActive(false);
            }
            else if (PlayerPrefs.GetString(SharedPreferences.CarTwo) == "true")
            {
                print("Car 2");
                PlayerPrefs.SetString("Car", "Car2");
                Car2.SetActive(true);
                Car1.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Button").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car2").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car1").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car5").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car3").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car4").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_AllCars").gameObject.SetActive(false);
                acceptButton.SetActive(true);
            }
        }
        //Buy Car3
        //----------------------------
        else if (Car2.activeSelf)
        {
            // Car2 to Car3, gated on the CarThree flag.
            if (PlayerPrefs.GetString(SharedPreferences.CarThree) != "true")
            {
                print("Car 3");
                PlayerPrefs.SetString("Car", "Car3");

                Car3.SetActive(true);
                Car2.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car3").gameObject.SetActive(true);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car1").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car2").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car5").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car4").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_AllCars").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Button").gameObject.SetActive(false);
                acceptButton.SetActive(false);
            }
            else if (PlayerPrefs.GetString(SharedPreferences.CarThree) == "true")
            {
                print("Car 3");
                PlayerPrefs.SetString("Car", "Car3");

                Car3.SetActive(true);
                Car2.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car3").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car1").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car2").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car5").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car4").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_AllCars").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Button").gameObject.SetActive(false);
                acceptButton.SetActive(true);
            }
          
            
        }
        //Buy Car4
        //----------------------------
        else if (Car3.activeSelf)
        {
            // Car3 to Car4, gated on the CarFour flag.
            if (PlayerPrefs.GetString(SharedPreferences.CarFour) != "true")
            {
                print("Car 4");
                PlayerPrefs.SetString("Car", "Car4");
                Car4.SetActive(true);
                Car3.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car4").gameObject.SetActive(true);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car1").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car2").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car3").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car5").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_AllCars").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Button").gameObject.SetActive(false);
                acceptButton.SetActive(false);
            }
            else if (PlayerPrefs.GetString(SharedPreferences.CarFour) == "true")
            {
                print("Car 4");
                PlayerPrefs.SetString("Car", "Car4");
                Car4.SetActive(true);
                Car3.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car4").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car1").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car2").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car3").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car5").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_AllCars").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Button").gameObject.SetActive(false);
                acceptButton.SetActive(true);
            }
        }
        //Buy Car5
        //----------------------------
        else if (Car4.activeSelf)
        {
            // Car4 to Car5, gated on the CarFive flag; Buy_Car5 is the panel shown when it is
            // locked.
            if (PlayerPrefs.GetString(SharedPreferences.CarFive) != "true")
            {
                print("Car 5");

                PlayerPrefs.SetString("Car", "Car5");
                Car5.SetActive(true);
                Car4.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car5").gameObject.SetActive(true);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car1").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car2").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car3").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car4").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_AllCars").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Button").gameObject.SetActive(false);
                acceptButton.SetActive(false);
            }
            else if (PlayerPrefs.GetString(SharedPreferences.CarFive) == "true")
            {
                print("Car 5");

                PlayerPrefs.SetString("Car", "Car5");
                Car5.SetActive(true);
                Car4.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car5").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car1").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car2").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car3").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car4").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_AllCars").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Button").gameObject.SetActive(false);
                acceptButton.SetActive(true);
            }
           
        }
        //BuyAllCars
        //-------------------------------
        else if (Car5.activeSelf)
        {
            // Car5 is showing, so this click moves to the all-vehicles page, gated on the
            // AllVehicles flag instead of a single car flag.
            if (PlayerPrefs.GetString(SharedPreferences.AllVehicles) != "true")
            {
                print("All vehicles");
                PlayerPrefs.SetString("Car", "All_Car");
                // BuyAllCars is the display object for this page, and the wrap-around branch below
                // checks it to return to Car.
                BuyAllCars.SetActive(true);
                Car5.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_AllCars").gameObject.SetActive(true);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car5").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car1").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car2").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car3").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car4").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Button").gameObject.SetActive(false);
                acceptButton.SetActive(false);
            }
            else if (PlayerPrefs.GetString(SharedPreferences.AllVehicles) == "true")
            {
                print("All vehicles");
                PlayerPrefs.SetString("Car", "All_Car");
                BuyAllCars.SetActive(true);
                Car5.SetActive(false);
             

                // Accept stays hidden on this page even when the set is owned, so neither block
                // offers accept here.
                acceptButton.SetActive(false);
                // With the full set owned, "true" is written into each of the five single-car
                // flags, so stepping through Car1 to Car5 afterwards shows them all as owned.
                // These writes happen each time this page is reached with the set owned.
                PlayerPrefs.SetString(SharedPreferences.CarOne, "true");
                PlayerPrefs.SetString(SharedPreferences.CarTwo, "true");
                   PlayerPrefs.SetString(SharedPreferences.CarThree, "true");
                   PlayerPrefs.SetString(SharedPreferences.CarFour, "true");
                   PlayerPrefs.SetString(SharedPreferences.CarFive, "true");
                // After the flags are written, every Buy_ panel and Button are hidden, leaving
                // this page with neither a buy panel nor accept.
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_AllCars").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car5").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car1").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car2").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car3").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car4").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Button").gameObject.SetActive(false);
            }
            
        }
        else if(BuyAllCars.activeSelf)
        {
            // Wraps from the all-vehicles page back to the base Car, storing "Car1" as Start does.
            // No ownership flag is checked for Car, so accept is shown and every Buy_ panel and
            // Button are hidden.
            PlayerPrefs.SetString("Car", "Car1");
            Car.SetActive(true);
            BuyAllCars.SetActive(false);
            acceptButton.SetActive(true);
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
