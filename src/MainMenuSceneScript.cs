using UnityEngine;

public class MainMenuSceneScript : MonoBehaviour {

	// While set, sprite buttons ignore presses and releases.
	public static bool disableButtons;
}
