/*
 * Plays the level 3 shield's spawn, loop and fade animations according to GameControl.shieldTimer,
 * and spins two child atoms in opposite directions.
 */
using UnityEngine;

public class ShieldLevel3 : MonoBehaviour {
	bool fading;
	Animation anim;
	Animation[] atom;
	
	void Awake () {
		anim = GetComponent<Animation> ();
		atom = new Animation[2];
		for (int i=0; i < transform.childCount; i++) {
			// Looks up the atoms by their child names, Atom1 and Atom2.
			atom[i] = transform.Find("Atom"+(i+1)).GetComponent<Animation>();
		}
	}
	
	// Use this for initialization
	void Start () {
		fading = false;
		anim.Play ("ShieldLevel3_Spawn");
		atom[0]["AtomOrbit"].speed = 0.75f;
		atom[1]["AtomOrbit"].speed = -0.75f;
	}
	
	// Update is called once per frame
	void Update () {
		if (!anim.IsPlaying ("ShieldLevel3_Spawn") && GameControl.shieldTimer > 0) {
			anim.CrossFade ("ShieldLevel3_Anim");
		}
		
		// shieldTimer stays at 0 for one frame after expiry, which starts the fade. The object is
		// destroyed once the fade clip ends.
		if (GameControl.shieldTimer == 0) { // shieldTimer ended
			fading = true;
			anim.CrossFade ("ShieldLevel3_Fade");
		}
		
		if (fading && !anim.IsPlaying("ShieldLevel3_Fade")) {
			Destroy (this.gameObject);
		}
	}
}
