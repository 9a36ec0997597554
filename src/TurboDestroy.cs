/*
 * Destroys its game object once the attached particle system has stopped, so spawned turbo effects
 * remove themselves.
 */
using UnityEngine;

public class TurboDestroy : MonoBehaviour {

	void Update () {
		if(GetComponent<ParticleSystem>().isStopped)
		{
			Destroy(gameObject);
		}
	}
}
