using UnityEngine;

public class Timer : MonoBehaviour {

	// Seconds after the last reset at which Toggle turns true.
	public float interval;
	private float startTime;

	// Public so that an owner can start the timer itself.
	public void Start () {
		reset();
	}

	public void reset()
	{
		startTime = Time.time;
	}

	public float GetElapsedSeconds()
	{
		return Time.time - startTime;
	}

	public bool Toggle()
	{
		return GetElapsedSeconds() >= interval;
	}
}
