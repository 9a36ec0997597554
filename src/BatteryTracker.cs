/*
 * Shows GameControl.battery as a percentage label and as a meter bar whose height scales from the
 * bar's starting size.
 */
using UnityEngine;

public class BatteryTracker : MonoBehaviour {
	private TextMesh value;
	private GameObject meter;
	private Vector3 initScale;

	void Start () {
		value = transform.Find ("Value").GetComponent<TextMesh> ();
		meter = transform.Find ("Meter").gameObject;
		initScale = meter.transform.localScale;
		Vector3 tempChange = meter.transform.localScale;
		// Battery is a float, so the division keeps fractions: battery 50 sets the meter to half
		// its original height.
		tempChange.y = GameControl.battery / 100 * initScale.y;
		meter.transform.localScale = tempChange;
		value.text = "" + GameControl.battery + "%";
	}

	void Update () {
		meter.transform.localScale = new Vector3 (initScale.x, GameControl.battery / 100 * initScale.y, initScale.z);
		value.text = "" + GameControl.battery + "%";
	}
}
