/*
 * Ends the run on any trigger entry: it sets the shared flag, plays a sound and explosion, hides
 * the parent sprite, then after one second shows the score.
 */
using UnityEngine;
using System.Collections;

public class GameOver : MonoBehaviour {

	public GameObject explosion;
	public GameObject gameOverUI;

	public UILabel points;
	public UILabel totalPoints;

	void OnTriggerEnter2D(Collider2D col){
		StartCoroutine(Over());
	}

	IEnumerator Over(){
		GameTools.gameOver = true;
		audio.Play();
		explosion.SetActive(true);

		transform.parent.GetComponent<SpriteRenderer>().enabled = false;
		yield return new WaitForSeconds(1f);
		gameOverUI.SetActive(true);
		Debug.Log(points.name);
		points.text = GameTools.coins.ToString();
		// The total shown includes this run's coins but is not saved.
		totalPoints.text = (PlayerPrefs.GetInt("TotalPoints") + GameTools.coins) + "";

		PlayerPrefs.DeleteKey("Points");

		Destroy(transform.parent.gameObject);
	}
}
