/*
 * Keeps one frame showing battery and money across scene loads. In the main menu it slides from z
 * 65 toward 42 by one unit per frame. In Workshop it sits at 42, and in any other scene it
 * destroys itself. While active, it refreshes the battery text, meter height and money every
 * frame.
 */
using UnityEngine;

public class BlackFrame : MonoBehaviour {
	private static GameObject blackFrame; //if this isn't static, each time the app is restarted it will spawn a black frame

	void Awake() {
		DontDestroyOnLoad (this.gameObject); //prevents black frame from unloading between levels
		// A copy loaded with a later scene destroys itself. After the kept frame is destroyed,
		// Unity reports the field as false, so a new frame can take over.
		if (blackFrame) {
			Destroy(this.gameObject);
		} else {
			blackFrame = this.gameObject;
		}
	}

	void Start () {
		Vector3 pos = transform.position;
		pos.z = 65;
		transform.position = pos;
	}

	void Update () {
		if (Application.loadedLevelName == "_Main Menu") {
			gameObject.SetActive (true);
			if(transform.position.z > 42 && gameObject.activeInHierarchy == true) {
				transform.position -= new Vector3(0,0,1);
			}
		} else if (Application.loadedLevelName == "Workshop") {
			gameObject.SetActive (true);
			Vector3 pos = transform.position;
			pos.z = 42;
			transform.position = pos;
		} else {
			Destroy (this.gameObject);
		}

		if (gameObject.activeInHierarchy == true) {
		
			Transform batteryIcon = transform.Find ("BatteryIcon");
			Transform child = batteryIcon.Find ("BatteryPct");
			child.gameObject.GetComponent<TextMesh> ().text = "" + GameControl.battery + " %";
			child = batteryIcon.Find ("Meter");
			// The meter height is battery over 100, so 40 gives 0.4.
			child.localScale = new Vector3 (1, GameControl.battery / 100, 1);

			Transform moneyIcon = transform.Find ("MoneyIcon");
			child = moneyIcon.Find ("Money");
			child.gameObject.GetComponent<TextMesh> ().text = "" + GameControl.money;
		}
	}
}
