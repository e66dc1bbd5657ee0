/*
 * A yes/no question drawn with immediate-mode GUI. The owner calls Show, forwards its own OnGUI
 * each frame, and gets UnlockCar_Yes_OnClick or UnlockCar_No_OnClick when the matching button is
 * released. Neither button hides the dialog, so the handlers must call Hide themselves.
 */
using UnityEngine;

public class UnlockCarDialog {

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
	public event OnClickEvent UnlockCar_Yes_OnClick;
	public event OnClickEvent UnlockCar_No_OnClick;

	public UnlockCarDialog()
	{
		// RESOURCES
		dialog = (Texture2D)Resources.Load("Dialogs/Dialog_UnlockCar", typeof(Texture2D));
		button_yes = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Yes", typeof(GUISkin));
		button_no = (GUISkin)Resources.Load("GUISkins/Game Play/Button_No", typeof(GUISkin));

		// Centred from the dialog texture's scaled size, once, at construction. A later change of
		// screen size does not move the dialog.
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
			// Yes is at design x 220 and No at design x 440, both at y 280. Each is sized by its
			// own skin's background, so their spacing depends on the textures loaded.
			if (GUI.Button(new Rect(Utils.getX(220), Utils.getY(280), Utils.getX(button_yes.button.active.background.width), Utils.getY(button_yes.button.active.background.height)), ""))
			{
				UnlockCar_Yes_OnClick();
			}

			// NO BUTTON
			GUI.skin = button_no;
			// Both buttons are tested in the same pass. With one release point, only a button
			// whose rect holds that point returns true.
			if (GUI.Button(new Rect(Utils.getX(440), Utils.getY(280), Utils.getX(button_no.button.active.background.width), Utils.getY(button_no.button.active.background.height)), ""))
			{
				UnlockCar_No_OnClick();
			}
		}
	}
}
