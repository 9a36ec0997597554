using UnityEngine;
using System.Collections;

//attach this script to a particle system to destroy it after play

public class ParticleSystemDestroy : MonoBehaviour {
	
	IEnumerator Start() {
		float lifeTime = gameObject.GetComponent<ParticleSystem> ().duration;
		yield return new WaitForSeconds (lifeTime);
		Destroy (this.gameObject);
	}
}
