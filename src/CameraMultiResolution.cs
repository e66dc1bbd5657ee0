using UnityEngine;

public class CameraMultiResolution : MonoBehaviour {

	Vector3 currentPosition;
	public Camera  hcamera;
	public int ScreenDistance;

	// Use this for initialization
	void Start () {

		currentPosition = hcamera.WorldToScreenPoint (transform.position);
		// Keeps height and depth but pins x ScreenDistance pixels in from the right screen edge,
		// once at start.
		currentPosition.x = Screen.width - ScreenDistance;
		transform.position = hcamera.ScreenToWorldPoint (currentPosition);

	}
}
