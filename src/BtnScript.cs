/*
 * Shrinks this object to 0.8 scale when a left press starts on its own collider under the mouse,
 * and restores scale 1 on any left release.
 */
using UnityEngine;

public class BtnScript : MonoBehaviour {

	[HideInInspector]
	public Sprite normalBtnSprite;
	[HideInInspector]
	public Sprite pressBtnSprite;

    RaycastHit hit;
    Ray myRay;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        myRay = Camera.main.ScreenPointToRay(Input.mousePosition);

        // Only the first collider the main camera's mouse ray hits counts, so an object in front
        // of this one takes the press.
        if (Physics.Raycast(myRay, out hit) && Input.GetMouseButtonDown(0) && hit.collider.gameObject == transform.gameObject)
        {
            transform.localScale = new Vector3(0.8f, 0.8f, 0);
        }
        // Release anywhere resets the scale, even when the press began elsewhere.
        if (Input.GetMouseButtonUp(0))
        {
            transform.localScale = new Vector3(1.0f, 1.0f, 0);
        }
	}
}
