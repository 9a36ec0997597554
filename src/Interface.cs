using UnityEngine;

public class Interface : MonoBehaviour {

	public GameObject heart;
	
	void Start () {
		for (int i=0; i<GameControl.lives; i++) {
			GameObject heart = Instantiate(this.heart, new Vector3(-41.5f + i*5.5f, 16, -33), Quaternion.identity) as GameObject;
			heart.name = "heart " + (i+1);
		}
	}
	
	void Update () {
	//health is displayed manually in GameControl.cs when the player collides
	}
}
