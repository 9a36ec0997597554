/*
 * Animates an energy sphere's halo: first "HaloSpawn", then a looping "HaloAnim". Once shrink is
 * set, it plays "HaloFade" and destroys the sphere 45 frames later.
 */
using UnityEngine;

public class ES_Scr : MonoBehaviour {

    public bool shrink = false;

    int shrinkValue = 45;

	// Use this for initialization
	void Start () {
        GetComponent<Animation>().Play("HaloSpawn");
    }

    // Update is called once per frame
    void Update () {
        if (shrink)
        {
            if (shrinkValue > 0) {
                // The fade starts only on the first shrinking frame, while the counter still holds
                // its start value of 45.
                if(shrinkValue == 45)
                {
                    gameObject.GetComponent<Animation>().Play("HaloFade");
                }
                shrinkValue--;
            } else if (shrinkValue < 1)
            {
                Destroy(gameObject);
            }
        } else if (!GetComponent<Animation>().IsPlaying("HaloSpawn"))
        {
            GetComponent<Animation>().Play("HaloAnim");
        }
    }
}
