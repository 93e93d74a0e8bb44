using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Serializable so the axle list can be edited in the inspector.
/// </summary>
[Serializable]
public class AxleInfo
{
    public WheelCollider leftWheel;
    public WheelCollider rightWheel;
    public bool motor; // is this wheel attached to motor?
    public bool steering; // does this wheel apply steer angle?
}
public class VehicleController : MonoBehaviour {
    public List<AxleInfo> axleInfos; // the information about each individual axle
    public float maxMotorTorque; // maximum torque the motor can apply to wheel

    public float maxSteeringAngle; // maximum steer angle the wheel can have

    void Start()
    {
    }

    void Update()
    {
    }

    /// <summary>
    /// Axes in -1..1 scale the limits, so Vertical 0.5 with 400 torque gives 200. Axles with
    /// neither flag are untouched, and an empty list does nothing.
    /// </summary>
    public void FixedUpdate()
    {
      
        float motor = this.maxMotorTorque * Input.GetAxis("Vertical");
        float steering = this.maxSteeringAngle * Input.GetAxis("Horizontal");
        foreach (AxleInfo axleInfo in this.axleInfos)
        {
            if (axleInfo.steering)
            {
                axleInfo.leftWheel.steerAngle = steering;
                axleInfo.rightWheel.steerAngle = steering;
            }
            if (axleInfo.motor)
            {
                axleInfo.leftWheel.motorTorque = motor;
                axleInfo.rightWheel.motorTorque = motor;
            }
        }
    }

   
}
