/*
 * Steps a vehicle showroom one slot to the left on each click, cycling through seven display
 * objects in the order Car, Car1 to Car5, BuyAllCars, with Car wrapping round to BuyAllCars.
 * OnClick finds the first active slot in that order, hides it, shows its left neighbour, and
 * writes a name under the PlayerPrefs key "Car". When Car1 to Car5 come into view, a purchase flag
 * read from PlayerPrefs picks between two layouts: that vehicle's Buy_ panel under the Canvas with
 * the accept button hidden, or every Buy_ panel hidden with the accept button shown. Car is shown
 * with no purchase check, and BuyAllCars always leaves the accept button hidden.
 */
using UnityEngine;

public class ButtonLeft : MonoBehaviour {

    /// <summary>
    /// Material sets per vehicle, filled in the Inspector as VehiclesPartsTextures elements.
    /// </summary>
    public VehiclesPartsTextures[] textures;
    public GameObject buyButton;
    /// <summary>
    /// Shown only when the slot brought into view is owned or needs no purchase; hidden whenever a
    /// Buy_ panel or the BuyAllCars slot is on screen.
    /// </summary>
    public GameObject acceptButton;
    GameObject rotatingVehicle;
    GameObject vehicleFront;
    GameObject vehicleBack;
    GameObject vehicleBackStrip;
    GameObject vehicleFrontStrip;
    GameObject shadeStrip;
    /// <summary>
    /// The seven slot objects, assigned in the Inspector. OnClick tests them in the fixed order
    /// Car, Car1 to Car5, BuyAllCars, so if several are active only the first is moved, and if none
    /// is active a click does nothing.
    /// </summary>
    public GameObject Car;
    public GameObject Car1;
    public GameObject Car2;
    public GameObject Car3;
    public GameObject Car4;
    public GameObject Car5;
    public GameObject BuyAllCars;

    /// <summary>
    /// Serializable lets Unity show and save this nested class's fields for each element of the
    /// textures array in the Inspector.
    /// </summary>
    [System.Serializable]
    public class VehiclesPartsTextures
    {
        public Material vehicleFrontTex;
        public Material vehicleFrontStripTex;
        public Material vehicleBackStripTex;
        public Material shadeStripTex;
        /// <summary>
        /// The back part takes an array of materials where the other parts take one.
        /// </summary>
        public Material[] vehicleBackTex;
    }

    void Start()
    {
       
    }

