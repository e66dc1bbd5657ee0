/*
 * Each public method replaces the object's local rotation with a fixed yaw of 180, 0 or 250
 * degrees.
 */
using UnityEngine;

public class CubeRotate : MonoBehaviour {

	public void SetcameraFlag () {

		transform.localRotation= Quaternion.Euler (0,180,0);

	}
	public void SetCameraFlagfront () {
		
		transform.localRotation= Quaternion.Euler (0,0,0);
		
	}
	public void SetCameraSlightRight () {
		
		transform.localRotation= Quaternion.Euler (0,250,0);
		
	}
}
