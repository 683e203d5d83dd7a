/*
 * Static state shared across scenes: the coin count, the game-over flag and the lane positions.
 */
using UnityEngine;

public class GameTools : MonoBehaviour {

	public static int coins;
	public static bool gameOver;

	public static float scale;
	public static bool scaled;

	/// <summary>
	/// Index 0 is the side lane and index 1 the center; Scaler rescales index 0.
	/// </summary>
	public static Vector3[] toLeft = {new Vector3(-0.45f, -0.6f, 1f), new Vector3(0f, -0.6f, 1f)};
	public static Vector3[] toRight = {new Vector3(0.45f, -0.6f, 1f),new Vector3(0f, -0.6f, 1f)};

	public static Vector3[] obstaclePositions = {new Vector3(0f, 1.5f, 1f), new Vector3(-0.45f, 1.5f, 1f), new Vector3(0.45f, 1.5f, 1f)};
}
