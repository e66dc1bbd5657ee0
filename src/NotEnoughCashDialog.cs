/*
 * A notice drawn with immediate-mode GUI. The owner calls Show, forwards its own OnGUI each frame,
 * and receives NoCash_Button_Ok_OnClick when the OK button is released. By then the dialog has
 * already hidden itself.
 */
using UnityEngine;

public class NotEnoughCashDialog {

	// RESOURCES
	private GUISkin button_ok;
	private Texture2D dialog;

	// OBJECT METADATA
	public bool isShown = false;
	private Rect rect;

	// DELEGATES
	public delegate void OnClickEvent();

	// EVENTS
	public event OnClickEvent NoCash_Button_Ok_OnClick;

	public NotEnoughCashDialog()
	{
		// RESOURCES
		dialog = (Texture2D)Resources.Load("Dialogs/Dialog_NotEnoughCash", typeof(Texture2D));
		button_ok = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Ok", typeof(GUISkin));

		// Computed once, at construction, from the screen size at that moment. For example, on an
		// 800-wide screen a 400-wide texture gets x = 400 - 200 = 200, which centres it.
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

			// OK BUTTON: closes the dialog, then tells the owner.
			GUI.skin = button_ok;
			// The OK button's top left sits at design point (330, 280), and the button takes the
			// size of its skin's background texture.
			if (GUI.Button(new Rect(Utils.getX(330), Utils.getY(280), Utils.getX(button_ok.button.active.background.width), Utils.getY(button_ok.button.active.background.height)), ""))
			{
				// Hide runs before the event, so a handler that calls Show again leaves the dialog
				// shown.
				Hide();
				NoCash_Button_Ok_OnClick();
			}
		}
	}
}
