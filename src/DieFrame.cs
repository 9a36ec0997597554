/*
 * Fills the death screen's score and highest-combo values from GameControl once at start, so later
 * changes to those values are not shown.
 */
using UnityEngine;

public class DieFrame : MonoBehaviour {

    private TextMesh score;
    private TextMesh combo;

	// Use this for initialization
	void Start () {
        score = transform.Find("DieScore/Value").GetComponent<TextMesh>();
        combo = transform.Find("DieCombo/Value").GetComponent<TextMesh>();
        score.text = "" + GameControl.score;
        combo.text = "" + GameControl.highestCombo;
	}
}
