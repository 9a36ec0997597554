/*
 * Shows a tooltip over the battery that follows the mouse and gives the time to the next 10 units
 * and the clock time when the battery will be full. OnMouseEnter creates the tooltip, Update moves
 * and rewrites it, and OnMouseExit destroys it.
 */
using UnityEngine;
using System;

public class BatteryInfo : MonoBehaviour {
	public GameObject mouseOverInfoFrame;
	private TextMesh description;
	private GameObject moifObj;
	private Vector3 camPos;
	private string descText;

	void Update () {
		camPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);

		// Starts one wait before nextLife and adds one wait for each missing 10 units. For
		// example, battery 70 of 100 adds three waits, which gives nextLife plus two waits.
		long tempTime = GameControl.nextLife - GameControl.waitTime.Ticks;
		for (float i = GameControl.battery; i < GameControl.maxBattery; i=i+10f) {
			tempTime += GameControl.waitTime.Ticks;
		}

		if (moifObj != null) {
			moifObj.transform.position = new Vector3(camPos.x - 18.5f, 30, camPos.z);
			if (description != null) {
				if (GameControl.battery < GameControl.maxBattery) {
					string minutePre = string.Empty;
					string hourPre = string.Empty;
					// Pads the hour and minute with a zero, so 9:05 reads 09:05.
					if (new DateTime(tempTime).Minute < 10) {
						minutePre = "0";
					}
					if (new DateTime(tempTime).Hour < 10) {
						hourPre = "0";
					}
					descText = "<b>Next battery in:</b>\n" + GameControl.batteryTimeRemaining.Minutes + "m " + GameControl.batteryTimeRemaining.Seconds + "s\n\nFull battery at:\n" + hourPre + new DateTime(tempTime).Hour + ":" + minutePre + new DateTime(tempTime).Minute;
				} else {
					descText = "Battery is full!";
				}
				description.text = descText;
			}

		}
		
	}

	void OnMouseEnter() {
		if (moifObj == null) {
			moifObj = Instantiate (mouseOverInfoFrame, new Vector3(camPos.x - 18.5f, 30, camPos.z), Quaternion.Euler (-90, 180, 0)) as GameObject;
			description = moifObj.transform.Find("Text").GetComponent<TextMesh>();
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
