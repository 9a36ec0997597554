/*
 * Shop button that buys the next shield level. A click charges the price from
 * GameControl.costUpgradeShield and plays Push; the level rises once the clip is halfway through.
 * Hovering brightens the second material, and at max level both materials turn grey every frame.
 */
using UnityEngine;

public class ShieldUpgrade : MonoBehaviour {
	
	private Animation anim;
	private bool clicked = false;
	private Renderer colorRend;
	private TextMesh cost;
	
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animation> ();
		colorRend = transform.Find ("Button").GetComponent<Renderer> ();
		// Material 1 holds the button's purple tint. Hover brightens it and exit restores this
		// value, but only below max level.
		colorRend.materials[1].color = new Color (0.35f, 0f, 0.35f);
		cost = transform.Find ("Cost/Text").gameObject.GetComponent<TextMesh> ();
		
		if (GameControl.shieldLevel < GameControl.shieldLevelMax) {
			cost.text = "" + GameControl.costUpgradeShield [GameControl.shieldLevel - 1];
		}
	}
	
	void OnMouseEnter() {
		if (GameControl.shieldLevel < GameControl.shieldLevelMax) {
			colorRend.materials[1].color = new Color (0.8f, 0.35f, 1f);
		}
	}
	
	void OnMouseExit() {
		if (GameControl.shieldLevel < GameControl.shieldLevelMax) {
			colorRend.materials[1].color = new Color (0.35f, 0f, 0.35f);
		}
	}
	
	void OnMouseDown() {
		if (!clicked && GameControl.shieldLevel < GameControl.shieldLevelMax) {
			if (GameControl.money >= GameControl.costUpgradeShield [GameControl.shieldLevel-1]) {
				anim.Play ("Push");
				anim["Push"].speed = 3;
				clicked = true;
				// Money is taken at click time, while the level rises later in Update. Both read
				// index shieldLevel-1, so they use the same price.
				GameControl.money -= GameControl.costUpgradeShield [GameControl.shieldLevel-1];
			}
		}
	}
	
	// Update called once per frame
	void Update() {
		if (clicked) {
			// AnimationState.time is clip time. At speed 3, the halfway point comes after a sixth
			// of the clip's normal length in real seconds.
			if (anim["Push"].time >= anim["Push"].length/2) {
				clicked = false;
				GameControl.shieldLevel++;
				// The price label is only refreshed below max. At max it keeps the last shown
				// price, and the grey tint marks the button as done.
				if (GameControl.shieldLevel < GameControl.shieldLevelMax) {
					cost.text = "" + GameControl.costUpgradeShield [GameControl.shieldLevel - 1];
				}
			}
		}
		
		//MAX LEVEL
		if (GameControl.shieldLevel == GameControl.shieldLevelMax) {
			colorRend.materials[1].color = new Color (0.3f, 0.3f, 0.3f);
			colorRend.materials[0].color = new Color (0.5f, 0.5f, 0.5f);
		}
	}
}
