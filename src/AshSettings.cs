/*
 * Lays an ash mark flat at height -0.8 with a random turn, fades it over its last 31 frames, and
 * destroys it after 61 frames.
 */
using UnityEngine;

public class AshSettings : MonoBehaviour {

    private int lifeTime = 60;

	// Use this for initialization
	void Start () {
        // The integer Range excludes its maximum, so the turn is 0 to 358 degrees.
        int angle = Random.Range(0, 359);
        transform.rotation = Quaternion.Euler(-90,0,angle);
        Vector3 pos = transform.position;
        pos.y = -0.8f;
        transform.position = pos;
    }
	
	// Update is called once per frame
	void Update () {
	    if (lifeTime > 0)
        {
            lifeTime--;
            if (lifeTime <= 30)
            {
                GetComponent<Renderer>().material.color -= new Color(0, 0, 0, 0.03f);
            }
        }
        else if(lifeTime == 0)
        {
            Destroy(gameObject);
        }
	}
}
