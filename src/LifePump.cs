/*
 * Runs an extra-life pickup: after its spawn animation it beats until "insPlayer" touches it, then
 * adds one life, plays the pickup animation and fades out.
 */
using UnityEngine;

public class LifePump : MonoBehaviour {

    bool pickedUp = false;

    int fadeTimer = 10;

	// Use this for initialization
	void Start () {
        GetComponent<Animation>().Play("LifeSpawn");
    }

    // Update is called once per frame
    void Update () {
        if (!GetComponent<Animation>().IsPlaying("LifeSpawn") && !pickedUp)
        {
            GetComponent<Animation>().CrossFade("LifeBeat");
        }
        if (GetComponent<Animation>().IsPlaying("LifePickUp"))
        {
            if (fadeTimer > 0)
            {
                fadeTimer--;
            }
            else if (fadeTimer == 0) {
                // After a 10-frame pause, alpha drops 0.033 per frame. Starting from full alpha,
                // it reaches 0.045 in 29 frames and the pickup is destroyed.
                GetComponent<MeshRenderer>().material.color -= new Color(0, 0, 0, 0.033f);
                if (GetComponent<MeshRenderer>().material.color.a <= 0.045)
                {
                    Destroy(gameObject);
                }
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if((other.gameObject.name == "insPlayer") && !pickedUp)
        {
            GetComponent<Animation>().CrossFade("LifePickUp");
            // pickedUp stops repeated triggers from adding a second life and keeps the beat
            // animation from taking over again.
            pickedUp = true;
            GameControl.AddLife();
        }
    }
}
