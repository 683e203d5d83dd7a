/*
 * Counts coins the player touches and ends the level at 50. At that point it records the level,
 * adds the count to the saved total and shows one of two win panels. It then resets the count and
 * removes its parent object.
 */
using UnityEngine;

public class Coins : MonoBehaviour {

	public UILabel coinsLabel;
	public GameObject winUI;
	public UILabel points;
	public UILabel totalPoints;
	public GameObject mainWinUI;
	public UILabel mainPointLabel;
	public UILabel mainTotalPointsLabel;

	public bool main;

	void OnTriggerEnter2D(Collider2D col){
		if(col.tag == "coin"){
			Destroy(col.gameObject);
		}

		// The count rises on every trigger entry, but only colliders tagged coin are destroyed.
		GameTools.coins ++;
		coinsLabel.text = "" + GameTools.coins;
		if(GameTools.coins >= 50){
			GameTools.gameOver = true;
			PlayerPrefs.SetInt("LastLevel", Application.loadedLevel);
			PlayerPrefs.SetInt("TotalPoints", PlayerPrefs.GetInt("TotalPoints", 0) + GameTools.coins);
			if(!main){
				winUI.SetActive(true);
				points.text = GameTools.coins.ToString();
				totalPoints.text = PlayerPrefs.GetInt("TotalPoints").ToString();

			}
			else{
				mainWinUI.SetActive(true);
				mainPointLabel.text = GameTools.coins.ToString();
				mainTotalPointsLabel.text = PlayerPrefs.GetInt("TotalPoints").ToString();
			}
			GameTools.coins = 0;
			Destroy(transform.parent.gameObject);
		}
	}
}
