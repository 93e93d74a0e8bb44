/*
 * On click, stores the chosen colour index in GameManager and repaints the rotating preview
 * vehicle.
 */
using UnityEngine;

public class ButtonChooseColor : MonoBehaviour {
    public int colorIndex;

    RotatingTractor tractor;

	void Start () 
	{
		// Needs an object tagged ROTATING that carries a RotatingTractor; it is looked up once
		// here.
		tractor = GameObject.FindGameObjectWithTag("ROTATING").GetComponent<RotatingTractor>();
	}

    void OnClick()
    {
        Debug.LogError("->  " + colorIndex);
        Singleton<GameManager>.Instance.SetVehicleCurrentColor(colorIndex);
        tractor.UpdateChasisColor();
    }
}
