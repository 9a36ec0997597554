/*
 * Drives the gun row in the shop. ShootLevel1..N children are switched on to match
 * GameControl.shootLevel. Hovering spawns an info frame describing the next gun level, which
 * follows the cursor until the pointer leaves.
 */
using UnityEngine;

public class ShootLevel : MonoBehaviour {
	
	public GameObject mouseOverInfoFrame;
	private TextMesh description;
	private GameObject moifObj;
	private Vector3 camPos;
	private string[] descText;
	// Use this for initialization
	void Start () {
		descText = new string[GameControl.shootLevelMax];

		// Each text names the level it leads to: descText[n-1], shown at level n, names level n+1.
		descText[0] = "<b>Next Gun Level: 2</b>" +
					  "\nFires two bullets at once." +
					  "\nHigher fire rate.";
		
		descText[1] = "<b>Next Gun Level: 3</b>" +
					  "\nFires bombs that explode when" +
					  "\nthey touch something, also" +
					  "\ndamaging any enemy caught in" +
					  "\nthe explosion blast area." +
					  "\nAlso fires bullets in" +
					  "\nall directions when exploding.";
		
		descText[2] = "<b>Next Gun Level: 4</b>" +
					  "\n???";
		
		descText[3] = "<b>Next Gun Level: 5</b>" +
					  "\n???";
		
		descText[4] = "<b>Gun is at max level.</b>";

		// Every level marker is hidden first, and Update then turns on the first shootLevel of
		// them each frame.
		for (int i = 1; i <= GameControl.shootLevelMax; i++) {
			Transform sl = transform.Find("ShootLevel"+i);
			sl.gameObject.SetActive (false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		camPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		
		for (int i = 1; i <= GameControl.shootLevel; i++) {
			Transform sl = transform.Find("ShootLevel"+i);
			if (!sl.gameObject.activeInHierarchy) {
				sl.gameObject.SetActive (true);
			}
		}

		if (moifObj != null) {
			// Only x and z follow the cursor; y stays at 30.
			moifObj.transform.position = new Vector3(camPos.x, 30, camPos.z);
			
		}
	}
	
	void OnMouseEnter() {
		if (moifObj == null) {
			
			moifObj = Instantiate(mouseOverInfoFrame, new Vector3(camPos.x, 30, camPos.z), Quaternion.Euler(-90f, 180f, 0)) as GameObject;
			
			description = moifObj.transform.Find ("Text").GetComponent<TextMesh>();
			// Level n shows descText[n-1]. At level 5, index 4 gives the max-level line.
			description.text = descText[GameControl.shootLevel-1];

			// Level 2 shows descText[1], the seven-line bomb text. Only that case sets the font
			// size to 90; other levels keep the prefab's size.
			if (GameControl.shootLevel == 2) {
				description.fontSize = 90;
			}
		}
	}
	
	void OnMouseExit() {
		if (moifObj != null) {
			Destroy(moifObj);
			moifObj = null;
			description = null;
		}
	}
}
