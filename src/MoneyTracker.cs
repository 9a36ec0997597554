/*
 * Shows how much money has been gained since this object started: 120 at start and 135 now
 * displays 15. The "Money" child is looked up again every frame.
 */
using UnityEngine;

public class MoneyTracker : MonoBehaviour {

    private int startMoney;
    private int currentMoney;
    private int diffMoney;

	// Use this for initialization
	void Start () {
        startMoney = GameControl.money;
	}
	
	// Update is called once per frame
	void Update () {
        currentMoney = GameControl.money;
        diffMoney = currentMoney - startMoney;
        GameObject money = transform.Find("Money").gameObject;
        TextMesh moneyText =  money.GetComponent<TextMesh>();
        moneyText.text = "" + diffMoney;
	}
}
