using System.Linq;
using UnityEngine;

// Starts each test in GrassLevel, after a press of P in the menu (so this run's money starts at 100).
public abstract class LevelTest : GameTest {
	protected LevelTest() {
		Run("key P", "frames 1", "click Play", "frames 20");
	}

	protected static GameObject Player { get { return GameObject.Find("insPlayer"); } }

	// A sphere (ES_Red...) or the Life pickup from the hero's prefabs, named as EnergySpheres_pickup
	// names them when it spawns them.
	protected static GameObject Drop(string name, float x, float z) {
		string prefab = name == "Life" ? "life" : name.Substring(3).ToLower() + "Sphere";
		object original = typeof(EnergySpheres_pickup).GetField(prefab).GetValue(Player.GetComponent<EnergySpheres_pickup>());
		GameObject drop = (GameObject)Object.Instantiate((GameObject)original, new Vector3(x, 0.3f, z), Quaternion.identity);
		drop.name = name;
		return drop;
	}

	// An enemy out of a bush, as a wave brings it (1 tarantula, 2 monstertula).
	protected static GameObject Spawn(int type) {
		GameObject.Find("GrassLevel").GetComponent<GrassLevel>().StartCoroutine(GrassLevel.SpawnEnemy(type, 1));
		Run("frames 61");
		return GameObject.FindGameObjectsWithTag("Enemy").Last();
	}

	protected static int Icons(GameObject monstertula) {
		return Object.FindObjectsOfType<HealthTarget>().Count(icon => icon.target == monstertula);
	}
}
