using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene, no saved prefs, no input and the scripts' statics cleared.
public abstract class SceneTest
{
	protected SceneTest()
	{
		Engine.Reset();
		MainMenuSceneScript.disableButtons = false;
		GamePlayScript.isGameOver = false;
		IAS_Manager.Instance = new IAS_Manager();
	}

	// A camera at (0, 0, -10): world (0, 0) is the screen's centre, 48 pixels a unit.
	protected static Camera NewCamera(string name, string tag = "Untagged")
	{
		GameObject g = new GameObject(name) { tag = tag };
		g.transform.position = new Vector3(0, 0, -10);
		return g.AddComponent<Camera>();
	}

	// One Update of the target with the mouse at (x, y) pixels from the bottom left, pressed or released.
	protected static void Mouse(GameObject target, float x, float y, bool press)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		if (press) Input.mouseButtonDown = 0; else Input.mouseButtonUp = 0;
		target.SendMessage("Update");
		Input.mouseButtonDown = Input.mouseButtonUp = -1;
	}

	// The dialog's buttons, drawn after it, lie inside its drawn rect.
	protected static void AssertButtonsInside(string dialog)
	{
		Rect d = GUI.drawn.Last(i => i.what == dialog).rect;
		foreach (GUIItem b in GUI.drawn.SkipWhile(i => i.what != dialog).Skip(1))
			Assert.True(b.rect.x >= d.x && b.rect.y >= d.y && b.rect.x + b.rect.width <= d.x + d.width && b.rect.y + b.rect.height <= d.y + d.height, b.ToString());
	}
}
