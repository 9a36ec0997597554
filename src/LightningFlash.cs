/*
 * Fades a flash in and out over 15 frames by moving its material alpha through grow, stay and
 * shrink states.
 */
using UnityEngine;

public class LightningFlash : MonoBehaviour {
	MeshRenderer rend;
	int lifeTimer = 15;
	string state = "grow";
	float factor = 0.2f;

	void Awake () {
		rend = gameObject.GetComponent<MeshRenderer> ();
	}

	void Start () {
		Color prepColor = rend.material.color;
		// Starts invisible so the grow steps add to an alpha of 0.
		prepColor.a = 0;
		rend.material.color = prepColor;
	}

	void Update () {
		if (state == "grow") {
			// Alpha rises by 0.2 on each frame while lifeTimer is 15 to 10; shrinking starts once
			// lifeTimer reaches 5.
			if (lifeTimer > 9) {
				rend.material.color += new Color (0, 0, 0, factor);
			} else if (lifeTimer == 9) {
				state = "stay";
			}
		} else if (state == "stay") {
			if (lifeTimer <= 5) {
				state = "shrink";
			}
		} else if (state == "shrink") {
			rend.material.color -= new Color (0, 0, 0, factor);
		}


		if (lifeTimer > 0) {
			lifeTimer--;
		} else if (lifeTimer == 0) {
			Destroy (this.gameObject);
		}
	}
}
