/*
 * Acts as a sprite button: a press inside its on-screen rectangle shows texture2, and a release
 * shows texture1 and raises TouchDown_Click_Event if the pointer is still inside. All input is
 * ignored while MainMenuSceneScript.disableButtons is set.
 */
using UnityEngine;
using System;

public class Button : MonoBehaviour {

    public Sprite texture1;
    public Sprite texture2;
    private SpriteRenderer render;
    private iTween.EaseType easeType;

	// Use this for initialization
	void Start () {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        render = gameObject.GetComponent<SpriteRenderer>();
	}

    public event Action TouchDown_Click_Event;
	
	// Update is called once per frame
	void Update ()
    {
		if(!(MainMenuSceneScript.disableButtons))
		{
            // Flip y so the point matches the rectangle from createRect, which measures from the
            // top; on a 1080-high screen, mouse y 1000 becomes 80.
            Vector2 mousePos = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
            
            if (Input.GetMouseButtonDown(0)) {
                if (createRect().Contains(mousePos))

                    render.sprite = texture2;
            }
            else if (Input.GetMouseButtonUp(0)) {
                render.sprite = texture1;
                // A press outside that ends inside still fires the event.
                if (createRect().Contains(mousePos))
                    if (TouchDown_Click_Event != null)
                        TouchDown_Click_Event();
            }
		}
	}


    private Rect createRect() {
        // Centres a rectangle on the object's screen position, sized from the current sprite's
        // pixel rect through Utils, with y flipped like mousePos.
        return new Rect(Camera.main.WorldToScreenPoint(transform.position).x - Utils.getX(render.sprite.rect.width) / 2, Screen.height - Camera.main.WorldToScreenPoint(transform.position).y - Utils.getY(render.sprite.rect.height) / 2, Utils.getX(render.sprite.rect.width), Utils.getY(render.sprite.rect.height));
    }
}
