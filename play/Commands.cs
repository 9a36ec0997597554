// The host's input for the engine stand-in: turns typed commands into the frames, mouse, keys and
// contacts that Unity's player would deliver (it has no physics or picking), and prints what is
// asked.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Commands {
	public static void Run(string line) {
		string[] words = line.Trim().Split(' ', 2);
		string rest = words.Length > 1 ? words[1].Trim() : "";
		string[] args = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words[0]) {
		case "frames":
			for (int i = rest == "" ? 1 : int.Parse(rest); i > 0; i--) {
				Application.RunFrame();
			}
			break;
		case "hover":
			Live(rest)?.SendMessage("OnMouseEnter");
			break;
		case "leave":
			Live(rest)?.SendMessage("OnMouseExit");
			break;
		case "click":
			Live(rest)?.SendMessage("OnMouseDown");
			break;
		case "mouse":
			Input.mousePosition = new Vector3(float.Parse(args[0], CultureInfo.InvariantCulture), float.Parse(args[1], CultureInfo.InvariantCulture), 0);
			break;
		case "hold":
		case "release":
			Input.mouseHeld = words[0] == "hold";
			break;
		case "key":
			Input.PressKey(Enum.Parse<KeyCode>(rest));
			break;
		case "touch":
			Touch(args[0], args[1]);
			break;
		case "particle":
			GameObject target = Live(args[0]), source = Live(args[1]);
			if (target != null && source != null) {
				target.SendMessage("OnParticleCollision", source);
			}
			break;
		case "show":
			GameObject shown = Live(rest);
			if (shown != null) {
				Transform t = shown.transform;
				Console.WriteLine(rest + " at " + t.position + " scale " + t.localScale + " facing " + t.rotation * Vector3.forward
					+ (shown.activeInHierarchy ? " active" : " inactive"));
				Show(t);
			}
			break;
		case "state":
			Console.WriteLine("level " + Application.loadedLevelName);
			Console.WriteLine("battery " + GameControl.battery + " money " + GameControl.money + " score " + GameControl.score
				+ " lives " + GameControl.lives + "/" + GameControl.maxLives + " combo " + GameControl.combo + "/" + GameControl.highestCombo);
			Console.WriteLine("levels: char " + GameControl.charLevel + " shield " + GameControl.shieldLevel
				+ " shoot " + GameControl.shootLevel + " turbo " + GameControl.turboLevel);
			Console.WriteLine("timers: shield " + GameControl.shieldTimer + " shoot " + GameControl.shootTimer + " turbo " + GameControl.turboTimer);
			Console.WriteLine("enemyCount " + GameControl.enemyCount + " playerDead " + GameControl.playerDead);
			break;
		case "list":
			foreach (GameObject root in UnityEngine.Object.FindObjectsOfType<GameObject>().Where(go => go.transform.parent == null)) {
				List(root.transform, "");
			}
			break;
		case "":
			break;
		default:
			Console.WriteLine("unknown command: " + words[0]);
			break;
		}
	}

	// A live object by name or path, or null after saying that there is none.
	static GameObject Live(string name) {
		GameObject go = GameObject.Find(name);
		if (go == null) {
			Console.WriteLine("no live object named " + name);
		}
		return go;
	}

	// As in Unity, a disabled collider meets nothing, and both sides get their messages even when a
	// handler destroys one (Unity takes it away at the end of the frame).
	static void Touch(string a, string b) {
		GameObject first = Live(a), second = Live(b);
		if (first == null || second == null) {
			return;
		}
		if (!Solid(first) || !Solid(second)) {
			Console.WriteLine(a + " and " + b + " do not meet: a collider is off");
			return;
		}
		Meet(first, second);
		Meet(second, first);
	}

	static bool Solid(GameObject go) {
		Collider collider = go.GetComponent<Collider>();
		return collider != null && collider.enabled;
	}

	static void Meet(GameObject go, GameObject other) {
		go.SendMessage("OnCollisionEnter", new Collision(other));
		go.SendMessage("OnCollisionStay", new Collision(other));
		go.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
	}

	// What Unity would draw of the object and each child: its text, its renderer with the colour of
	// each material, and the animation clips that are playing.
	static void Show(Transform t) {
		TextMesh text = t.GetComponent<TextMesh>();
		if (text != null) {
			Console.WriteLine("  " + t.name + ": " + text.text.Replace("\n", "\\n"));
		}
		Renderer renderer = t.GetComponent<Renderer>();
		if (renderer != null) {
			Console.WriteLine("  " + t.name + ": renderer " + (renderer.enabled ? "on" : "off") + string.Concat(renderer.materials.Select(m => " " + m.color)));
		}
		Animation anim = t.GetComponent<Animation>();
		if (anim != null && anim.playing.Any()) {
			Console.WriteLine("  " + t.name + ": playing " + string.Join(", ", anim.playing));
		}
		for (int i = 0; i < t.childCount; i++) {
			Show(t.GetChild(i));
		}
	}

	static void List(Transform t, string indent) {
		Console.WriteLine(indent + t.name + " " + t.position);
		for (int i = 0; i < t.childCount; i++) {
			List(t.GetChild(i), indent + "  ");
		}
	}
}
