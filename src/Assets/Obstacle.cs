/*
 * Gives an obstacle a downward start velocity chosen by scene and type, and freezes it every frame
 * once the game is over. Reset moves it resetValue above a reference transform.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour {

	public bool flappy;
	public Transform relative;
	public float resetValue;

	void Start () {
		if(Application.loadedLevelName == "Rockets"){
			rigidbody2D.velocity += new Vector2(0f, -1.5f);
		}
		else{
			if(!flappy)
				rigidbody2D.velocity += new Vector2(0f, -1.25f);
			else
				rigidbody2D.velocity += new Vector2(0f, -1f);
		}
	}
	
	void Update () {
		if(GameTools.gameOver){
			rigidbody2D.velocity = Vector2.zero;
		}
	}

	public void Reset(){
		transform.localPosition = relative.localPosition + new Vector3(0f, resetValue);
	}
}
