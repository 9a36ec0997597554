/*
 * Shows the character level as a row of markers and lifts one marker per level gained. Start finds
 * the children named level1 onward and lowers them to y 0. Update raises the first charLevel
 * markers to y 1. The mouse handlers create, fill and destroy a tooltip that follows the cursor
 * and describes the next upgrade.
 */
using UnityEngine;

public class CharLevel : MonoBehaviour {
	public GameObject mouseOverInfoFrame;
	private TextMesh description;
	private GameObject moifObj;
	private GameObject[] level;
	private Vector3 camPos;
	/// <summary>
	/// Shows lives as maxLives + 1, matching GameControl's rule that lives equal charLevel + 2 at
	/// the next level.
	/// </summary>
	private string descText => "Upgrade your characters level\nto increase your lives!\n\n<b>Next Level: " + (GameControl.charLevel + 1) + "</b>\nLives = " + (GameControl.maxLives + 1);

	void Start () {
		level = new GameObject[GameControl.charLevelMax];
		for (int i=0; i<GameControl.charLevelMax; i++) {
			level [i] = transform.Find ("level" + (i + 1)).gameObject;
			Vector3 pos = level [i].transform.position;
			pos.y = 0;
			level[i].transform.position = pos;
		}
	}

	void Update () {
		camPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		for (int i=0; i<GameControl.charLevel; i++) {
			Vector3 pos = level [i].transform.position;
			pos.y = 1f;
			level[i].transform.position = pos;
		}
		if (moifObj != null) {
			moifObj.transform.position = new Vector3(camPos.x, 30, camPos.z);
		}
	}
	
	void OnMouseEnter() {
		if (moifObj == null) {
			moifObj = Instantiate (mouseOverInfoFrame, new Vector3(camPos.x, 30, camPos.z), Quaternion.Euler (-90, 180, 0)) as GameObject;
			description = moifObj.transform.Find("Text").GetComponent<TextMesh>();
		}
		// The text is set only on entry, so it stays the same while the mouse remains over the
		// object.
		if (GameControl.charLevel < GameControl.charLevelMax) {
			description.text = descText;
		} else {
			description.text = "<b>Your character is at\nmax level!</b>";
		}
	}
	
	void OnMouseExit() {
		if (moifObj != null) {
			Destroy (moifObj);
			moifObj = null;
			description = null;
		}
	}
}
