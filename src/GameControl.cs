/*
 * Holds the game's shared state in static fields that other scripts read and write, and keeps one
 * instance alive across scene loads. Each frame, Update republishes the inspector prefabs to
 * static fields and counts down the three booster timers. It also adds 10 battery for each wait
 * interval that has passed. A coroutine refreshes the countdown to the next refill once a second.
 * The static methods start a run, remove or add a life along with its heart icon, pay combo
 * bonuses and end the run on death.
 */
using UnityEngine;
using System;
using System.Collections;

public class GameControl : MonoBehaviour {

	public GameObject blood;
	public GameObject comboEffect;
	public GameObject nsScoreText;
	public GameObject nsLightning;
	public GameObject dieFrame;
	/// <summary>
	/// This field is static so that a copy loaded with a later scene finds the first instance and
	/// destroys itself.
	/// </summary>
	private static GameObject gameControl;
	/// <summary>
	/// These static copies of the inspector prefabs are set in Update so the static methods can
	/// spawn them. They stay null until the first Update has run.
	/// </summary>
	public static GameObject scoreText;
	public static GameObject bloodclutt;
	public static GameObject lightning;
	public static GameObject sCombo;
	public static GameObject sDieFrame;
	public static int score;
	public static int lives;
	public static int maxLives;
	/// <summary>
	/// Holds the tick count at which the next 10 battery units are added.
	/// </summary>
	public static long nextLife;
	public static TimeSpan waitTime;
	public static TimeSpan batteryTimeRemaining;
	public static float moveSpeed;
	public static int charLevel;
	public static int[] costUpgradeCharacter = {2500, 4000, 7000, 10000, 20000};
	public static int[] costUpgradeShield = {500, 1500, 3000, 5000, 7500};
	public static int[] costUpgradeShoot = {500, 1500, 3000, 5000, 7500};
	public static int[] costUpgradeTurbo = {500, 1500, 3000, 5000, 7500};
	public static int charLevelMax = 5;
	public static int money;
	public static int combo;
	public static int highestCombo;
	public static float maxBattery;
	public static float battery;
	public static bool playerDead;
	public static bool firstTimePlaying;
	public static int enemyCount;
	public static int spawnPowerupCounter;
	/// <summary>
	/// Booster timers count frames, and this value caps each of them.
	/// </summary>
	public static float boosterTimerMax = 360f;
	public static int boosterSphereCount;
	public static bool shielded;
	public static float shieldTimer;
	public static GameObject shieldObj;
	public static int shieldLevel;
	public static int shieldLevelMax = 5;
	public static bool canShoot;
	public static int beamTimer = 0;
	public static int shootLevel;
	public static float shootTimer = -1;
	public static int shootLevelMax = 5;
	public static bool turbo;
	public static int turboSpeed = 10;
	public static int turboLevel;
	public static float turboTimer;
	public static GameObject turboEffect;
	public static int turboLevelMax = 5;

	// Use this for initialization
	void Awake () {
		DontDestroyOnLoad (this.gameObject); //prevents game control from being destroyed when loading screens
		if (gameControl) {
			Destroy(this.gameObject);
		} else {
			gameControl = this.gameObject;
		}
	}

	void Start () {
		shielded = false;
		shieldLevel = 1;
		shieldTimer = -1;
		canShoot = false;
		shootLevel = 1;
		shootTimer = -1;
		turbo = false;
		turboLevel = 1;
		turboTimer = -1;
		maxLives = 3;
		lives = 3;
		moveSpeed = 35;
		score = 0;
		charLevel = 1;
		money = 0;
		combo = 0;
		highestCombo = 0;
		battery = 100;
		maxBattery = 100;
		playerDead = false;
		enemyCount = 0;
		spawnPowerupCounter = 0;
		boosterSphereCount = 0;
		firstTimePlaying = true;
		waitTime = new TimeSpan (0, 0, 10, 0); //d, h, m, s
		nextLife = 0;
		StartCoroutine ("TimeTick");
	}

