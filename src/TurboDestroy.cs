using UnityEngine;

public class TurboDestroy : MonoBehaviour {

	void Update () {
		if(transform.gameObject.GetComponent<ParticleSystem>().isStopped)
		{
			Destroy(transform.gameObject);
		}
	}
}
