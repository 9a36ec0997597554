/*
 * A shop button that raises GameControl.charLevel. A click is accepted only below charLevelMax and
 * with enough money, and it pays costUpgradeCharacter[charLevel - 1] immediately. Halfway through
 * the "Push" clip, Update raises the level, spawns a level-up effect at the matching child of
 * levelFrame, and shows the next cost. At the top level, hover tinting stops and Update keeps the
 * button grey.
 */
using UnityEngine;

public class UpgradeCharacter : MonoBehaviour {
    
	private Animation anim;
	private bool clicked;
	public GameObject levelFrame;
	public GameObject levelUpEffect;
	private Renderer colorRend;
    private TextMesh cost;
    
	// Use this for initialization
	void Start ()
    {
		anim = GetComponent<Animation>();
		colorRend = transform.Find("Button").GetComponent<Renderer>();
		colorRend.materials[1].color = new Color { r = 0.8f, g = 0.0f, b = 0.0f, a = 1.0f };
        cost = transform.Find("Cost/Text").gameObject.GetComponent<TextMesh>();
	}

	void OnMouseEnter()
	{
		if(GameControl.charLevel < GameControl.charLevelMax)
		{
			colorRend.materials[1].color = new Color { r = 1.0f, g = 0.33f, b = 0.33f, a = 1.0f };
		}
	}

	void OnMouseExit()
	{
		if(GameControl.charLevel < GameControl.charLevelMax)
		{
			colorRend.materials[1].color = new Color { r = 0.8f, g = 0.0f, b = 0.0f, a = 1.0f };
		}
	}
	
	void OnMouseDown()
	{
		// The cost table is indexed by charLevel - 1, so level 1 pays costUpgradeCharacter[0]. The
		// !clicked check stops a second payment before the pending upgrade is applied.
		if(!clicked && GameControl.charLevel < GameControl.charLevelMax && GameControl.money >= GameControl.costUpgradeCharacter[GameControl.charLevel - 1])
		{
			anim.Play("Push");
			anim["Push"].speed = 3f;
			clicked = true;

			// Money is taken at click time using the old level's index, while the level itself
			// rises later in Update.
			GameControl.money -= GameControl.costUpgradeCharacter[GameControl.charLevel - 1];
		}
	}

	// Update is called once per frame
	void Update ()
    {
		if(clicked && anim["Push"].time >= anim["Push"].length / 2)
		{
			clicked = false;
			GameControl.charLevel += 1;

			// Looks up the frame child for the new level, e.g. "level2" after upgrading from level
			// 1.
			Transform newLevel = levelFrame.transform.Find("level" + GameControl.charLevel);

			GameObject fxTemp = Instantiate(levelUpEffect, newLevel.position, Quaternion.Euler(-90f,0f,0f)) as GameObject;
			Vector3 fxpos = fxTemp.transform.position;
			fxpos.y = 4f;
			fxTemp.transform.position = fxpos;

			// The next price is shown only below the maximum; after reaching level 2, for example,
			// it shows costUpgradeCharacter[1].
			if(GameControl.charLevel < GameControl.charLevelMax)
            {
                cost.text = string.Empty + GameControl.costUpgradeCharacter[GameControl.charLevel - 1];
            }
		}

		// Checked every frame, so the button stays grey however the maximum level was reached.
		if(GameControl.charLevel == GameControl.charLevelMax)
		{
			colorRend.materials[1].color = new Color { r = 0.3f, g = 0.3f, b = 0.3f, a = 1.0f };
			colorRend.materials[0].color = new Color { r = 0.5f, g = 0.5f, b = 0.5f, a = 1.0f };
		}
	}
}
