/*
 * Collects energy spheres that collide with this object: each sphere adds score and money, feeds
 * GameControl.Combo, shows a floating score text and starts its own shrink. White spheres also
 * spawn an enemy, a replacement white sphere and sometimes a booster sphere or an extra life. Red,
 * green and blue spheres refill the shoot, turbo or shield timer, and gold ones release a
 * supernova. boosterSphereCount rises in SpawnPowerUp and falls on each booster pickup, so it
 * tracks booster spheres on the field.
 */
using UnityEngine;

public class EnergySpheres_pickup : MonoBehaviour {

    public GameObject whiteSphere, redSphere, greenSphere, blueSphere, goldSphere;
    public GameObject life, shieldLevel1, shieldLevel2, shieldLevel3;
    public GameObject supernova, scoreText;
    /// <summary>
    /// These are the spawn area bounds: x between -70 and 70 and z between -26 and 43. Every sphere
    /// and life spawns there at height 0.3.
    /// </summary>
    private float spawnX1 = -70.0f, spawnX2 = 70.0f, spawnZ1 = 43.0f, spawnZ2 = -26.0f;
           
    void OnCollisionEnter(Collision es)
    {
        // Spheres are told apart by the names this class gives them when they spawn, so a sphere
        // with any other name is ignored.
        if (es.gameObject.name == "ES_White")
        {
            GameObject score = Instantiate(scoreText, transform.position, Quaternion.Euler(90, 0, 0))as GameObject;
            score.GetComponent<TextMesh>().text = "+1";
            Vector3 pos = score.transform.position;
            // The score text is placed at height 20, well above the 0.3 height used for spheres.
            pos.y = 20.0f;
            score.transform.position = pos;
            GameControl.score++;
            GameControl.money++;
            GameControl.Combo(es.gameObject);
            // Disabling the collider first stops the same sphere from being counted again while
            // its halo fades out.
            es.gameObject.GetComponent<SphereCollider>().enabled = false;
            es.gameObject.GetComponent<ES_Scr>().shrink = true;
            SpawnEnemy(1,1);

            // have random chance to spawn power up for each use
            float chance = Random.Range(0, 100);
            if(chance >= 75 && GameControl.enemyCount >= 5 && GameControl.boosterSphereCount < 4)
            {
                SpawnPowerUp();
                Debug.Log("Energy booster sphere spawned out of luck!");
            }
            
            // A new white sphere always replaces the collected one, so the number of white spheres
            // on the field stays constant.
            GameObject ES_white = Instantiate(whiteSphere, new Vector3(Random.Range(spawnX1, spawnX2), 0.3f, Random.Range(spawnZ1, spawnZ2)), transform.rotation) as GameObject;
            ES_white.name = "ES_White";

            chance = Random.Range(0, 100);
            // Only 98 and 99 pass, a 2 percent chance of an extra life per white sphere.
            if(chance >= 97.5f)
            {
                GameObject LifePickup = Instantiate(life, new Vector3(Random.Range(spawnX1, spawnX2), 0.3f, Random.Range(spawnZ1, spawnZ2)), Quaternion.identity) as GameObject;
                LifePickup.name = "Life";
            }
        }
        else if (es.gameObject.name == "ES_Red")
        {
            es.gameObject.GetComponent<SphereCollider>().enabled = false;
            es.gameObject.GetComponent<ES_Scr>().shrink = true;
            GameObject score = Instantiate(scoreText, transform.position, Quaternion.Euler(90, 0, 0)) as GameObject;
            score.GetComponent<TextMesh>().text = "+2";
            Vector3 pos = score.transform.position;
            pos.y = 20.0f;
            score.transform.position = pos;
            GameControl.score = GameControl.score + 2;
            GameControl.money++;
            GameControl.Combo(es.gameObject);
            GameControl.boosterSphereCount -= 1;
            // The flag is set only if needed, but the timer is refilled to the maximum either way,
            // so a second red sphere resets the time left to full rather than adding to it.
            if (!GameControl.canShoot)
            {
                GameControl.canShoot = true;
            }
            GameControl.shootTimer = GameControl.boosterTimerMax;
        }
        else if (es.gameObject.name == "ES_Green")
        {
            es.gameObject.GetComponent<SphereCollider>().enabled = false;
            es.gameObject.GetComponent<ES_Scr>().shrink = true;
            GameObject score = Instantiate(scoreText, transform.position, Quaternion.Euler(90, 0, 0)) as GameObject;
            score.GetComponent<TextMesh>().text = "+2";
            Vector3 pos = score.transform.position;
            pos.y = 20.0f;
            score.transform.position = pos;
            GameControl.score = GameControl.score + 2;
            GameControl.money++;
            GameControl.Combo(es.gameObject);
            GameControl.boosterSphereCount -= 1;
            if (!GameControl.turbo)
            {
                GameControl.turbo = true;
            }
            GameControl.turboTimer = GameControl.boosterTimerMax;
        }
        else if (es.gameObject.name == "ES_Blue")
        {
            es.gameObject.GetComponent<SphereCollider>().enabled = false;
            es.gameObject.GetComponent<ES_Scr>().shrink = true;
            GameObject score = Instantiate(scoreText, transform.position, Quaternion.Euler(90, 0, 0)) as GameObject;
            score.GetComponent<TextMesh>().text = "+2";
            Vector3 pos = score.transform.position;
            pos.y = 20.0f;
            score.transform.position = pos;
            GameControl.score = GameControl.score + 2;
            GameControl.money++;
            GameControl.Combo(es.gameObject);
            GameControl.boosterSphereCount -= 1;
            // A shield object is created only when none is active; otherwise only the timer is
            // refilled. Levels 4 and 5 reuse the level-2 prefab.
            if (!GameControl.shielded)
            {
                GameObject shield = null;
                if (GameControl.shieldLevel == 1) {
                    shield = Instantiate(shieldLevel1, transform.position, Quaternion.Euler(90, 0, 0)) as GameObject;
                    GameControl.shieldObj = shieldLevel1;
                }
                else if (GameControl.shieldLevel == 2) {
                    shield = Instantiate(shieldLevel2, transform.position, Quaternion.Euler(90, 0, 0)) as GameObject;
                    GameControl.shieldObj = shieldLevel2;
                }
                else if (GameControl.shieldLevel == 3) {
                    shield = Instantiate(shieldLevel3, transform.position, Quaternion.Euler(90, 0, 0)) as GameObject;
                    GameControl.shieldObj = shieldLevel3;
                }
                else if (GameControl.shieldLevel == 4) {
                    shield = Instantiate(shieldLevel2, transform.position, Quaternion.Euler(90, 0, 0)) as GameObject;
                }
                else if (GameControl.shieldLevel == 5) {
                    shield = Instantiate(shieldLevel2, transform.position, Quaternion.Euler(90, 0, 0)) as GameObject;
                }
                // Parenting keeps the shield on this object as it moves, and shieldObj ends up
                // pointing at the spawned instance.
                shield.transform.parent = this.transform;
                GameControl.shielded = true;
                GameControl.shieldObj = shield;
            }
            GameControl.shieldTimer = GameControl.boosterTimerMax;
        }
        else if (es.gameObject.name == "ES_Gold")
        {
            es.gameObject.GetComponent<SphereCollider>().enabled = false;
            es.gameObject.GetComponent<ES_Scr>().shrink = true;
            GameObject score = Instantiate(scoreText, transform.position, Quaternion.Euler(90, 0, 0)) as GameObject;
            score.GetComponent<TextMesh>().text = "+3";
            Vector3 pos = score.transform.position;
            pos.y = 20.0f;
            score.transform.position = pos;
            GameControl.score = GameControl.score + 3;
            GameControl.money++;
            GameControl.Combo(es.gameObject);
            GameControl.boosterSphereCount -= 1;
            // The supernova appears where the gold sphere was, not at this object.
            GameObject nova = Instantiate(supernova, es.transform.position, Quaternion.Euler(90, 0, 0)) as GameObject;
            nova.name = "supernova";
        }
    }

