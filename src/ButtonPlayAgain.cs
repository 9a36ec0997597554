/*
 * A blue button that restarts the level being played. Its "Push" animation is on the parent
 * object, and hover switches its second material between dark and lighter blue. Halfway through
 * the push, GameControl.Play must return true before the "SceneTrans" object's SceneTransition is
 * activated.
 */
using UnityEngine;

public class ButtonPlayAgain : MonoBehaviour
{
    private Animation anim;
    private bool clicked;

    private Renderer colorRend;

    // Use this for initialization
    void Start()
    {
        anim = transform.parent.GetComponent<Animation>();
        colorRend = GetComponent<Renderer>();
        colorRend.materials[1].color = new Color { r = 0.05f, g = 0.05f, b = 0.275f, a = 1.0f };
    }

    void OnMouseEnter()
    {
        colorRend.materials[1].color = new Color { r = 0.2f, g = 0.2f, b = 0.7f, a = 1.0f };
    }

    void OnMouseExit()
    {
        colorRend.materials[1].color = new Color { r = 0.05f, g = 0.05f, b = 0.275f, a = 1.0f };
    }

    void OnMouseDown()
    {
        anim.Play("Push");
        clicked = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (clicked && anim["Push"].time >= anim["Push"].length / 2)
        {
            clicked = false;
            if (GameControl.Play())
            {
                GameObject trans = GameObject.Find("SceneTrans");
                trans.GetComponent<SceneTransition>().active = true;
                // Application.loadedLevelName is the name of the scene currently loaded, so the
                // transition reloads the level the player is already in.
                trans.GetComponent<SceneTransition>().levelToLoad = Application.loadedLevelName;
            }
            else
            {
                Debug.Log("Not enough battery!");
            }
        }
    }
}
