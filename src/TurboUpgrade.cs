/*
 * Buy button for the next turbo level. A click checks and charges GameControl.costUpgradeTurbo for
 * the current level and plays Push at speed 3; Update then raises turboLevel at the clip's
 * midpoint. Hover tints material 1, and at max level both materials turn grey.
 */
using UnityEngine;

public class TurboUpgrade : MonoBehaviour {
	
	private Animation anim;
	private bool clicked = false;
	private Renderer colorRend;
	private TextMesh cost;

	// Use this for initialization
	void Start () {
		anim = GetComponent<Animation> ();
		colorRend = transform.Find ("Button").GetComponent<Renderer> ();
		colorRend.materials[1].color = new Color (0.35f, 0f, 0.35f);
		cost = transform.Find ("Cost/Text").gameObject.GetComponent<TextMesh> ();
		
		if (GameControl.turboLevel < GameControl.turboLevelMax) {
			cost.text = "" + GameControl.costUpgradeTurbo [GameControl.turboLevel - 1];
		}
	}
	
	void OnMouseEnter() {
		if (GameControl.turboLevel < GameControl.turboLevelMax) {
			colorRend.materials[1].color = new Color (0.8f, 0.35f, 1f);
		}
	}
	
	void OnMouseExit() {
		if (GameControl.turboLevel < GameControl.turboLevelMax) {
			colorRend.materials[1].color = new Color (0.35f, 0f, 0.35f);
		}
	}
	
	void OnMouseDown() {
		// && evaluates the money check only below max, so the price table is never read once
		// turboLevel reaches turboLevelMax.
		if (!clicked && GameControl.turboLevel < GameControl.turboLevelMax && GameControl.money >= GameControl.costUpgradeTurbo [GameControl.turboLevel-1]) {
			anim.Play ("Push");
			anim["Push"].speed = 3;
			clicked = true;
			GameControl.money -= GameControl.costUpgradeTurbo [GameControl.turboLevel-1];
		}
	}
	
	// Update called once per frame
	void Update() {
		if (clicked) {
			// With speed 3, the midpoint of the clip is reached after a sixth of its normal length
			// in real time.
			if (anim["Push"].time >= anim["Push"].length/2) {
				clicked = false;
				GameControl.turboLevel++;
				// The price label is refreshed for the new level only below max; at max the old
				// price stays shown.
				if (GameControl.turboLevel < GameControl.turboLevelMax) {
					cost.text = "" + GameControl.costUpgradeTurbo [GameControl.turboLevel - 1];
				}
			}
		}
		
		//MAX LEVEL
		if (GameControl.turboLevel == GameControl.turboLevelMax) {
			// This is applied every frame at max level, replacing the purple hover and idle tints.
			colorRend.materials[1].color = new Color (0.3f, 0.3f, 0.3f);
			colorRend.materials[0].color = new Color (0.5f, 0.5f, 0.5f);
		}
	}
}
