/*
 * On start, moves this object so it sits ScreenDistance pixels left of the screen's right edge,
 * keeping its screen height and depth.
 */
using UnityEngine;

public class CameraMultiResolution : MonoBehaviour {

	Vector3 screenPosition;
	public Camera  hcamera;
	public int ScreenDistance;

	// Use this for initialization
	void Start () {

		screenPosition = hcamera.WorldToScreenPoint (transform.position);
		screenPosition.x = Screen.width - ScreenDistance;
		transform.position = hcamera.ScreenToWorldPoint (screenPosition);

	}
}
