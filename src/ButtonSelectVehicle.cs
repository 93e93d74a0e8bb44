/*
 * Clicking copies this button's inspector-set vehicleIndex into GameManager's currentVehicleIndex.
 */
using UnityEngine;

public class ButtonSelectVehicle : MonoBehaviour
{
	public int	vehicleIndex;
	
	void OnClick()
	{
		Singleton<GameManager>.Instance.currentVehicleIndex = vehicleIndex;
	}
	
}
