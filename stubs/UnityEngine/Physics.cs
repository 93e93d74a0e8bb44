// Stand-in for the Unity engine's physics types. Nothing is simulated: the host sets wheel rpm,
// ground hits and speeds as physics would, and delivers trigger and collision messages.
using System;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
        FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;
        public Vector3 centerOfMass;
        public RigidbodyConstraints constraints;

        public void AddForce(Vector3 force) { velocity += force / mass * Time.fixedDeltaTime; }
    }

    public class Collider : Component { }

    public struct WheelHit
    {
        public Vector3 point;
        public float sidewaysSlip;
    }

    public class WheelCollider : Collider
    {
        public float motorTorque, brakeTorque, steerAngle;
        public float rpm { get; set; }
        public WheelHit groundHit;

        public bool GetGroundHit(out WheelHit hit)
        {
            hit = groundHit;
            return true;
        }
    }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    public class Collision
    {
        public GameObject gameObject;
        public ContactPoint[] contacts;
    }
}
