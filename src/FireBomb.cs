/*
 * Flies a fire bomb forward at 50 units per second while it leaves smoke puffs. When it hits a
 * wall or an "Enemy"-tagged object, it replaces itself with an explosion and a ring of bullets.
 */
using UnityEngine;
using System.Collections;

public class FireBomb : MonoBehaviour {

    public GameObject smoke;
    public GameObject explosion;
    public GameObject player;
    public GameObject atomPart;
    public GameObject bullet;

	// Use this for initialization
	void Start () {
	    name = "FireBomb";
        StartCoroutine("Effects");
        Physics.IgnoreCollision(GetComponent<Collider>(), GameObject.Find("insPlayer").GetComponent<Collider>());
    }

    // Update is called once per frame
    void Update () {
        transform.Translate(Vector3.forward * 50 * Time.deltaTime);
    }

    void OnCollisionEnter(Collision other)
    {
        string colName = other.gameObject.name;
        if(colName.Contains("wall") || other.gameObject.CompareTag("Enemy"))
        {
            GameObject explode = Instantiate(explosion, transform.position, transform.rotation) as GameObject;
            explode.transform.Rotate(90, 0, 0);
            explode.name = "FireBomb_Explosion";
            // Sixteen bullets at 22.5 degree steps, from 0 to 337.5, cover a full circle. Stopping
            // at 22.5*15 keeps the last bullet short of 360, so none overlaps the first.
            for(float i = 0; i <= 22.5f*15; i += 22.5f)
            {
                GameObject Bullet = Instantiate(bullet, transform.position, Quaternion.Euler(0, i, 0)) as GameObject;
                Bullet.name = "bullet";
                Bullet.GetComponent<BulletMove>().moveSpeed = 50;
            }
            DestroyObject(gameObject);
        } else if(colName == "insPlayer")
        {
            Debug.Log("FireBomb collided with player!");
        }
    }

    /// <summary>
    /// Spawns a smoke puff every 0.05 seconds by restarting itself by name. The chain ends when the
    /// bomb is destroyed.
    /// </summary>
    IEnumerator Effects()
    {
        Instantiate(smoke, transform.position, Quaternion.Euler(270, 0, 0));
        yield return new WaitForSeconds(0.05f);
        StartCoroutine("Effects");
    }
}
