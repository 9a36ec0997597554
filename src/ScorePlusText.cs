/*
 * Animates a floating points label. The font grows by 2 per frame for 15 frames, from 0 to 30. It
 * then holds for 30 frames and loses 0.03 alpha per frame for 30 frames, 0.9 in all, and then
 * destroys itself.
 */
using UnityEngine;

public class ScorePlusText : MonoBehaviour {

	private int spawnTimer;
	private bool spawnDone;
	
	private int fadeTimer;
	private bool fadeDone;

	private TextMesh textMesh;

	// Use this for initialization
	void Start () {
		spawnTimer = 0;
		spawnDone = false;

		fadeTimer = 0;
		fadeDone = false;

		textMesh = gameObject.GetComponent<TextMesh>();
		textMesh.fontSize = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (spawnTimer < 15) {
			textMesh.fontSize += 2;
			spawnTimer++;
		} else {
			spawnDone = true;
			spawnTimer = 15;
		}

		if (spawnDone) {
			if (fadeTimer < 60) {
				if (fadeTimer >= 30) {
					textMesh.color -= new Color (0, 0, 0, 0.03f);
				}
				fadeTimer++;
			} else {
				fadeDone = true;
				fadeTimer = 60;
			}
		}

		if (fadeDone) {
			Destroy(gameObject);
		}
	}
}
