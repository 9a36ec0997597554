/*
 * Ends an explosion: once its animation stops, both particle systems stop emitting, and 30 frames
 * later the object is destroyed so particles still in flight can finish.
 */
using UnityEngine;

public class FBExplosion : MonoBehaviour {

    private Animation anim;
    bool kill;
    int killCounter = 30;

	// Use this for initialization
	void Start () {
        anim = GetComponent<Animation>();
	}
	
	// Update is called once per frame
	void Update () {
	    if(!anim.IsPlaying("FBExplosionAnim"))
        {
            GetComponent<ParticleSystem>().Stop();
            transform.Find("Bursts").GetComponent<ParticleSystem>().Stop();
            kill = true;
        }
        if (kill)
        {
            killCounter--;
            if(killCounter < 1)
            {
                Destroy(gameObject);
            }
        }
	}
}
