/*
 * Recycles an obstacle whose child collider enters this trigger: flappy ones call Reset, others
 * jump to a random top lane.
 */
using UnityEngine;

public class ResetObstacles : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D col){
		Obstacle o = col.transform.parent.GetComponent<Obstacle>();
		col.name = "Asasasasas";
		if(!o.flappy){
			col.transform.parent.localPosition = GameTools.obstaclePositions[Random.Range(0, GameTools.obstaclePositions.Length)];
		}
		else{
			o.Reset();
		}
	}
}