	void Update() {
		bloodclutt = blood;
		lightning = nsLightning;
		sCombo = comboEffect;
		scoreText = nsScoreText;
		sDieFrame = dieFrame;

		if (beamTimer > 0) {
			beamTimer--;
		}

		// Each timer has three states. Above 0 it is active and counting down, at 0 it marks the
		// single frame after expiry, and at -1 it is idle. The shield visuals watch for the 0
		// frame to start fading.
		if (shieldTimer > 0) {
			shieldTimer--;
			shielded = true;

			// The cap is applied after the decrement, so a timer set to 500 becomes 360 on its
			// first active frame.
			if (shieldTimer > boosterTimerMax) {
				shieldTimer = boosterTimerMax;
			}
		} else if (shieldTimer == 0) {
			shieldTimer = -1;
			shielded = false;
		}

		if (shootTimer > 0) {
			shootTimer--;
			canShoot = true;
			
			if (shootTimer > boosterTimerMax) {
				shootTimer = boosterTimerMax;
			}
		} else if (shootTimer == 0) {
			shootTimer = -1;
			canShoot = false;
		}

		if (turboTimer > 0) {
			turboTimer--;
			turbo = true;
			
			if (turboTimer > boosterTimerMax) {
				turboTimer = boosterTimerMax;
			}
		} else if (turboTimer == 0) {
			turboTimer = -1;
			turbo = false;
		}

		if (Input.GetKeyDown (KeyCode.P)) {
			money += 100;
		}

		// Lives grow with level: charLevel 1 gives 3 lives and charLevel 5 gives 7.
		maxLives = charLevel + 2; //yet another failsafe if not set to max initially

		if (nextLife > 0) {
			// Catches up on several passed intervals at once. With nextLife 25 minutes in the
			// past, it adds 10 three times and leaves nextLife 5 minutes ahead. It stops earlier
			// if the battery fills.
			while (DateTime.Now.Ticks >= nextLife && battery < maxBattery) {
					battery = battery + 10.0f;
					nextLife = nextLife + waitTime.Ticks;
			}
		}
	}

	/// <summary>
	/// Recomputes the time left until nextLife once a second and restarts itself after each wait.
	/// </summary>
	IEnumerator TimeTick() {
		//TimeSpan tick checker
		long timeRemainingTicks = nextLife - System.DateTime.Now.Ticks;
		batteryTimeRemaining = new TimeSpan (timeRemainingTicks);
		yield return new WaitForSeconds (1);
		StartCoroutine ("TimeTick");
	}

	/// <summary>
	/// Each run costs 10 battery and resets lives and score. It returns false without changing
	/// anything when battery is 0 or below. The refill clock starts only when spending from a full
	/// battery, so a partial battery keeps its current schedule.
	/// </summary>
	public static bool Play() {
		if (battery > 0) {
			if (battery == maxBattery) {
				nextLife = DateTime.Now.Ticks + waitTime.Ticks;
			}
			battery -= 10;
			lives = maxLives;
			score = 0;
			return(true);
		} else {
			return(false);
		}
	}

	public static void LoseLife() {
		// Looks up the heart before lives changes, so it gets the rightmost one, for example
		// "heart 3" with 3 lives.
		GameObject heartToMove = GameObject.Find ("heart " + lives);
		if (lives > 1) {
			lives--;
		} else {
			// On the last life, lives stays at 1 and Die ends the run.
			Die ();
		}

		if (combo > highestCombo) {
			highestCombo = combo;
		}
		combo = 0;

		heartToMove.GetComponent<MeshRenderer>().enabled = false;
		heartToMove.GetComponent<Animation>().Stop ();
		Transform explode = heartToMove.transform.Find ("HeartExplode");
		explode.gameObject.GetComponent<Animation>().Play ("HeartExplode");
		for (int i=1; i<=4;i++) {
			Transform child = explode.transform.Find("HeartFragment"+i);
			child.gameObject.GetComponent<MeshRenderer>().enabled = true;
		}
	}

