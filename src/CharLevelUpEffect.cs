/*
 * Removes the effect once its particle system has stopped.
 */
using UnityEngine;

public class CharLevelUpEffect : MonoBehaviour {

	void Update () {
		if (GetComponent<ParticleSystem> ().isStopped) {
			Destroy (this.gameObject);
		}
	}
}