    /// <summary>
    /// Only the "GrassLevel" scene spawns enemies; in any other scene the call does nothing. The
    /// spawn runs as a coroutine on this object.
    /// </summary>
    void SpawnEnemy(int type, int count)
    {
        if(Application.loadedLevelName == "GrassLevel")
        {
            StartCoroutine(GrassLevel.SpawnEnemy(type, count));
        }
    }

    /// <summary>
    /// Picks a booster colour from an integer 0 to 99: 0 to 31 is red (32 percent), 32 to 62 is
    /// green and 63 to 93 is blue (31 percent each), and 94 to 99 is gold (6 percent).
    /// </summary>
    public void SpawnPowerUp()
    {
        float spawnType = Random.Range(0, 100);

        if (spawnType >= 0.0f && spawnType <= 31.0f)
        {
            GameObject ES_red = Instantiate(redSphere, new Vector3(Random.Range(spawnX1, spawnX2), 0.3f, Random.Range(spawnZ1, spawnZ2)), transform.rotation) as GameObject;
            ES_red.name = "ES_Red";
        }
        else if (spawnType > 31.0f && spawnType <= 62.0f)
        {
            GameObject ES_green = Instantiate(greenSphere, new Vector3(Random.Range(spawnX1, spawnX2), 0.3f, Random.Range(spawnZ1, spawnZ2)), transform.rotation) as GameObject;
            ES_green.name = "ES_Green";
        }
        else if (spawnType > 62.0f && spawnType <= 93.0f)
        {
            GameObject ES_blue = Instantiate(blueSphere, new Vector3(Random.Range(spawnX1, spawnX2), 0.3f,Random.Range(spawnZ1, spawnZ2)), transform.rotation) as GameObject;
            ES_blue.name = "ES_Blue";
        }
        else if (spawnType > 93 && spawnType <= 100)
        {
            GameObject ES_gold = Instantiate(goldSphere, new Vector3(Random.Range(spawnX1, spawnX2), 0.3f, Random.Range(spawnZ1, spawnZ2)), transform.rotation) as GameObject;
            ES_gold.name = "ES_Gold";
        }
        // The count rises by one on every call and is matched by the decrement when a booster
        // sphere is collected.
        GameControl.boosterSphereCount += 1;
    }
}