	public static void AddLife() {
		lives++;
		// Clones the current top heart one slot to the right. Going to 4 lives places it at x =
		// -41.5 + 3 * 5.5 = -25.
		GameObject heartToMove = GameObject.Find ("heart " + (lives-1));
		GameObject heart = Instantiate (heartToMove, new Vector3 (-41.5f + (lives - 1) * 5.5f, 16, -33), Quaternion.identity) as GameObject;
		heart.name = "heart " + lives;
		Animation heartAnim = heartToMove.GetComponent<Animation> ();
		Animation heartAnimCopy = heart.GetComponent<Animation> ();
		// Copies the playback time so the new heart's animation runs in step with the old one.
		heartAnimCopy ["heartAnim"].time = heartAnim ["heartAnim"].time;
	}

	public static void Combo(GameObject other) {
		combo++;
		GameObject comboEff;
		// Only the counts 5, 10, 25, 50, 100 and 500 pay a bonus equal to the count and spawn a
		// combo text raised to y 25. Other hits only increment combo.
		if (combo == 5) {
			score += 5;
			comboEff = Instantiate (sCombo, other.transform.position, Quaternion.Euler (-90, 0, 0)) as GameObject;
			comboEff.GetComponent<ComboText>().val = 5;
			Vector3 pos = comboEff.transform.position;
			pos.y = 25;
			comboEff.transform.position = pos;
		} else if (combo == 10) {
			score += 10;
			comboEff = Instantiate (sCombo, other.transform.position, Quaternion.Euler (-90, 0, 0)) as GameObject;
			comboEff.GetComponent<ComboText>().val = 10;
			Vector3 pos = comboEff.transform.position;
			pos.y = 25;
			comboEff.transform.position = pos;
		} else if (combo == 25) {
			score += 25;
			comboEff = Instantiate (sCombo, other.transform.position, Quaternion.Euler (-90, 0, 0)) as GameObject;
			comboEff.GetComponent<ComboText>().val = 25;
			Vector3 pos = comboEff.transform.position;
			pos.y = 25;
			comboEff.transform.position = pos;
		} else if (combo == 50) {
			score += 50;
			comboEff = Instantiate (sCombo, other.transform.position, Quaternion.Euler (-90, 0, 0)) as GameObject;
			comboEff.GetComponent<ComboText>().val = 50;
			Vector3 pos = comboEff.transform.position;
			pos.y = 25;
			comboEff.transform.position = pos;
		} else if (combo == 100) {
			score += 100;
			comboEff = Instantiate (sCombo, other.transform.position, Quaternion.Euler (-90, 0, 0)) as GameObject;
			comboEff.GetComponent<ComboText>().val = 100;
			Vector3 pos = comboEff.transform.position;
			pos.y = 25;
			comboEff.transform.position = pos;
		} else if (combo == 500) {
			score += 500;
			comboEff = Instantiate (sCombo, other.transform.position, Quaternion.Euler (-90, 0, 0)) as GameObject;
			comboEff.GetComponent<ComboText>().val = 500;
			Vector3 pos = comboEff.transform.position;
			pos.y = 25;
			comboEff.transform.position = pos;
		}
	}

	public static void Die() {
		playerDead = true;
		// Hides the player object and turns off its collision instead of destroying it.
		GameObject.Find ("insPlayer").GetComponent<Collider> ().enabled = false;
		GameObject.Find ("insPlayer").GetComponent<SkinnedMeshRenderer> ().enabled = false;
		Instantiate (sDieFrame, new Vector3 (0.0f, 20.0f, 2.5f), Quaternion.Euler (0, 0, -180));
		// Clears all three boosters at once and goes straight to the idle value -1, skipping the 0
		// frame.
		shieldTimer = -1;
		shootTimer = -1;
		turboTimer = -1;
		turbo = false;
		shielded = false;
		canShoot = false;
	}
}
