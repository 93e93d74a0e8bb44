/*
 * Spins a visual wheel with its WheelCollider, ignoring steering. It spawns the slip prefab each
 * frame that sideways slip exceeds 1.5.
 */
using UnityEngine;

public class wheelRotation : MonoBehaviour {
    public WheelCollider CorrespondingCollider;
    public GameObject SlipPrefab;
    public float RotationValue;


    void Start ()
    { 
	}
	
	// Update is called once per frame
	void Update () {
        transform.rotation = CorrespondingCollider.transform.rotation * Quaternion.Euler(RotationValue, 0, 0);
        // rpm × 6 gives degrees per second, so 50 rpm adds 300 degrees each second.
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
