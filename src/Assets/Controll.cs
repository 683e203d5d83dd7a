/*
 * Moves the player between three lanes by swipe, spawns obstacles every five seconds, and provides
 * scene-changing handlers. Those handlers clear the static coin count and game-over flag, which
 * would otherwise carry over between scene loads. Two counters track the lane: both are 1 in the
 * center. A move left adds one to the left count and takes one from the right. A side is blocked
 * once its count reaches 2.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Controll : MonoBehaviour {

	public Transform theBird;
	int rightSwipesCount = 1;
	int leftSwipesCount = 1;
	bool left; bool right;

	public float interpolation;

	public GameObject obstacle;

	public Sprite sprite_2;
	public Sprite sprite_1;

	public SpriteRenderer character;

	void Awake(){
		AdMobAndroid.createBanner("YOUR_ADMOB_BANNER_UNIT_ID", AdMobAndroidAd.smartBanner, AdMobAdPlacement.BottomCenter);
	} 

	void Start () {
		// The first spawn comes after five seconds, then one every five seconds; the calls keep
		// coming after game over, where GenerateObstacle returns early.
		InvokeRepeating("GenerateObstacle", 5, 5);
	}

	void GenerateObstacle(){
		if(GameTools.gameOver)
			return;

		GameObject g = Instantiate(obstacle) as GameObject;
		g.transform.parent = transform.parent;
		g.transform.localPosition = GameTools.obstaclePositions[Random.Range(0, GameTools.obstaclePositions.Length)];
	}

	void Menu(){
		GameTools.gameOver = false;
		GameTools.coins = 0;
		Application.LoadLevel("Menu");
	}

	public void ExitGame(){
		PlayerPrefs.DeleteAll();
		Application.Quit();
	}

	public void TryAgain(){
		GameTools.gameOver = false;
		GameTools.coins = 0;
		Application.LoadLevel(Application.loadedLevel);
	}

	public void Next(){
		GameTools.gameOver = false;
		GameTools.coins = 0;
		Application.LoadLevel(Application.loadedLevel + 1);
	}

	public void StartOver(){

		PlayerPrefs.DeleteAll();
		GameTools.gameOver = false;
		GameTools.coins = 0;
		Application.LoadLevel(0);
	}

	public void EndGame(){
		PlayerPrefs.DeleteKey("TotalPoints");
		PlayerPrefs.DeleteKey("Points");

		GameTools.gameOver = false;
		GameTools.coins = 0;
		Application.Quit();
	}

	void PlayAgain(){
		GameTools.gameOver = false;
		GameTools.coins = 0;
		Application.LoadLevel(Application.loadedLevelName);
	}

	void OnSwipe(SwipeGesture gesture){
		if(!theBird)
			return;
		
		// From the left lane leftSwipesCount is 2, so only a right swipe is accepted.
		if(gesture.Direction == FingerGestures.SwipeDirection.Left && leftSwipesCount < 2){
			StartCoroutine(Left());
		}
		else if(gesture.Direction == FingerGestures.SwipeDirection.Right && rightSwipesCount < 2){
			StartCoroutine(Right());
		}
	}
	
	IEnumerator Left(){
		if(left)
			yield break;
		
		left = true;
		float tParam = Time.deltaTime * interpolation;
		audio.Play();
		// A count of 1 means the bird is in the center, so it targets the left lane; a count of 0
		// means it is in the right lane, so it targets the center.
		Vector3 to = (leftSwipesCount == 1) ? GameTools.toLeft[0] : GameTools.toLeft[1];
		
		while(tParam < 1f){
			theBird.localPosition = Vector3.Lerp(theBird.localPosition, to, tParam);
			tParam += Time.deltaTime * interpolation;
			// Each frame lerps from the current position. The loop stops at the target x or when a
			// right move starts, and the bird then snaps to the target.
			if(theBird.localPosition.x <= to.x || right)
				break;
			yield return null;
		}
		
		theBird.localPosition = to;
		left = false;
		rightSwipesCount --;
		leftSwipesCount ++;
	}
	
	IEnumerator Right(){
		if(right)
			yield break;
		
		right = true;
		
		audio.Play();
		float tParam = Time.deltaTime * interpolation;
		
		Vector3 to = (rightSwipesCount == 1) ? GameTools.toRight[0] : GameTools.toRight[1];
		
		while(tParam < 1f){
			theBird.localPosition = Vector3.Lerp(theBird.localPosition, to, tParam);
			tParam += Time.deltaTime * interpolation;
			if(theBird.localPosition.x >= to.x || left)
				break;
			yield return null;
		}
		
		theBird.localPosition = to;
		
		right = false;
		
		rightSwipesCount ++;
		leftSwipesCount --;
	}
}
