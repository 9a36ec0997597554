/*
 * Drives the shield row in the shop. Child objects ShieldLevel1..N are switched on to match
 * GameControl.shieldLevel. Hovering spawns an info frame with the text for the next level, which
 * follows the cursor until the pointer leaves.
 */
using UnityEngine;

public class ShieldLevel : MonoBehaviour {
	
	public GameObject mouseOverInfoFrame;
	private TextMesh description;
	private GameObject moifObj;
	private Vector3 camPos;
	private string[] descText;

	
	// Use this for initialization
	void Start () {
		descText = new string[GameControl.shieldLevelMax];

		// Each text names the level it leads to: descText[n-1], shown at level n, names level n+1.
		descText[0] = "<b>Next Shield Level: 2</b>" +
						"\nLarger shield bubble." +
						"\nAutomatically fires" +
						"\nlightning beams at nearby" +
						"\nenemis!";
		
		descText[1] = "<b>Next Shield Level: 3</b>" +
						"\nLarger shield bubble." +
						"\nLightning beams now" +
						"\nfires at a higher rate and" +
						"\ndistance!";
		
		descText[2] = "<b>Next Shield Level: 4</b>" +
						"\n???";
		
		descText[3] = "<b>Next Shield Level: 5</b>" +
						"\n???";
		
		descText[4] = "<b>Shield is at max level.</b>";

		// All level markers start hidden. Update switches on the first shieldLevel of them each
		// frame, so levels bought later appear too.
		for (int i = 1; i <= GameControl.shieldLevelMax; i++) {
			Transform sl = transform.Find("ShieldLevel"+i);
			sl.gameObject.SetActive (false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		camPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

		for (int i = 1; i <= GameControl.shieldLevel; i++) {
			Transform sl = transform.Find("ShieldLevel"+i);
			if (!sl.gameObject.activeInHierarchy) {
				sl.gameObject.SetActive (true);
			}
		}

		if (moifObj != null) {
			// The frame tracks the cursor's x and z but stays at a fixed world y of 30.
			moifObj.transform.position = new Vector3(camPos.x, 30, camPos.z);

		}
	}
	
	void OnMouseEnter() {
		if (moifObj == null) {
			
			moifObj = Instantiate(mouseOverInfoFrame, new Vector3(camPos.x, 30, camPos.z), Quaternion.Euler(-90f, 180f, 0)) as GameObject;
			
			description = moifObj.transform.Find ("Text").GetComponent<TextMesh>();
			// The text is picked by level minus one: level 1 shows descText[0], and level 5 shows
			// descText[4], the max-level line.
			description.text = descText[GameControl.shieldLevel-1];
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
