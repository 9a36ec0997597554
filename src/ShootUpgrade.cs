/*
 * Buy button for the next gun level. A click that can be paid for charges
 * GameControl.costUpgradeShoot for the current level and plays Push at triple speed. Update raises
 * shootLevel once the clip passes its midpoint. Hover tint and the grey max-level look work as on
 * the other upgrade buttons.
 */
using UnityEngine;

public class ShootUpgrade : MonoBehaviour {
	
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

		if (GameControl.shootLevel < GameControl.shootLevelMax) {
			cost.text = "" + GameControl.costUpgradeShoot [GameControl.shootLevel - 1];
		}
	}
	
	void OnMouseEnter() {
		if (GameControl.shootLevel < GameControl.shootLevelMax) {
			colorRend.materials[1].color = new Color (0.8f, 0.35f, 1f);
		}
	}
	
	void OnMouseExit() {
		if (GameControl.shootLevel < GameControl.shootLevelMax) {
			colorRend.materials[1].color = new Color (0.35f, 0f, 0.35f);
		}
	}
	
	void OnMouseDown() {
		if (!clicked && GameControl.shootLevel < GameControl.shootLevelMax) {
			// The price of moving from level n to n+1 sits at costUpgradeShoot[n-1]. For example,
			// at level 1 the check and the charge both read index 0.
			if (GameControl.money >= GameControl.costUpgradeShoot [GameControl.shootLevel-1]) {
				anim.Play ("Push");
				anim["Push"].speed = 3;
				clicked = true;
				GameControl.money -= GameControl.costUpgradeShoot [GameControl.shootLevel-1];
			}
		}
	}
	
	// Update called once per frame
	void Update() {
		if (clicked) {
			// The level is raised mid-animation, not at click time, so the row markers and info
			// text change only after the button visibly presses.
			if (anim["Push"].time >= anim["Push"].length/2) {
					clicked = false;
					GameControl.shootLevel++;
					// At max level the label is left as it was, and no price past the table's end
					// is read.
					if (GameControl.shootLevel < GameControl.shootLevelMax) {
						cost.text = "" + GameControl.costUpgradeShoot [GameControl.shootLevel - 1];
					}
			}
		}

		//MAX LEVEL
		if (GameControl.shootLevel == GameControl.shootLevelMax) {
			// Runs every frame while at max and overrides the hover colours, which OnMouseEnter
			// and OnMouseExit also skip at max.
			colorRend.materials[1].color = new Color (0.3f, 0.3f, 0.3f);
			colorRend.materials[0].color = new Color (0.5f, 0.5f, 0.5f);
		}
	}
}
