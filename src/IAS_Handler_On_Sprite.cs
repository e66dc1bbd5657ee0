/*
 * Shows an ad texture from IAS_Manager on this object's SpriteRenderer and opens that ad's URL on
 * click. bannerID picks the ad, and backscreen_ad chooses the backscreen set over the main one.
 * Loading is retried every frame until a texture has been set.
 */
using UnityEngine;

public class IAS_Handler_On_Sprite : MonoBehaviour
{
    public int bannerID = 0;
    public bool backscreen_ad;

    private SpriteRenderer render;
    private bool textureSet = false;

    // Use this for initialization
    private void Start ()
    {
        if(!textureSet)
        {
            LoadTexture();
        }
    }

    private void Update ()
    {
        // Once textureSet is true, no further loading is attempted.
        if(!textureSet)
        {
            LoadTexture();
        }
    }

    private void LoadTexture()
    {
        // Wait until the chosen set is ready; Update retries on the next frame.
        if((backscreen_ad && !IAS_Manager.Instance.Backscreen_IASReady) ||
            !backscreen_ad && !IAS_Manager.Instance.Main_IASReady)
            return;

        if(IAS_Manager.Instance.GetAdTexture(bannerID,backscreen_ad) != null)
        {
            Texture2D texture = IAS_Manager.Instance.GetAdTexture(bannerID,backscreen_ad);
            render = GetComponent<SpriteRenderer>();
            // The sprite covers the whole texture with its pivot at the centre.
            render.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
            textureSet = true;
        }
    }

    private void OnClick()
    {
        // The same readiness check as loading, so clicks before the set is ready do nothing.
        if((backscreen_ad && !IAS_Manager.Instance.Backscreen_IASReady) ||
            !backscreen_ad && !IAS_Manager.Instance.Main_IASReady)
            return;

        string url = IAS_Manager.Instance.GetAdURL(bannerID, backscreen_ad);

        // An empty URL opens nothing.
        if(url != string.Empty)
            Application.OpenURL(url);
    }
}
