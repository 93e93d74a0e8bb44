/*
 * Cycles the main camera through three views, 0 to 1 to 2 and back to 0, storing the index in
 * GameManager. View 0 sets SmoothFollow's target to the vehicle's cameraTarget and leaves the
 * camera unparented. Views 1 and 2 clear that target and parent the camera to the vehicle at
 * cameraTransform2 or cameraTransform3, so it moves rigidly with it. Start reapplies whichever
 * view is stored.
 */
using UnityEngine;

public class ButtonSwitchCamera : MonoBehaviour
{
	private Vehicle vehicle;

	void Start()
	{
		vehicle = GameObject.FindGameObjectWithTag("VEHICLE").GetComponent<Vehicle>();
		
		// Restores the stored view when the scene loads without advancing the index.
		if (Singleton<GameManager>.Instance.GetCurrentCameraIndex() == 2)
		{
			Camera.main.GetComponent<SmoothFollow>().target = null;
			Camera.main.transform.position = vehicle.cameraTransform3.position;
			Camera.main.transform.rotation = vehicle.cameraTransform3.rotation;
			// Parenting after placing keeps the world pose just set, and the camera then rides
			// along with the vehicle.
			Camera.main.transform.parent = vehicle.transform;
		}
		else if (Singleton<GameManager>.Instance.GetCurrentCameraIndex() == 1)
		{
			Camera.main.GetComponent<SmoothFollow>().target = null;
			Camera.main.transform.position = vehicle.cameraTransform2.position;
			Camera.main.transform.rotation = vehicle.cameraTransform2.rotation;
			Camera.main.transform.parent = vehicle.transform;
		}
		else if (Singleton<GameManager>.Instance.GetCurrentCameraIndex() == 0)
		{
			Camera.main.GetComponent<SmoothFollow>().target = vehicle.cameraTarget.transform;
			// Unparenting stops the camera from inheriting the vehicle's motion.
			Camera.main.transform.parent = null;
			Camera.main.transform.position = vehicle.cameraTransform1.position;
			Camera.main.transform.rotation = vehicle.cameraTransform1.rotation;
		}
	}
	
	void OnClick()
	{
		// Only one branch runs per click; an index outside 0 to 2 matches none, so the camera
		// stays where it is.
		if (Singleton<GameManager>.Instance.GetCurrentCameraIndex() == 0)
		{
			Singleton<GameManager>.Instance.SetCurrentCameraIndex(1);
			Camera.main.GetComponent<SmoothFollow>().target = null;
			Camera.main.transform.position = vehicle.cameraTransform2.position;
			Camera.main.transform.rotation = vehicle.cameraTransform2.rotation;
			Camera.main.transform.parent = vehicle.transform;
		}
		else if (Singleton<GameManager>.Instance.GetCurrentCameraIndex() == 1)
		{
			Singleton<GameManager>.Instance.SetCurrentCameraIndex(2);
			Camera.main.GetComponent<SmoothFollow>().target = null;
			// Here the parent is set before the pose, which gives the same result because position
			// and rotation are world-space values.
			Camera.main.transform.parent = vehicle.transform;
			Camera.main.transform.position = vehicle.cameraTransform3.position;
			Camera.main.transform.rotation = vehicle.cameraTransform3.rotation;
		}
		else if (Singleton<GameManager>.Instance.GetCurrentCameraIndex() == 2)
		{
			Singleton<GameManager>.Instance.SetCurrentCameraIndex(0);
			Camera.main.GetComponent<SmoothFollow>().target = vehicle.cameraTarget.transform;
			Camera.main.transform.parent = null;
			Camera.main.transform.position = vehicle.cameraTransform1.position;
			Camera.main.transform.rotation = vehicle.cameraTransform1.rotation;
		}
	}
}
