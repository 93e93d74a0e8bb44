/*
 * Forwards press and release to the tagged PlayerVehicle's brake, and a press also clears
 * GameManager's shared accelerating flag.
 */
using UnityEngine;

public class Brake : MonoBehaviour {
	private PlayerVehicle vehicle;

	void Start() {
		vehicle = GameObject.FindGameObjectWithTag("VEHICLE").GetComponent<PlayerVehicle>();
	}
	
	void OnPress(bool isPressed) {
	    if (isPressed)
		{
			Singleton<GameManager>.Instance.accelerating = false;
			vehicle.PressBrake();
		}
		else
		{
			vehicle.ReleaseBrake();
		}
	}
}
