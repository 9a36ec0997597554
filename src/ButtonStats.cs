/*
 * Runs a 3D menu button whose child "Button" is dark red, turns lighter red under the mouse, and
 * plays the "Push" animation at triple speed when clicked.
 */
using UnityEngine;

public class ButtonStats : MonoBehaviour {

    private Animation anim;
    private bool clicked = false;
    private Renderer colorRend;

	// Use this for initialization
	void Start () {
        anim = GetComponent<Animation>();
        colorRend = transform.Find("Button").GetComponent<Renderer>();
        colorRend.material.color = new Color(0.8f, 0f, 0f);
	}

    void OnMouseEnter()
    {
        colorRend.material.color = new Color(1f, 0.33f, 0.33f);
    }

    void OnMouseExit()
    {
        colorRend.material.color = new Color(0.8f, 0f, 0f);
    }

    void OnMouseDown()
    {
        anim.Play("Push");
        anim["Push"].speed = 3f;
        clicked = true;
    }

    // Update is called once per frame
    void Update () {
        // The click flag stays set until the push animation has finished playing, and is cleared
        // on the first frame after that.
        if (clicked && !anim.IsPlaying("Push")) {
            clicked = false;
        }
    }
}
