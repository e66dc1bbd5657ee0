using UnityEngine;

public class CollisionDetection : MonoBehaviour {

	private bool isCollided = false;
	private bool isCollideEnter = false;
	private bool isTouchingCollider;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision collision)
	{
		foreach (ContactPoint contact in collision.contacts) 
		{
			Debug.Log(contact.thisCollider.name+"     "+contact.thisCollider.tag+"     "+contact.otherCollider.name+"    "+contact.otherCollider.tag);

			if(contact.thisCollider.tag == "Collider"){
				GameObject ob = GameObject.FindGameObjectWithTag ("GamePlay");
				isCollideEnter = true;
				break;
			}
		}
	}
	void OnCollisionExit(Collision collision) 
	{
		isCollideEnter = false;
		Debug.Log ("Exit Stay");	
	}
	void OnCollisionStay(Collision collision) 
	{
		foreach (ContactPoint contact in collision.contacts) 
		{
			// Once the game is over, isTouchingCollider keeps its last value, so the collided state
			// stops changing.
			if(!GamePlayScript.isGameOver){
				if(contact.thisCollider.tag == "Collider"){
					isTouchingCollider = true;
					break;
				}
				isTouchingCollider = false;
			}

		}
		// isCollided becomes true only on the first stay frame that touches a "Collider" part, and
		// clears when no contact does.
		if(isTouchingCollider == true && isCollided == false){
			GameObject ob = GameObject.FindGameObjectWithTag ("GamePlay");
			isCollided = true;
		}
		else if(isTouchingCollider == false){
			isCollided = false;
		}
	}
}
