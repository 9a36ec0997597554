/*
 * A clickable 3D button that tints its child "Button" renderer on hover and plays a sped-up "Push"
 * animation on click. Once that animation is halfway through, it passes targetLevel to the
 * SceneTransition component on the object named "SceneTrans" and activates it. OnMouseDown and
 * Update share the clicked flag, so the scene switch happens in a later frame than the click.
 */
using UnityEngine;

public class ButtonBack : MonoBehaviour {

    private Animation anim;
    private bool clicked;
    private Renderer colorRend;

    public string targetLevel;

	// Use this for initialization
	void Start () {
	    anim = GetComponent<Animation>();
        colorRend = transform.Find("Button").GetComponent<Renderer>();
        colorRend.material.color = new Color { r = 0.8f, g = 0.0f, b = 0.0f, a = 1.0f };
	}

    void OnMouseEnter()
    {
        colorRend.material.color = new Color { r = 1.0f, g = 0.33f, b = 0.33f, a = 1.0f };
    }

    void OnMouseExit()
    {
        colorRend.material.color = new Color { r = 0.8f, g = 0.0f, b = 0.0f, a = 1.0f };
    }
	
    void OnMouseDown()
    {
        anim.Play("Push");
        anim["Push"].speed = 3f;
        clicked = true;
    }

	// Update is called once per frame
	void Update () {
        // Waiting for half the clip's length lets the press be seen before the transition starts,
        // and clearing clicked makes the hand-off happen once per click.
        if(clicked && anim["Push"].time >= anim["Push"].length / 2)
        {
            clicked = false;
            GameObject trans = GameObject.Find("SceneTrans");
            trans.GetComponent<SceneTransition>().active = true;
            trans.GetComponent<SceneTransition>().levelToLoad = targetLevel;
        }
	}
}
