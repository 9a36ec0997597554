/*
 * Spawns tarantula and monstertula enemies out of bushes along the left, top and right walls. Two
 * coroutines started in Start each wait their interval and call SpawnEnemy unless the player is
 * dead. Update shortens both intervals as the score passes 500, 1000 and 1500. SpawnEnemy is
 * static and works through static copies of this object's transform and prefabs. It then updates
 * GameControl's enemy counters and may spawn an energy sphere.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class GrassLevel : MonoBehaviour {
	public float spawnTimerTarantula;
	public float spawnTimerMonstertula;
	public GameObject tarantula;
	public GameObject monstertula;
	private static GameObject sTarantula;
	private static GameObject sMonstertula;
	private static Transform sTransform;
	private static GameObject grassLevel;
	
	void Awake() {
		// A second copy destroys itself, so only one set of spawn coroutines runs.
		if (grassLevel) {
			Destroy(this.gameObject);
		} else {
			grassLevel = this.gameObject;
		}
	}
	
	void Start () {
		GameControl.playerDead = false;
		// Each coroutine waits before its first spawn, so the static fields set below are ready
		// before SpawnEnemy reads them.
		StartCoroutine (SpawnTarantula());
		StartCoroutine (SpawnMonstertula());
		sTransform = transform;
		sTarantula = tarantula;
		sMonstertula = monstertula;
	}
	
	void Update () {
		// Below 500 points, the intervals set in the inspector stay in use.
		if (GameControl.score >= 1500) {
			spawnTimerTarantula = 2.5f;
			spawnTimerMonstertula = 11.25f;
		} else if (GameControl.score >= 1000) {
			spawnTimerTarantula = 5;
			spawnTimerMonstertula = 22.5f;
		} else if (GameControl.score >= 500) {
			spawnTimerTarantula = 7.5f;
			spawnTimerMonstertula = 33.75f;
		}
	}

	IEnumerator SpawnTarantula() {
		// The interval is read again on each pass, so a change made by Update applies to the next
		// wait. An interval of 0 or less ends the loop.
		while (spawnTimerTarantula > 0) {
			yield return new WaitForSeconds (spawnTimerTarantula);
			if (!GameControl.playerDead) {
				StartCoroutine(SpawnEnemy(1,1)); //spawn 1 tarantula
			}

		}
	}
	
	IEnumerator SpawnMonstertula() {
		while (spawnTimerMonstertula > 0) {
			yield return new WaitForSeconds (spawnTimerMonstertula);
			if (!GameControl.playerDead) {
				StartCoroutine(SpawnEnemy(2,1)); //spawn 1 monstertula
			}
		}
	}

	public static IEnumerator SpawnEnemy(int type, int count) {
		Transform cWall = sTransform; //currWall
		float side;
		float bush;
		Transform cBush;
		Vector3 pos;
		
		if (type == 1) { //tarantula
			// Random.Range with integers excludes the upper bound, so this gives 1 to 3.
			side = UnityEngine.Random.Range (1, 4); //1 = left, 2 = top, 3 = right
			if (side == 1) { // left wall
				cWall = sTransform.FindChild("bushwall_left");
			} else if (side == 2) { // top wall
				cWall = sTransform.FindChild("bushwall_top");
			} else if (side == 3) { // right wall
				cWall = sTransform.FindChild("bushwall_right");
			}
			
			// Picks one of the wall's children, which the lookup below expects to be named bush1
			// to bushN.
			bush = UnityEngine.Random.Range(1, cWall.childCount + 1);
			cBush = cWall.FindChild("bush" + bush);
			cBush.gameObject.GetComponent<Animation>().Play("BushShake");
			pos = cBush.position;
			// The bush shakes for one second before the enemy appears at its position.
			yield return new WaitForSeconds(1.0f);
			for (int i=1; i<=count; i++) {
				GameObject enemy = Instantiate (sTarantula, pos, Quaternion.identity) as GameObject;
				enemy.name = "tarantula";
				enemy.transform.position += new Vector3(0, 1.15f, 0);
			}
			
		} else if (type == 2) { //monstertula
			side = UnityEngine.Random.Range (1, 4); //1 = left, 2 = top, 3 = right
			if (side == 1) { // left wall
				cWall = sTransform.FindChild("bushwall_left");
			} else if (side == 2) { // top wall
				cWall = sTransform.FindChild("bushwall_top");
			} else if (side == 3) { // right wall
				cWall = sTransform.FindChild("bushwall_right");
			}
			
			bush = UnityEngine.Random.Range(1, cWall.childCount + 1);
			cBush = cWall.FindChild("bush" + bush);
			cBush.gameObject.GetComponent<Animation>().Play("BushShake");
			pos = cBush.position;
			yield return new WaitForSeconds(1.0f);
			for (int i=1; i<=count; i++) {
				GameObject enemy = Instantiate (sMonstertula, pos, Quaternion.identity) as GameObject;
				enemy.name = "monstertula";
				enemy.transform.position += new Vector3(0, 1.15f, 0);
			}
		}

		//these lines must be after the spawns or the transform positions don't resolve properly
		GameControl.enemyCount += count;
		GameControl.spawnPowerupCounter += count;
		
		// Only spawnPowerupCounter is reset. Once enemyCount reaches 10, a sphere follows every 10
		// further spawns while boosterSphereCount is below 4.
		if (GameControl.enemyCount >= 10 && GameControl.spawnPowerupCounter >= 10 && GameControl.boosterSphereCount < 4) {
			GameObject plr = GameObject.Find("insPlayer");
			EnergySpheres_pickup scr = plr.GetComponent<EnergySpheres_pickup>();
			scr.SpawnPowerUp();
			GameControl.spawnPowerupCounter = 0;
			Debug.Log("Energy booster sphere spawned for surviving many enemies!");
		}
	}
}
