using UnityEngine;

public class Utils {

	/// <summary>
	/// Scales a length on the 800x480 design screen to the real screen's width.
	/// </summary>
	public static float getX(float x)
	{
		return x * Screen.width / 800.0f;
	}

	/// <summary>
	/// Scales a length on the 800x480 design screen to the real screen's height.
	/// </summary>
	public static float getY(float y)
	{
		return y * Screen.height / 480.0f;
	}
}
