/*
 * Keeps a visual wheel aligned with its WheelCollider's spin and steering, and spawns a slip
 * prefab where the wheel slides sideways.
 */
using UnityEngine;

public class WheelAlignScript : MonoBehaviour
{
    public WheelCollider CorrespondingCollider;
    public GameObject SlipPrefab;
    public float RotationValue;

    private void Update()
    {
        transform.rotation = CorrespondingCollider.transform.rotation * Quaternion.Euler(RotationValue, CorrespondingCollider.steerAngle, 0);
        // rpm × 6 converts revolutions per minute to degrees per second, so 100 rpm adds 600
        // degrees each second.
        RotationValue += CorrespondingCollider.rpm * 6 * Time.deltaTime;

        var wheelHit = new WheelHit();
        CorrespondingCollider.GetGroundHit(out wheelHit);

        if (Mathf.Abs(wheelHit.sidewaysSlip) > 1.5f)
        {
            if (SlipPrefab)
                Instantiate(SlipPrefab, wheelHit.point, Quaternion.identity);
        }
    }
}
