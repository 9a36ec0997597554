// Stand-in for the engine's part of loading scenes: Unity would load the game's three scenes and
// its prefabs from asset files that this project doesn't have. These builders make them as blank
// placeholders: the objects, children, components, tags and field values that the scripts look
// up, with no art.
using System;
using UnityEngine;

/// <summary>
/// Templates shared by BuildPrefabs and the level builders: made while no level is being built,
/// they never go live, so Find, frames and level loads never reach them; only the copies that
/// Instantiate makes of them go live.
/// </summary>
public static class Scenes {
	static GameObject infoFrame, blood, scoreText, comboEffect, lightning, dieFrame, heart;
	static GameObject tarantula, monstertula, bullet, firebomb, levelUpEffect, turbo;
	static GameObject whiteSphere, redSphere, greenSphere, blueSphere, goldSphere, life, supernova;
	static GameObject shieldLevel1, shieldLevel2, shieldLevel3;

	// A new run: the prefabs, the three levels, and the main menu's first frame.
	public static void Start() {
		// Quit destroys every live object, kept ones too, so a repeated Start carries no objects
		// over from an earlier run.
		Application.Quit();
		// Prefabs come first because the level builders read these fields, and building them
		// before any LoadLevel keeps them out of every level.
		BuildPrefabs();
		// LoadLevel calls the builder stored under the exact name, so loading a scene name with no
		// entry here throws on the dictionary lookup.
		Application.levels["_Main Menu"] = BuildMainMenu;
		Application.levels["Workshop"] = BuildWorkshop;
		Application.levels["GrassLevel"] = BuildGrassLevel;
		Application.LoadLevel("_Main Menu");
		// Building a level runs only Awake; this frame gives each behaviour its Start and then its
		// first Update.
		Application.RunFrame();
	}

	// An object with these components under parent (a root when parent is null). Each renderer
	// gets two materials, a base and a tint.
	static GameObject Make(string name, GameObject parent, params Type[] components) {
		GameObject go = new GameObject(name);
		if (parent != null) {
			// The parent setter keeps the world position, here the origin, so callers place
			// children afterwards with At, in world coordinates.
			go.transform.parent = parent.transform;
		}
		foreach (Type type in components) {
			// A new object is not live yet, so AddComponent runs no Awake here; Awake comes when
			// the level or the clone goes live.
			if (go.AddComponent(type) is Renderer renderer) {
				// This replaces the single default material; the material property reads index 0,
				// the base.
				renderer.materials = new[] { new Material(), new Material() };
			}
		}
		return go;
	}

