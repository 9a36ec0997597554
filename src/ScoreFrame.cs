/*
 * Rewrites the attached TextMesh every frame with the current GameControl.score.
 */
using UnityEngine;

public class ScoreFrame : MonoBehaviour {

	private TextMesh text;

	// Use this for initialization
	void Start () {
		text = GetComponent<TextMesh>();
	}
	
	// Update is called once per frame
	void Update () {
		text.text = "Score: " + GameControl.score;
	}
}
