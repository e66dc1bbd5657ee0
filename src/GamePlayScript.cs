using UnityEngine;

public class GamePlayScript : MonoBehaviour {

	public static bool isGameOver;

	/// <summary>
	/// Reached by SendMessage when the car crashes; ends the game.
	/// </summary>
	public void SetGameOverWithCrash(int crashType)
	{
		isGameOver = true;
	}
}
