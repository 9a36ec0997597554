/*
 * Draws a flickering beam from the player to a target with a LineRenderer and destroys itself
 * after 30 frames.
 */
using UnityEngine;

public class LightningBeam : MonoBehaviour {
	public GameObject target;
	GameObject player;
	Renderer rend;
	int lifeTime;
	int frameCount;

	void Start () {
		player = GameObject.Find ("insPlayer");
		rend = GetComponent<Renderer>();
		lifeTime = 30;
		frameCount = 0;
	}

	void Update () {
		lifeTime--;
		frameCount++;
		if (lifeTime < 1) {
			Destroy (gameObject);
		}
		// Every second frame the texture is flipped vertically to make it flicker.
		if (frameCount == 2) {
			Vector2 currTex = rend.material.mainTextureScale;
			if (currTex.y == 1f) {
				currTex.y = -1f;
			} else if (currTex.y == -1f) {
				currTex.y = 1f;
			}
			rend.material.mainTextureScale = currTex;
			frameCount = 0;
		}
		GetComponent<LineRenderer>().SetPosition(0, player.transform.position);
		// Without a target, only the start point keeps following the player.
		if (target == null) {
			return;
		}
		GetComponent<LineRenderer>().SetPosition(1, target.transform.position);
		Vector2 ctex = rend.material.mainTextureScale;
		// Tiling follows the beam's length so the texture keeps its size; a 60-unit beam repeats
		// it twice.
		ctex.x = Vector3.Distance (player.transform.position, target.transform.position) / 30;
		rend.material.mainTextureScale = ctex;
	}
}
