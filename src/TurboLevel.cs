/*
 * Drives the turbo row in the shop. TurboLevel1..N markers are shown up to GameControl.turboLevel.
 * Hovering spawns a cursor-following info frame for the next turbo level, which is destroyed on
 * exit.
 */
using UnityEngine;

public class TurboLevel : MonoBehaviour {
	
	public GameObject mouseOverInfoFrame;
	private TextMesh description;
	private GameObject moifObj;
	private Vector3 camPos;
	private string[] descText;	
	// Use this for initialization
	void Start () {
		descText = new string[GameControl.turboLevelMax];
		
		// Each text names the level it leads to: descText[n-1], shown at level n, names level n+1.
		descText[0] = "<b>Next Turbo Level: 2</b>" +
					  "\n????";
		
		descText[1] = "<b>Next Turbo Level: 3</b>" +
					  "\n????";
		
		descText[2] = "<b>Next Turbo Level: 4</b>" +
					  "\n????";
		
		descText[3] = "<b>Next Turbo Level: 5</b>" +
					  "\n????";
		
		descText[4] = "<b>Turbo is at max level.</b>";
		
		// Hides every marker up front; Update reveals the first turboLevel of them, including ones
		// bought later.
		for (int i = 1; i <= GameControl.turboLevelMax; i++) {
			Transform sl = transform.Find("TurboLevel"+i);
			sl.gameObject.SetActive (false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		camPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		
		for (int i = 1; i <= GameControl.turboLevel; i++) {
			Transform sl = transform.Find("TurboLevel"+i);
			if (!sl.gameObject.activeInHierarchy) {
				sl.gameObject.SetActive (true);
			}
		}
		
		if (moifObj != null) {
			// The frame follows the cursor's x and z at a fixed height of 30.
			moifObj.transform.position = new Vector3(camPos.x, 30, camPos.z);
			
		}
	}
	
	void OnMouseEnter() {
		if (moifObj == null) {
			
			moifObj = Instantiate(mouseOverInfoFrame, new Vector3(camPos.x, 30, camPos.z), Quaternion.Euler(-90f, 180f, 0)) as GameObject;
			
			description = moifObj.transform.Find ("Text").GetComponent<TextMesh>();
			// Reads descText[turboLevel-1]; at level 5 this is index 4, the max-level text.
			description.text = descText[GameControl.turboLevel-1];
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
