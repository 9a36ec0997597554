/*
 * Writes GameControl.maxLives into the "Lives" text child every frame, so changes to it show at
 * once.
 */
using UnityEngine;

public class CharacterStats : MonoBehaviour {

    private GameObject lives;

	// Use this for initialization
	void Start () {
        lives = transform.Find("Lives").gameObject;
	}
	
	// Update is called once per frame
	void Update () {
        lives.GetComponent<TextMesh>().text = "Lives: " + GameControl.maxLives;
	}
}
