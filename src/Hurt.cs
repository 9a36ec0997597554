/*
 * Makes the hero's skinned mesh flicker while the shared blinkTimer counts down, flipping its
 * visibility every frame. Once the timer reaches zero the mesh is shown again, and nothing here
 * runs after the player dies.
 */
using UnityEngine;

public class Hurt : MonoBehaviour {

	public static bool blink;
	public static int blinkTimer = 0;

	// Use this for initialization
	void Start () {
		blinkTimer = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (!GameControl.playerDead) {
			if (blinkTimer > 0) {
				blinkTimer--;
				blink = !blink;
				GetComponent<SkinnedMeshRenderer> ().enabled = blink;
			} else if (blinkTimer == 0) {
				GetComponent<SkinnedMeshRenderer> ().enabled = true;
				blink = false;
			}
		}
	}
}
