/*
 * Scales this object down to 1.4 when a left press starts on its own collider under the mouse, and
 * sets scale 2 on any left release.
 */
using UnityEngine;

public class BtnScriptScale : MonoBehaviour {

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

        // The press counts only when this object is the first collider hit by the main camera's
        // mouse ray.
        if (Physics.Raycast(myRay, out hit) && Input.GetMouseButtonDown(0) && hit.collider.gameObject == transform.gameObject)
        {
            transform.localScale = new Vector3(1.4f, 1.4f, 0);
        }
        // Any release sets scale 2, whether or not the press began here.
        if (Input.GetMouseButtonUp(0))
        {
            transform.localScale = new Vector3(2f, 2f, 0);
        }
	}
}
