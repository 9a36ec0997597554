/*
 * Runs a 3D menu button that tints its "Button" child on hover and plays "Push" at triple speed on
 * click. It then tells the "SceneTrans" object's SceneTransition to load the "Workshop" scene.
 */
using UnityEngine;

public class ButtonStore : MonoBehaviour {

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
        // The hand-off waits until the push animation is halfway through. Clearing the flag first
        // means the transition is requested only once per click.
        if (clicked && anim["Push"].time >= anim["Push"].length/2) {
            clicked = false;
            GameObject sceneTrans = GameObject.Find("SceneTrans");
            sceneTrans.GetComponent<SceneTransition>().active = true;
            sceneTrans.GetComponent<SceneTransition>().levelToLoad = "Workshop";
        }
    }
}
