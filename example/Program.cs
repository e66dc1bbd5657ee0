// A console host for the car-selection screen. It builds the scene as the Unity scene holds it,
// then reads commands from standard input:
//   click X Y     a press frame, then a release frame, at screen pixels from the top left
//   key escape    one frame with Escape pressed
// and after each prints what the GUI drew in the last frame, the car shown and the level loaded.
// Arguments: [cashlevel] [level], the saved values a player would have.
using System;
using UnityEngine;

public static class CarSelectionHost
{
	public const float FrameStep = 0.1f;

	static Texture2D Texture(string name, int width, int height)
	{
		return new Texture2D(width, height) { name = name };
	}

	static GUISkin Skin(string name, int width, int height)
	{
		GUISkin skin = new GUISkin();
		skin.button.normal.background = skin.button.active.background = Texture(name, width, height);
		return skin;
	}

	public static void Build()
	{
		Screen.width = 800;
		Screen.height = 480;
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		new GameObject("Timer").AddComponent<Timer>();

		GameObject screen = new GameObject("CarSelection");
		screen.AddComponent<AudioSource>();
		CarSelectionSceneScript script = screen.AddComponent<CarSelectionSceneScript>();
		script.skin_button_next = Skin("button_next", 60, 60);
		script.skin_button_prev = Skin("button_prev", 60, 60);
		script.skin_button_back = Skin("button_back", 100, 38);
		script.skin_button_play = Skin("button_play", 140, 38);
		script.skin_tapToUnlock = Skin("tap_to_unlock", 140, 38);
		script.bar_steering = Texture("bar_steering", 200, 20);
		script.texture_lock = Texture("lock", 60, 60);
		script.cars = new GameObject[4];
		for (int i = 0; i < script.cars.Length; i++)
			script.cars[i] = new GameObject("taxi" + (i + 1));
		script.texture_loading = new GameObject("loading");
		script.texture_loading2 = new GameObject("loading2");
		script.sound_touch = new AudioClip { name = "touch" };
		script.sound_carselect = new AudioClip { name = "carselect" };

		foreach (GameObject g in GameObject.scene.ToArray())
			g.SendMessage("Start");
		Frame();
	}

	// One frame: Update then OnGUI on every active object; then input is spent and time moves on.
	public static void Frame()
	{
		GUI.drawn.Clear();
		foreach (GameObject g in GameObject.scene.ToArray())
			g.SendMessage("Update");
		foreach (GameObject g in GameObject.scene.ToArray())
			g.SendMessage("OnGUI");
		Input.mouseButtonDown = Input.mouseButtonUp = -1;
		Input.keyDown = KeyCode.None;
		Time.deltaTime = FrameStep;
		Time.time += FrameStep;
	}

	public static void Click(float x, float y)
	{
		Input.mousePosition = new Vector3(x, Screen.height - y, 0);
		Input.mouseButtonDown = 0;
		Frame();
		Input.mouseButtonUp = 0;
		Frame();
	}

	public static void Key(KeyCode key)
	{
		Input.keyDown = key;
		Frame();
	}

	public static string ShownCar()
	{
		GameObject shown = GameObject.scene.Find(g => g.activeSelf && g.name.StartsWith("taxi"));
		return shown == null ? "none" : shown.name;
	}

	static void Main(string[] args)
	{
		if (args.Length > 0) PlayerPrefs.SetInt("cashlevel", int.Parse(args[0]));
		if (args.Length > 1) PlayerPrefs.SetInt("level", int.Parse(args[1]));
		Build();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 3 && words[0] == "click")
				Click(float.Parse(words[1]), float.Parse(words[2]));
			else if (line.Trim() == "key escape")
				Key(KeyCode.Escape);
			else
				continue;
			Console.WriteLine("> " + line);
			foreach (GUIItem item in GUI.drawn)
				Console.WriteLine("  " + item);
			Console.WriteLine("  car shown: " + ShownCar() + "; level loaded: " + (Application.loadedLevel < 0 ? "none" : Application.loadedLevel.ToString()));
		}
	}
}
