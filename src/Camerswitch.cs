/*
 * Cycles the camera through six views on each click of CameraButton, changing SmoothFollow
 * distance and height, rotating the pivot-tagged object and toggling InsideCamera. Clicks step
 * Away, Upside, left, right, inside, standard and then back to Away.
 */
using UnityEngine;

public class Camerswitch : MonoBehaviour
{

    enum CameraViews
    { 
        Away,
        Upside,
        left,
        right,
        inside,
        standard


    }
    public Camera  InsideCamera;
    bool CameraFlag;
    
    public Camera Hcamera;
    public GameObject CameraButton;
    RaycastHit hit;
    Ray ray;
    GameObject Moveobject;
    SmoothFollow smoothfollow;
    CameraViews currentView;
    
    // Use this for initialization
    void Start () {
        
        currentView = CameraViews.Away;
        
        // Needs an object named "Main Camera" carrying SmoothFollow.
        smoothfollow = GameObject.Find ("Main Camera").GetComponent<SmoothFollow> ();
        Moveobject = GameObject.FindGameObjectWithTag ("pivot");
	}
    
	// Update is called once per frame
	void Update () {
       
     
        
        // Looked up again every frame, so whichever pivot-tagged object exists now is the one
        // rotated.
        Moveobject = GameObject.FindGameObjectWithTag("pivot");
        ray = Hcamera.ScreenPointToRay (Input.mousePosition);
        if(Physics.Raycast (ray ,out hit) && Input.GetMouseButtonDown (0) && hit .collider .gameObject ==CameraButton.gameObject )
        {
  // Each case applies the settings for the following view and then advances currentView; from
  // Away, a click sets distance 10.10 and marks Upside.
  switch (currentView) {
     // Height is left unchanged here, so it keeps whatever value it had.
     case CameraViews.Away:
        
             smoothfollow.distance = 10.10F;
            currentView = CameraViews.Upside;
            break;
        // The 16.10 height stays in effect until the next case resets it to 2.50.
        case CameraViews.Upside:       
             smoothfollow.distance =7.30F;
            smoothfollow.height = 16.10F;
                 currentView = CameraViews.left;
            break;
        case CameraViews.left:
            smoothfollow.distance = 7.50F;
            smoothfollow.height = 2.50F;
          Moveobject.transform.localRotation = Quaternion.Euler(0f, 32f, 0f);
            currentView = CameraViews.right;
            break;
        case CameraViews.right:
            smoothfollow.distance = 7.50F;
            smoothfollow.height = 2.50F;
            Moveobject.transform.localRotation = Quaternion.Euler(0f, 322f, 0f);
            currentView = CameraViews.inside;
            break;
    // Only turns InsideCamera on; the follow settings and the 322-degree pivot rotation from the
    // previous step remain.
    case CameraViews.inside:
               InsideCamera.gameObject.SetActive  (true);
                currentView = CameraViews.standard;
            break;
    
                 // Restores the default distance, height and pivot rotation and hides InsideCamera
                 // before the cycle restarts at Away.
                 case CameraViews.standard:
                 smoothfollow.distance = 7.50F;
                 smoothfollow.height = 2.50F;
            Moveobject.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
            InsideCamera.gameObject.SetActive  (false);
                  currentView = CameraViews.Away;
            break;
    
        }

     }
       
	}

}
