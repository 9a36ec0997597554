/*
 * Uses Start as a coroutine to remove the object after a delay.
 */
using UnityEngine;
using System.Collections;

public class SupernovaSCR : MonoBehaviour {
	
	IEnumerator Start() {
		yield return new WaitForSeconds (5f);	//delete supernova after 5 seconds
		Destroy (this.gameObject);
	}
}
