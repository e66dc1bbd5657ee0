// Stand-in for Unity's engine API (UnityEngine): the camera, the screen, input and time. Not
// Unity: the host sets input, time and screen state in the public static fields each frame.
namespace UnityEngine
{
	// Orthographic, looking along +z from its position; orthographicSize is half the screen
	// height in world units.
	public class Camera : Component
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				GameObject g = GameObject.FindGameObjectWithTag("MainCamera");
				return g == null ? null : g.GetComponent<Camera>();
			}
		}

		private float PixelsPerUnit { get { return Screen.height / 2.0f / orthographicSize; } }

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(Screen.width / 2.0f + (p.x - c.x) * PixelsPerUnit, Screen.height / 2.0f + (p.y - c.y) * PixelsPerUnit, p.z - c.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2.0f) / PixelsPerUnit, c.y + (p.y - Screen.height / 2.0f) / PixelsPerUnit, c.z + p.z);
		}

		public Ray ScreenPointToRay(Vector3 p)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), new Vector3(0, 0, 1));
		}
	}

	public enum ScreenOrientation { Unknown, LandscapeLeft, Landscape = LandscapeLeft }

	public static class Screen
	{
		public static int width = 800, height = 480;
		public static ScreenOrientation orientation;
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		// Pixels from the bottom left.
		public static Vector3 mousePosition;
		// The mouse button that went down or up this frame, -1 for none.
		public static int mouseButtonDown = -1, mouseButtonUp = -1;
		public static KeyCode keyDown;

		public static bool GetMouseButtonDown(int button) { return button == mouseButtonDown; }
		public static bool GetMouseButtonUp(int button) { return button == mouseButtonUp; }
		public static bool GetKeyDown(KeyCode key) { return key == keyDown; }
	}

	public static class Time
	{
		public static float time, deltaTime;
	}
}
