/*
 * Gives each child named "bush1" up to the child count a random size from 0.95 to 1.2 and a random
 * turn of 0 to 358 degrees.
 */
using UnityEngine;

public class BushInit : MonoBehaviour {

	// Use this for initialization
	void Start () {
        for (int i = 1; i <= transform.childCount; i++) {
            Transform bush = transform.FindChild("bush" + i);
            float scale = Random.Range(0.95f, 1.2f);
            int dir = Random.Range(0, 359);
            bush.localScale = new Vector3(scale, scale, 1);
            bush.rotation = Quaternion.Euler(270, 0, dir);
        }
	}
}
