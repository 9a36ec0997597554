/*
 * Gives this arrow button hover and click feedback: its second material is green, turns lighter
 * green while hovered, and a click plays "ArrowClick" at triple speed.
 */
using UnityEngine;

public class LevelPrev : MonoBehaviour {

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
        // The flag resets at the animation's halfway point, so each click sets it only until then.
        if (clicked && anim["ArrowClick"].time >= anim["ArrowClick"].length/2)
        {
            clicked = false;
        }
	}
}
