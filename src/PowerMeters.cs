/*
 * Draws the shield, shoot and turbo boost meters as bars whose x scale follows the matching
 * GameControl timer. The object's name chooses which timer a bar shows, and any other name leaves
 * the scale unchanged.
 */
using UnityEngine;

public class PowerMeters : MonoBehaviour {

    private Vector3 scale;

	// Use this for initialization
	void Start () {
        scale = transform.localScale;
        // The bar starts empty, so it only grows once a boost is active.
        scale.x = 0;
        transform.localScale = scale;
	}
	
	// Update is called once per frame
	void Update () {
        scale = transform.localScale;
        if (gameObject.name == "shieldMeter")
        {
            if (GameControl.shieldTimer > 0.0f)
            {
                // This is the fraction of the boost left: a timer of 5 against a maximum of 10
                // gives a half-width bar.
                scale.x = (GameControl.shieldTimer / GameControl.boosterTimerMax);
            }
            else
            {
                scale.x = 0;
            }
        }
        else if (gameObject.name == "shootMeter")
        {
            if (GameControl.shootTimer > 0.0f)
            {
                scale.x = (GameControl.shootTimer / GameControl.boosterTimerMax);
            }
            else
            {
                scale.x = 0;
            }
        }
        else if (gameObject.name == "turboMeter")
        {
            if (GameControl.turboTimer > 0.0f)
            {
                scale.x = (GameControl.turboTimer / GameControl.boosterTimerMax);
            }
            else
            {
                scale.x = 0;
            }
        }

        transform.localScale = scale;
	}
}
