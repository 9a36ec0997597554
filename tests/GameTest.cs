using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a new run at the main menu, as `play` does, and drives it with play's commands.
public abstract class GameTest {
	protected GameTest() {
		Scenes.Start();
	}

	protected static void Run(params string[] lines) {
		foreach (string line in lines) {
			Commands.Run(line);
		}
	}

	// What the commands print, Debug.Log included.
	protected static string Output(params string[] lines) {
		TextWriter was = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try {
			Run(lines);
		} finally {
			Console.SetOut(was);
		}
		return output.ToString();
	}

	protected static string Text(string path) {
		return GameObject.Find(path).GetComponent<TextMesh>().text;
	}

	protected static Color Tint(string path, int material) {
		return GameObject.Find(path).GetComponent<Renderer>().materials[material].color;
	}

	protected static Animation Anim(string path) {
		return GameObject.Find(path).GetComponent<Animation>();
	}

	protected static GameObject[] Objects(string name) {
		return UnityEngine.Object.FindObjectsOfType<GameObject>().Where(go => go.name == name).ToArray();
	}

	// A GameControl static by name, such as "shieldLevel" or "costUpgradeShield".
	protected static T Field<T>(string name) {
		return (T)typeof(GameControl).GetField(name).GetValue(null);
	}
}
