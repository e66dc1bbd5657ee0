// Stand-in for Unity's standard camera-follow script (SmoothFollow). Not the original: it places its
// object at once, with no smoothing and no turning.
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	public float distance = 10.0f;
	public float height = 5.0f;

	// Puts this object distance behind the target, along the target's facing, and height above it.
	void LateUpdate ()
	{
		if (!target)
			return;
		transform.position = target.position - target.forward * distance + new Vector3(0, height, 0);
	}
}
