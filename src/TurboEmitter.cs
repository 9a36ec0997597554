/*
 * While GameControl.turbo is set and the left mouse button is held, spawns the turbo prefab at a
 * fixed frame interval.
 */
using UnityEngine;

public class TurboEmitter : MonoBehaviour {
	
	public GameObject turbo;
	public float timeSeconds = 0.1f;
	private float timer;
	private float count;
	
	void Start () {
		// The interval counts frames, not seconds: 60 * 0.1 = 6, so count falls from 6 to 0 over
		// six frames and the seventh frame spawns and resets.
		timer = 60 * timeSeconds;
		count = timer;
	}
	
	void Update () {
		if(GameControl.turbo && Input.GetMouseButton(0))
		{
			if(count > 0)
			{
				count -= 1;
			}
			else if(count <= 0)
			{
				count = timer;
				Instantiate(turbo,transform.position, Quaternion.Euler(-90f,180f,0f));
			}
		}
	}
}
