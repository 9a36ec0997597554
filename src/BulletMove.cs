/*
 * Moves a bullet forward at moveSpeed units per second and destroys it when it touches any object
 * whose name contains "wall".
 */
using UnityEngine;

public class BulletMove : MonoBehaviour {

    public float moveSpeed;

    // Use this for initialization
    void Start () {
        name = "bullet";
        Physics.IgnoreCollision(GetComponent<Collider>(), GameObject.Find("insPlayer").GetComponent<Collider>());
    }
	
	// Update is called once per frame
	void Update () {
        transform.Translate(Vector3.forward*moveSpeed*Time.deltaTime);
        Vector3 pos = transform.position;
        // Pinning y to 0.03 keeps the bullet on the play plane whatever its rotation.
        pos.y = 0.03f;
        transform.position = pos;
	}

    void OnCollisionEnter(Collision col)
    {
        string colName = col.gameObject.name;

        if (colName.Contains("wall")) {
            Destroy(gameObject);
        }
        else if(colName == "insPlayer")
        {
            Debug.Log("Bullet collided with player!");
        }
    }
}
