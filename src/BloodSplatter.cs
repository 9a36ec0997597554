/*
 * Destroys the splatter after about 90 frames.
 */
using UnityEngine;

public class BloodSplatter : MonoBehaviour {
	int lifeTimer = 90;
	
	void Update () {
		if (lifeTimer > 0) {
			lifeTimer--;
		} else if (lifeTimer == 0) {
			Destroy (this.gameObject);
		}
	}
}
