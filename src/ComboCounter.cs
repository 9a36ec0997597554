/*
 * Rewrites the combo count into this text every frame.
 */
using UnityEngine;

public class ComboCounter : MonoBehaviour {


	void Update () {
		gameObject.GetComponent<TextMesh> ().text = "Combo: " + GameControl.combo;
	}
}
