/*
 * Keeps this object at the wheel's ground contact and shows skidobjects while the wheel slips.
 * Position comes from a downward raycast out of the collider centre, and slip comes from the
 * collider's ground hit.
 */
using UnityEngine;

public class Skidmarks : MonoBehaviour {

    public WheelCollider wheelcollider;
    public GameObject skidobjects;
    RaycastHit hit;
    Vector3 colliderCenter;
    WheelHit wheelHit;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        colliderCenter = wheelcollider.transform.TransformPoint(wheelcollider.center);

        if (Physics.Raycast(colliderCenter, -wheelcollider.transform.up, out hit, wheelcollider.suspensionDistance + wheelcollider.radius))
        {
            // Raises the hit point by one radius, which puts the wheel centre above the ground.
            transform.position = hit.point + (wheelcollider.transform.up * wheelcollider.radius);
        }

        else
        {
            // No ground within suspension plus radius, so place it at full suspension extension.
            transform.position = colliderCenter - (wheelcollider.transform.up * wheelcollider.suspensionDistance);
        }

        wheelcollider.GetGroundHit(out wheelHit);

        // Sideways slip above 0.5 shows the marks; they hide only when sideways slip is at most
        // 0.5 and forward slip at most 0.55, and otherwise their state is kept.
        if (Mathf.Abs(wheelHit.sidewaysSlip) > 0.5)
        {
            skidobjects.SetActive(true);
        }
        else if (Mathf.Abs(wheelHit.forwardSlip) <= 0.55)
        {
            skidobjects.SetActive(false);
        }
	}
}
