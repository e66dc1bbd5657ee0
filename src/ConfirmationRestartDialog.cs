/*
 * Holds a confirm-restart dialog that is not a MonoBehaviour. It loads its texture and yes and no
 * skins from Resources and centres the dialog. The owning script toggles it with Show or Hide and
 * calls OnGUI each pass, so it is drawn only while shown. The buttons raise the Restart Yes or
 * Restart No event, and the owner decides what happens.
 */
using UnityEngine;

public class ConfirmationRestartDialog {
	
	// RESOURCES
	private GUISkin button_yes;
	private GUISkin button_no;
	private Texture2D dialog;
	
	// OBJECT METADATA
	public bool isShown = false;
	private Rect rect;
	
	// DELEGATES
	public delegate void OnClickEvent();
	
	// EVENTS
	public event OnClickEvent Restart_Button_Yes_OnClick;
	public event OnClickEvent Restart_Button_No_OnClick;
	
	public ConfirmationRestartDialog()
	{
		// RESOURCES
		dialog = (Texture2D)Resources.Load("Dialogs/Dialog_Restart", typeof(Texture2D));
		button_yes = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Yes", typeof(GUISkin));
		button_no = (GUISkin)Resources.Load("GUISkins/Game Play/Button_No", typeof(GUISkin));
		
		// The rect stays fixed after construction, so a later change in screen size does not move
		// the dialog.
		rect = new Rect(Screen.width / 2 - Utils.getX(dialog.width) / 2.0f, Screen.height / 2 - Utils.getY(dialog.height) / 2.0f, Utils.getX(dialog.width), Utils.getY(dialog.height));
	}
	
	public void Show()
	{
		isShown = true;
	}
	
	public void Hide()
	{
		isShown = false;
	}
	
	public void OnGUI()
	{

		GUI.depth = 1;
		if(isShown)
		{
			GUI.DrawTexture(rect, dialog);

			// YES BUTTON
			GUI.skin = button_yes;
			if (GUI.Button(new Rect(Utils.getX(260), Utils.getY(300), Utils.getX(button_yes.button.active.background.width), Utils.getY(button_yes.button.active.background.height)), ""))
			{
				// Both events need a subscriber before Show, because raising an event with none
				// throws NullReferenceException.
				Restart_Button_Yes_OnClick();
			}
			
			// NO BUTTON
			GUI.skin = button_no;
			if (GUI.Button(new Rect(Utils.getX(455), Utils.getY(300), Utils.getX(button_yes.button.active.background.width), Utils.getY(button_yes.button.active.background.height)), ""))
			{
				Restart_Button_No_OnClick();
			}
		}
	}
}
