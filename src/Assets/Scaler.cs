/*
 * Stretches this object's x scale and position by the device aspect ratio over the design ratio,
 * then disables itself.
 */
using UnityEngine;

public class Scaler : MonoBehaviour {

	public float edithorWidth;
	public float edithorHeight;

	void Awake() {
		float idealRatio = edithorWidth/edithorHeight;
		float DeviceRatio = (float)Screen.width / Screen.height;

		// The flag scales the shared side lanes only once per run. For example, a design ratio of
		// 0.6 and a device ratio of 0.5625 turn -0.45 into -0.421875.
		if(!GameTools.scaled){
			GameTools.toLeft[0].x *= DeviceRatio / idealRatio;
			GameTools.toRight[0].x *= DeviceRatio / idealRatio;
			GameTools.scaled = true;
		}
		transform.localScale = new Vector3(transform.localScale.x * DeviceRatio / idealRatio, transform.localScale.y, transform.localScale.z);
		transform.position = new Vector3(transform.position.x * DeviceRatio / idealRatio, transform.position.y);
		enabled = false;
	}
}
