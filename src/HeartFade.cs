/*
 * Fades out the four heart fragments and then destroys the parent object, all driven by one shared
 * frame counter.
 */
using UnityEngine;

public class HeartFade : MonoBehaviour {

    int fadeTimer;

	// Use this for initialization
	void Start () {
        fadeTimer = 90;
	}
	
	// Update is called once per frame
	void Update () {
        for (int i = 1; i <= 4; i++) {
            Transform piece = transform.Find("HeartFragment" + i);
            if (piece.GetComponent<MeshRenderer>().enabled) {
                // The counter drops once per visible fragment each frame, so with all four visible
                // its 90 steps run out in about 23 frames. From 45 down, each step dims the
                // fragment that took it by 0.1 alpha.
                if(fadeTimer > 0) {
                    fadeTimer--;
                    if (fadeTimer <= 45)
                    {
                        piece.GetComponent<MeshRenderer>().material.color -= new Color(0,0,0,0.1f);
                    }
                }
                else if(fadeTimer == 0){
                    Destroy(transform.parent.gameObject);
                }
            }
        }
	}
}
