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

	protected static string Text(string name) {
		return GameObject.Find(name).GetComponent<TextMesh>().text;
	}
}
