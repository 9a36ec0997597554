/*
 * Gives this arrow button its feedback: the second material is green, turns lighter green under
 * the mouse, and a click plays "ArrowClick" at triple speed.
 */
using UnityEngine;

public class LevelNext : MonoBehaviour {

    private Animation anim;
    private bool clicked = false;
    private Renderer colorRend;

	// Use this for initialization
	void Start () {
        anim = GetComponent<Animation>();
        colorRend = GetComponent<Renderer>();
        colorRend.materials[1].color = new Color(0, 1, 0);
	}

    void OnMouseEnter()
    {
        colorRend.materials[1].color = new Color(0.5f, 1f, 0.5f);
    }

    void OnMouseExit()
    {
        colorRend.materials[1].color = new Color(0, 1, 0);
    }

    void OnMouseDown()
    {
        anim.Play("ArrowClick");
        anim["ArrowClick"].speed = 3f;
        clicked = true;
    }
	
	// Update is called once per frame
	void Update () {
        // The click flag clears once the animation is halfway through, so a later click can set it
        // again.
        if (clicked && anim["ArrowClick"].time >= anim["ArrowClick"].length/2)
        {
            clicked = false;
        }
	}
}
