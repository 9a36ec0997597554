/*
 * Once active is set, the next Update clears it and loads levelToLoad.
 */
using UnityEngine;

public class SceneTransition : MonoBehaviour {
	public bool active;
	public string levelToLoad;

	void Update () {
		if (active) {
			active = false;
			Application.LoadLevel (levelToLoad);
		}
	}
}
