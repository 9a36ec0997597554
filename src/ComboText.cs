/*
 * On its first frame, sets its TextMesh to "Combo +" followed by val.
 */
using UnityEngine;

public class ComboText : MonoBehaviour {
	public int val;

	void Start () {
		gameObject.GetComponent<TextMesh> ().text = "Combo +" + val;
	}
}