	/// <summary>
	/// Sets the world position and returns the same object, so it can wrap a call to Make.
	/// </summary>
	static GameObject At(GameObject go, float x, float y, float z) {
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	static void BuildPrefabs() {
		infoFrame = Make("InfoFrame", null);
		Make("Text", infoFrame, typeof(TextMesh));
		blood = Make("Blood", null, typeof(BloodSplatter));
		scoreText = Make("ScoreText", null, typeof(TextMesh), typeof(ScorePlusText));
		comboEffect = Make("ComboEffect", null, typeof(TextMesh), typeof(ScorePlusText), typeof(ComboText));
		lightning = Make("Lightning", null, typeof(MeshRenderer), typeof(LightningFlash));
		dieFrame = Make("DieFrame", null, typeof(Animation), typeof(DieFrame));
		// The nested calls give dieFrame the children DieScore and DieCombo, each holding a
		// TextMesh child named Value.
		Make("Value", Make("DieScore", dieFrame), typeof(TextMesh));
		Make("Value", Make("DieCombo", dieFrame), typeof(TextMesh));
		Make("MainMenu", dieFrame, typeof(MeshRenderer), typeof(ButtonMainMenu));
		Make("PlayAgain", dieFrame, typeof(MeshRenderer), typeof(ButtonPlayAgain));
		heart = Make("Heart", null, typeof(MeshRenderer), typeof(Animation));
		GameObject explode = Make("HeartExplode", heart, typeof(Animation), typeof(HeartFade));
		for (int i = 1; i <= 4; i++) {
			// Four fragments, HeartFragment1 to HeartFragment4, each with its renderer switched
			// off.
			Make("HeartFragment" + i, explode, typeof(MeshRenderer)).GetComponent<MeshRenderer>().enabled = false;
		}
		levelUpEffect = Make("LevelUpEffect", null, typeof(ParticleSystem), typeof(CharLevelUpEffect));
		turbo = Make("TurboParticle", null, typeof(ParticleSystem), typeof(TurboDestroy));
		supernova = Make("Supernova", null, typeof(ParticleSystem), typeof(SupernovaSCR));
		life = Make("LifePickup", null, typeof(SphereCollider), typeof(MeshRenderer), typeof(Animation), typeof(LifePump));
		whiteSphere = Sphere("WhiteSphere");
		redSphere = Sphere("RedSphere");
		greenSphere = Sphere("GreenSphere");
		blueSphere = Sphere("BlueSphere");
		goldSphere = Sphere("GoldSphere");
		shieldLevel1 = Make("ShieldLevel1", null, typeof(Animation), typeof(ShieldLevel1));
		shieldLevel2 = Make("ShieldLevel2", null, typeof(Animation), typeof(ShieldLevel2));
		shieldLevel3 = Make("ShieldLevel3", null, typeof(Animation), typeof(ShieldLevel3));
		Make("Atom1", shieldLevel3, typeof(Animation));
		Make("Atom2", shieldLevel3, typeof(Animation));

		// Smoke, AshPile and Beam stay local: only the script fields below reach them, and both
		// enemies share the same three templates.
		GameObject smoke = Make("Smoke", null, typeof(ParticleSystem), typeof(ParticleSystemDestroy));
		GameObject ashPile = Make("AshPile", null, typeof(MeshRenderer), typeof(AshSettings));
		GameObject beam = Make("Beam", null, typeof(LineRenderer), typeof(LightningBeam));
		bullet = Make("Bullet", null, typeof(BoxCollider), typeof(BulletMove));
		// Copy clones components member by member, so every Instantiate of the bullet starts with
		// this moveSpeed.
		bullet.GetComponent<BulletMove>().moveSpeed = 60;
		GameObject explosion = Make("Explosion", null, typeof(Animation), typeof(ParticleSystem), typeof(FBExplosion));
		Make("Bursts", explosion, typeof(ParticleSystem));
		firebomb = Make("FireBomb", null, typeof(SphereCollider), typeof(FireBomb));
		FireBomb bomb = firebomb.GetComponent<FireBomb>();
		bomb.smoke = smoke;
		bomb.explosion = explosion;
		bomb.bullet = bullet;

		tarantula = Enemy("Tarantula", typeof(TarantulaScr));
		TarantulaScr small = tarantula.GetComponent<TarantulaScr>();
		small.ashPile = ashPile;
		small.smoke = smoke;
		small.beam = beam;
		monstertula = Enemy("Monstertula", typeof(MonstertulaScr));
		MonstertulaScr big = monstertula.GetComponent<MonstertulaScr>();
		big.ashPile = ashPile;
		big.smoke = smoke;
		big.beam = beam;
		big.healthIcon = Make("HealthIcon", null, typeof(MeshRenderer), typeof(HealthTarget));
	}

	static GameObject Sphere(string name) {
		// Each sphere has a collider, an animation and ES_Scr; the same builder makes the live
		// spheres of the grass level.
		return Make(name, null, typeof(SphereCollider), typeof(Animation), typeof(ES_Scr));
	}

	static GameObject Enemy(string name, Type script) {
		GameObject enemy = Make(name, null, typeof(BoxCollider), typeof(Animation), script);
		// Copy carries the tag, so each clone of either enemy is tagged Enemy and is found by
		// FindGameObjectsWithTag.
		enemy.tag = "Enemy";
		// Both enemy kinds get a mesh child of the same name, TarantulaMesh.
		Make("TarantulaMesh", enemy, typeof(SkinnedMeshRenderer));
		return enemy;
	}

	// A button that plays Push, with its coloured child "Button".
	static GameObject Button(string name, Type script) {
		GameObject button = Make(name, null, typeof(Animation), script);
		Make("Button", button, typeof(MeshRenderer));
		return button;
	}

	// An upgrade button with its price label Cost/Text.
	static GameObject Upgrade(string name, Type script) {
		GameObject button = Button(name, script);
		Make("Text", Make("Cost", button), typeof(TextMesh));
		return button;
	}

	// A row of five level markers, each named marker1..marker5.
	static T Row<T>(string name, string marker, float z) where T : Component {
		GameObject row = At(Make(name, null, typeof(T)), 0, 0, z);
		for (int i = 1; i <= 5; i++) {
			// Markers sit at x = 8i - 24, so i = 1..5 gives -16, -8, 0, 8, 16, all at the row's z.
			At(Make(marker + i, row), i * 8 - 24, 0, z);
		}
		return row.GetComponent<T>();
	}

	// The objects of every level.
	static void BuildCommon() {
		Make("SceneTrans", null, typeof(SceneTransition));
		GameObject camera = At(Make("Main Camera", null, typeof(Camera), typeof(CameraScreenControl)), 0, 100, 0);
		// Camera.main looks for a live object tagged MainCamera that has a Camera.
		camera.tag = "MainCamera";
		// With Screen's 1280 by 800, 2 * 50 / 800 gives 0.125 world units per pixel, so the view
		// from 100 units up covers 160 by 100 units.
		camera.GetComponent<Camera>().orthographicSize = 50;
	}

	static void BuildMainMenu() {
		// Of the three builders, only the main menu makes GameControl, and its fields receive the
		// effect templates.
		GameControl control = Make("GameControl", null, typeof(GameControl)).GetComponent<GameControl>();
		control.blood = blood;
		control.comboEffect = comboEffect;
		control.nsScoreText = scoreText;
		control.nsLightning = lightning;
		control.dieFrame = dieFrame;
		BuildCommon();
		GameObject frame = Make("BlackFrame", null, typeof(BlackFrame));
		// BatteryIcon, with its children BatteryPct and Meter, sits under BlackFrame; MoneyIcon
		// holds a TextMesh child named Money.
		GameObject battery = Make("BatteryIcon", frame, typeof(BatteryInfo));
		battery.GetComponent<BatteryInfo>().mouseOverInfoFrame = infoFrame;
		Make("BatteryPct", battery, typeof(TextMesh));
		Make("Meter", battery);
		Make("Money", Make("MoneyIcon", frame), typeof(TextMesh));
		Button("Play", typeof(ButtonPlay));
		Button("Store", typeof(ButtonStore));
		Button("Stats", typeof(ButtonStats));
		Make("LevelSelection", null, typeof(LevelSelection));
		Make("LevelNext", null, typeof(MeshRenderer), typeof(Animation), typeof(LevelNext));
		Make("LevelPrev", null, typeof(MeshRenderer), typeof(Animation), typeof(LevelPrev));
		GameObject tracker = Make("BatteryTracker", null, typeof(BatteryTracker));
		Make("Value", tracker, typeof(TextMesh));
		Make("Meter", tracker);
	}

	static void BuildWorkshop() {
		BuildCommon();
		// targetLevel must be one of the names registered in Start, or the load throws.
		Button("Back", typeof(ButtonBack)).GetComponent<ButtonBack>().targetLevel = "_Main Menu";
		// The four rows lie at z 30, 10, -10 and -30, twenty units apart.
		CharLevel charLevel = Row<CharLevel>("CharLevel", "level", 30);
		charLevel.mouseOverInfoFrame = infoFrame;
		UpgradeCharacter upgrade = Upgrade("UpgradeCharacter", typeof(UpgradeCharacter)).GetComponent<UpgradeCharacter>();
		// levelFrame is the CharLevel row object, whose markers level1 to level5 Row made.
		upgrade.levelFrame = charLevel.gameObject;
		upgrade.levelUpEffect = levelUpEffect;
		Make("Lives", Make("CharacterStats", null, typeof(CharacterStats)), typeof(TextMesh));
		Upgrade("ShieldUpgrade", typeof(ShieldUpgrade));
		Row<ShieldLevel>("ShieldLevel", "ShieldLevel", 10).mouseOverInfoFrame = infoFrame;
		Upgrade("ShootUpgrade", typeof(ShootUpgrade));
		Row<ShootLevel>("ShootLevel", "ShootLevel", -10).mouseOverInfoFrame = infoFrame;
		Upgrade("TurboUpgrade", typeof(TurboUpgrade));
		Row<TurboLevel>("TurboLevel", "TurboLevel", -30).mouseOverInfoFrame = infoFrame;
	}

	static void BuildGrassLevel() {
		BuildCommon();
		GameObject level = Make("GrassLevel", null, typeof(GrassLevel));
		GrassLevel spawner = level.GetComponent<GrassLevel>();
		spawner.spawnTimerTarantula = 10;
		spawner.spawnTimerMonstertula = 45;
		// The spawner receives the enemy templates, which never go live themselves.
		spawner.tarantula = tarantula;
		spawner.monstertula = monstertula;
		// The left bushes stand at x -75 and z -25, -10, 5, 20, 35; the top row runs at z 45 from
		// x -60 to 60 in steps of 30; the right row mirrors the left at x 75.
		Wall(level, "bushwall_left", new Vector3(-75, 0, -25), new Vector3(0, 0, 15));
		Wall(level, "bushwall_top", new Vector3(-60, 0, 45), new Vector3(30, 0, 0));
		Wall(level, "bushwall_right", new Vector3(75, 0, -25), new Vector3(0, 0, 15));

		GameObject player = Make("insPlayer", null, typeof(BoxCollider), typeof(SkinnedMeshRenderer), typeof(Animation),
			typeof(PlayerMovement), typeof(PlayerShoot), typeof(EnergySpheres_pickup), typeof(Hurt), typeof(TurboEmitter));
		PlayerShoot shoot = player.GetComponent<PlayerShoot>();
		shoot.bullet = bullet;
		shoot.firebomb = firebomb;
		// bulletSpawn is an empty child at the player's spot, since both start at the origin.
		shoot.bulletSpawn = Make("bulletSpawn", player);
		EnergySpheres_pickup pickup = player.GetComponent<EnergySpheres_pickup>();
		pickup.whiteSphere = whiteSphere;
		pickup.redSphere = redSphere;
		pickup.greenSphere = greenSphere;
		pickup.blueSphere = blueSphere;
		pickup.goldSphere = goldSphere;
		pickup.life = life;
		pickup.shieldLevel1 = shieldLevel1;
		pickup.shieldLevel2 = shieldLevel2;
		pickup.shieldLevel3 = shieldLevel3;
		pickup.supernova = supernova;
		pickup.scoreText = scoreText;
		player.GetComponent<TurboEmitter>().turbo = turbo;

		Make("Interface", null, typeof(Interface)).GetComponent<Interface>().heart = heart;
		Make("Score", null, typeof(TextMesh), typeof(ScoreFrame));
		Make("Combo", null, typeof(TextMesh), typeof(ComboCounter));
		Make("shieldMeter", null, typeof(PowerMeters));
		Make("shootMeter", null, typeof(PowerMeters));
		Make("turboMeter", null, typeof(PowerMeters));
		Make("Money", Make("MoneyTracker", null, typeof(MoneyTracker)), typeof(TextMesh));
		Make("Exit", null, typeof(MeshRenderer), typeof(Animation), typeof(ButtonExit));
		// Three live spheres share the name ES_White; Find by that name reaches the first active
		// one in the order made, at (-30, 0.3, 10).
		At(Sphere("ES_White"), -30, 0.3f, 10);
		At(Sphere("ES_White"), 30, 0.3f, -10);
		At(Sphere("ES_White"), 0, 0.3f, 30);
	}

	// A bush wall with five bushes, from first onwards by step.
	static void Wall(GameObject level, string name, Vector3 first, Vector3 step) {
		GameObject wall = Make(name, level, typeof(BoxCollider), typeof(BushInit));
		for (int i = 0; i < 5; i++) {
			// Only the x and z of first and step are used; every bush stands at y 0.
			At(Make("bush" + (i + 1), wall, typeof(Animation)), first.x + step.x * i, 0, first.z + step.z * i);
		}
	}
}
