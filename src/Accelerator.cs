using UnityEngine;

/// <summary>
/// Hold-to-accelerate: acceleration stays on for 0.5 s after release, so brief finger slips do not
/// cut the throttle.
/// </summary>
public class Accelerator : MonoBehaviour
{
	private const float ACCEL_WAIT_TIME = 0.5f;
	private float accelerationTimer;
	private bool buttonBeingPressed;
	
	void OnPress(bool isPressed)
	{
		buttonBeingPressed = isPressed;
		Debug.Log("Acceleration Button Pressed");
	}
	
	void Update()
	{
		if (buttonBeingPressed)
		{
			Singleton<GameManager>.Instance.accelerating = true;
			accelerationTimer = 0.0f;
		}
		else if (accelerationTimer <= ACCEL_WAIT_TIME)
		{
			// Example: released at t, accelerating turns false on the first frame after t + 0.5 s, and
			// only then, so auto-accelerate keeps it on after that.
			accelerationTimer += Time.deltaTime;
			
			if (accelerationTimer > ACCEL_WAIT_TIME && Singleton<GameManager>.Instance.accelerating)
			{
				Singleton<GameManager>.Instance.accelerating = false;
			}
		}
	}
}
