/*
 * Fires while GameControl.canShoot is set. Update starts one Shooting coroutine, which keeps
 * spawning shots at bulletSpawn in the hero's facing until GameControl.shootTimer is no longer
 * positive. Gun level 1 fires one bullet every 0.25 s, level 2 fires two bullets side by side
 * every 0.2 s, and level 3 and up fires a firebomb every 0.66 s.
 */
using UnityEngine;
using System.Collections;

public class PlayerShoot : MonoBehaviour {

    public GameObject bullet;
    public GameObject bulletSpawn;
    public GameObject firebomb;
    /// <summary>
    /// shootingRoutines is 1 while a Shooting coroutine is running, so Update never starts a
    /// second one.
    /// </summary>
    private int shootingRoutines = 0;
	
	// Update is called once per frame
	void Update () {
        if (GameControl.canShoot && shootingRoutines == 0) {
            shootingRoutines = 1;
            StartCoroutine("Shooting");
        }
	}

    IEnumerator Shooting() {
        while (GameControl.shootTimer > 0)
        {
            GameObject shot;
            switch (GameControl.shootLevel) {
                case 1:
                    Instantiate(bullet, bulletSpawn.transform.position, transform.rotation);
                    yield return new WaitForSeconds(0.25f);
                    break;
                case 2:
                    shot = Instantiate(bullet, bulletSpawn.transform.position, transform.rotation) as GameObject;
                    // Translate works in local space, so the two bullets sit 1.05 units to either
                    // side of the spawn point, across the hero's facing.
                    shot.transform.Translate(-1.05f, 0, 0);
                    shot = Instantiate(bullet, bulletSpawn.transform.position, transform.rotation) as GameObject;
                    shot.transform.Translate(1.05f, 0, 0);
                    yield return new WaitForSeconds(0.2f);
                    break;
                case 3:
                default:
                    Instantiate(firebomb, bulletSpawn.transform.position, transform.rotation);
                    yield return new WaitForSeconds(0.66f);
                    break;
            }
        }
        shootingRoutines = 0;
    }
}
