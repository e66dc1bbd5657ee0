using UnityEngine;

public class ColliderScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Empty handler; this component currently has no effect.
	/// </summary>
	void OnCollisionEnter(Collision collision)
	{
	}
}