    /// <summary>
    /// Takes no arguments and reads the current slot from the active states alone, so the slots'
    /// visibility is the only record of where the showroom is. Every branch runs its hide before
    /// its show, and each else-if ends the chain, so one click moves exactly one step.
    /// </summary>
    void OnClick()
    {
        print("Left Clicked");

        // Car is the leftmost vehicle, so stepping left from it wraps round to the BuyAllCars
        // slot.
        if (Car.activeSelf)
        {
            // Without the all-vehicles purchase, the Buy_AllCars prompt is shown alone.
            if (PlayerPrefs.GetString(SharedPreferences.AllVehicles) != "true")
            {
                // A missing key reads as an empty string, which is not "true", so a player who has
                // never bought the bundle lands in this branch.
                PlayerPrefs.SetString("Car", "All_Car");
                Car.SetActive(false);
                BuyAllCars.SetActive(true);
                // GameObject.Find only returns active objects, so Canvas must be active.
                // Transform.Find then searches its direct children by name, inactive ones
                // included, which lets hidden panels be switched back on; an unknown name returns
                // null and the chained .gameObject throws.
                GameObject.Find("Canvas").gameObject.transform.Find("Button").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_AllCars").gameObject.SetActive(true);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car5").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car1").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car2").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car3").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car4").gameObject.SetActive(false);
                acceptButton.SetActive(false);
            }
            else if (PlayerPrefs.GetString(SharedPreferences.AllVehicles) == "true")
            {
                PlayerPrefs.SetString("Car", "All_Car");
                Car.SetActive(false);
                BuyAllCars.SetActive(true);
                GameObject.Find("Canvas").gameObject.transform.Find("Button").gameObject.SetActive(false);
                // Once the bundle is owned, the Buy_AllCars prompt is hidden as well, leaving the
                // BuyAllCars slot with no panel and no accept button.
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_AllCars").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car5").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car1").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car2").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car3").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car4").gameObject.SetActive(false);
                acceptButton.SetActive(false);
            }
        }

        else if (Car1.activeSelf)
        {
            // Car1 steps left to Car, the one vehicle shown without a purchase check, so the
            // accept button is always shown here and every Buy_ panel is hidden.
            PlayerPrefs.SetString("Car", "Car1");
            Car1.SetActive(false);
            Car.SetActive(true);
            acceptButton.SetActive(true);
            GameObject.Find("Canvas").gameObject.transform.Find("Button").gameObject.SetActive(false);
            GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car1").gameObject.SetActive(false);
            GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car2").gameObject.SetActive(false);
            GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car3").gameObject.SetActive(false);
            GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car4").gameObject.SetActive(false);
            GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car5").gameObject.SetActive(false);
            GameObject.Find("Canvas").gameObject.transform.Find("Buy_AllCars").gameObject.SetActive(false);
        }

        else if (Car2.activeSelf)
        {
            // Car2 steps left to Car1, which is gated by the CarOne flag, and "Car" is written
            // under the key "Car" in both cases. The branches for Car3, Car4, Car5 and BuyAllCars
            // below follow the same shape, each checking the flag of the vehicle coming into view.
            if (PlayerPrefs.GetString(SharedPreferences.CarOne) != "true")
            {
                PlayerPrefs.SetString("Car", "Car");
                Car2.SetActive(false);
                Car1.SetActive(true);
                // Not owned: only Buy_Car1 is shown and the accept button is hidden, so Car1
                // cannot be accepted from here.
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car1").gameObject.SetActive(true);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car5").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car2").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car3").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car4").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_AllCars").gameObject.SetActive(false);
                acceptButton.SetActive(false);
                // The object named "Button" is turned on only in this case; every other branch of
                // OnClick turns it off.
                GameObject.Find("Canvas").gameObject.transform.Find("Button").gameObject.SetActive(true);
            }
            else if (PlayerPrefs.GetString(SharedPreferences.CarOne) == "true")
            {
                // Owned: all Buy_ panels and "Button" are hidden and the accept button is shown.
                PlayerPrefs.SetString("Car", "Car");
                Car2.SetActive(false);
                Car1.SetActive(true);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car1").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car5").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car2").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car3").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car4").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_AllCars").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Button").gameObject.SetActive(false);

                acceptButton.SetActive(true);
            }
        }

        else if (Car3.activeSelf)
        {
            // Worked case: Car3 is active and the CarTwo flag is unset or anything but "true".
            // Car3 is hidden, Car2 is shown, "Car2" is stored under "Car", Buy_Car2 is turned on,
            // and every other panel and the accept button are turned off.
            if (PlayerPrefs.GetString(SharedPreferences.CarTwo) != "true")
            {
                PlayerPrefs.SetString("Car", "Car2");
                Car3.SetActive(false);
                Car2.SetActive(true);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car2").gameObject.SetActive(true);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car1").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car5").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car3").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car4").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_AllCars").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Button").gameObject.SetActive(false);

                acceptButton.SetActive(false);
            }
            else if (PlayerPrefs.GetString(SharedPreferences.CarTwo) == "true")
            {
                PlayerPrefs.SetString("Car", "Car2");
                Car3.SetActive(false);
                Car2.SetActive(true);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car2").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car1").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car5").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car3").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car4").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_AllCars").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Button").gameObject.SetActive(false);

                acceptButton.SetActive(true);
            }
        }

        else if (Car4.activeSelf)
        {
            // Car4 steps left to Car3, gated by the CarThree flag and storing "Car3".
            if (PlayerPrefs.GetString(SharedPreferences.CarThree) != "true")
            {
                PlayerPrefs.SetString("Car", "Car3");
                Car4.SetActive(false);
                Car3.SetActive(true);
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
                PlayerPrefs.SetString("Car", "Car3");
                Car4.SetActive(false);
                Car3.SetActive(true);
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

        else if (Car5.activeSelf)
        {
            // Car5 steps left to Car4, gated by the CarFour flag and storing "Car4".
            if (PlayerPrefs.GetString(SharedPreferences.CarFour) != "true")
            {
                PlayerPrefs.SetString("Car", "Car4");
                Car5.SetActive(false);
                Car4.SetActive(true);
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
                PlayerPrefs.SetString("Car", "Car4");
                Car5.SetActive(false);
                Car4.SetActive(true);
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
       

        else if (BuyAllCars.activeSelf)
        {
            // BuyAllCars wraps round to the rightmost vehicle, Car5, gated by the CarFive flag and
            // storing "Car5".
            if (PlayerPrefs.GetString(SharedPreferences.CarFive) != "true")
            {
                PlayerPrefs.SetString("Car", "Car5");
                BuyAllCars.SetActive(false);
                Car5.SetActive(true);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car5").gameObject.SetActive(true);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car4").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car1").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car2").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_Car3").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Buy_AllCars").gameObject.SetActive(false);
                GameObject.Find("Canvas").gameObject.transform.Find("Button").gameObject.SetActive(false);

                acceptButton.SetActive(false);
            }
            else if (PlayerPrefs.GetString(SharedPreferences.CarFive) == "true")
            {
                // Owned: Car5 is shown with every Buy_ panel hidden and the accept button on.
                PlayerPrefs.SetString("Car", "Car5");
                BuyAllCars.SetActive(false);
                Car5.SetActive(true);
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
    }

}
