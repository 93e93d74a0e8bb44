using System;
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
    public Transform target;
    public float distance = 8.0f;
    public float height = 4f;
    public float heightDamping = 2.0f;
    public float rotationDamping = 3.0f;

    /// <summary>
    /// Runs in LateUpdate so the camera uses the target's position after this frame's movement.
    /// </summary>
    void LateUpdate()
    {
        // Early out if we don't have a target
        if (!target)
            return;

        // Calculate the current rotation angles
        var wantedRotationAngle = target.eulerAngles.y;
        // Damping applies to yaw and height only; the 8-unit horizontal distance is exact every
        // frame.
        var wantedHeight = target.position.y + height;

        // LerpAngle takes the short way round, so 350 to 10 turns 20 degrees, not 340.
        var currentRotationAngle = transform.eulerAngles.y;
        // Each frame closes heightDamping × deltaTime of the gap: at 60 fps, 2/60 is about 3%.
        var currentHeight = transform.position.y;

        // Damp the rotation around the y-axis
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

        // Damp the height
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        // Convert the angle into a rotation
        var currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        // Set the position of the camera on the x-z plane to:
        // distance meters behind the target
        transform.position = target.position;
        // Only the damped yaw places the camera, so the target's pitch and roll are ignored.
        transform.position -= currentRotation * Vector3.forward * distance;

        // Set the height of the camera
        var newPos = transform.position;
        newPos.y = currentHeight;
        transform.position = newPos;

        // Always look at the target
        transform.LookAt(target);
    }
}
