using UnityEngine;

public class wheelRotation : MonoBehaviour {

    float rpm;
    public Transform[] tyres;

	// Use this for initialization
	void Start () {
        rpm = transform.GetComponent<WheelCollider>().rpm;
	}
	
	// Update is called once per frame
	void Update () {
        rpm = transform.GetComponent<WheelCollider>().rpm;
        foreach (Transform mesh in tyres)
        {
            // rpm times 6 gives degrees per second (360 / 60). For example, 100 rpm turns 600
            // degrees each second.
            mesh.Rotate(rpm * 6 * Time.deltaTime, 0, 0);

        }
	}
}
