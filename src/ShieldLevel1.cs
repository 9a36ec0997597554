using UnityEngine;

public class ShieldLevel1 : MonoBehaviour {
	bool fading;
	Animation anim;
	
	void Awake () {
		anim = GetComponent<Animation> ();
	}
	
	// Use this for initialization
	void Start () {
		fading = false;
		anim.Play ("ShieldLevel1_Spawn");
	}
	
	// Update is called once per frame
	void Update () {
		if (!anim.IsPlaying ("ShieldLevel1_Spawn") && GameControl.shieldTimer > 0) {
			anim.CrossFade ("ShieldLevel1_Anim");
		}

		if (GameControl.shieldTimer == 0) { // shieldTimer ended
			fading = true;
			anim.CrossFade ("ShieldLevel1_Fade");
		}

		if (fading && !anim.IsPlaying("ShieldLevel1_Fade")) {
			Destroy (this.gameObject);
		}
	}
}
