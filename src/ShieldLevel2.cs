using UnityEngine;

public class ShieldLevel2 : MonoBehaviour {
	bool fading;
	Animation anim;
	
	void Awake () {
		anim = GetComponent<Animation> ();
	}
	
	// Use this for initialization
	void Start () {
		fading = false;
		anim.Play ("ShieldLevel2_Spawn");
	}
	
	// Update is called once per frame
	void Update () {
		if (!anim.IsPlaying ("ShieldLevel2_Spawn") && GameControl.shieldTimer > 0) {
			anim.CrossFade ("ShieldLevel2_Anim");
		}
		
		if (GameControl.shieldTimer == 0) { // shieldTimer ended
			fading = true;
			anim.CrossFade ("ShieldLevel2_Fade");
		}
		
		if (fading && !anim.IsPlaying("ShieldLevel2_Fade")) {
			Destroy (this.gameObject);
		}
	}
}
