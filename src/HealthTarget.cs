/*
 * Places life icons named "life 1", "life 2" and so on above the target each frame. Icons numbered
 * above health are not moved.
 */
using UnityEngine;

public class HealthTarget : MonoBehaviour {

    public GameObject target;
    public int health;

	// Update is called once per frame
	void Update () {
	    if (target != null)
        {
            for(int i = 1; i <= health; i++)
            {
                if (gameObject.name == "life " + i)
                {
                    Vector3 targetPos = target.transform.position;
                    // The x offset is 3 + (1-i)*3, so life 1 sits at x+3, life 2 at x and life 3
                    // at x-3, each 3 up and 6 ahead in z.
                    transform.position = new Vector3(targetPos.x + 3 + ((1-i)*3), targetPos.y + 3, targetPos.z +6);
                }
            }
        }
	}
}
