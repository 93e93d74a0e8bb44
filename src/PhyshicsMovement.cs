using UnityEngine;

public class PhyshicsMovement : MonoBehaviour
{
    private const float MAX_STEER_ANG = 200f;
    private const float STEER_ADJUSTMENT_FACTOR = 0.05f;
    private const float DEFAULT_BRAKE_TORQUE = 10f;
    public float speed = 50000f;
    public float steeringSpeed = 0.00001f;
    Rigidbody myRigidBody;

    void Start()
    {
        myRigidBody = GetComponent<Rigidbody>();
    }

    void FixedUpdate()
    {
        if (Singleton<GameManager>.Instance.accelerating == true)
        {
            // Pushes along the body's facing, which the steering below turns.
            myRigidBody.AddForce(speed * transform.forward);
        }

        //Steering.
        if (GetComponent<Rigidbody>().velocity.magnitude > 1f)
        {
            // No turning below 1 unit/s. The turn scales with clamped wheel input (±200) and
            // speed, so 200 × 0.00001 × 10 gives 0.02 per physics step, negated.
            float sign = Mathf.Sign(Singleton<GameManager>.Instance.acumWheelRotation);
            float abs = Mathf.Abs(Singleton<GameManager>.Instance.acumWheelRotation);
            float turnAngle = -1 * sign * Mathf.Clamp(abs, 0, MAX_STEER_ANG) * steeringSpeed * GetComponent<Rigidbody>().velocity.magnitude;
            transform.RotateAround(Vector3.up, turnAngle);
        }
    }

    public void PressBrake()
    {
        myRigidBody.velocity = Vector3.zero;
    }


}
