/*
 * When a collision touches a "Collider"-tagged collider, sends SetGameOverWithCrash(3) to the
 * "GamePlay" object; Detect allows this once until the contact ends.
 */
using UnityEngine;

public class Detection1 : MonoBehaviour {
	private bool Detect;


	// Use this for initialization
	void Start () {
	
	}
	void OnCollisionEnter(Collision collision)
	{
		foreach (ContactPoint contact in collision.contacts) 
		{
			if(contact.thisCollider.tag == "Collider" && !Detect ){
				GameObject ob = GameObject.FindGameObjectWithTag ("GamePlay");
				ob.SendMessage ("SetGameOverWithCrash", 3);
				Detect = true;
				Debug.Log ("lifr detected");
			}
		}
	}

	void OnCollisionExit(Collision collisionInfo) {
		Detect = false;
	}

}
