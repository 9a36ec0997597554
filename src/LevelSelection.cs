/*
 * Holds the selected level's name and description. Start sets them to "Tarantula Forest" and its
 * text, replacing any inspector values.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour {

    public string currentLevel, description;

	// Use this for initialization
	void Start () {
        currentLevel = "Tarantula Forest";
        description = "Difficulty: Easy\t\tEnemies: Tarantula (Speed 10, 1 Health), Monstertula (Speed 7.5, 3 Health)";
    }

    // Update is called once per frame
    void Update () {
	
	}
}
