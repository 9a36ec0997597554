// Stand-in for Unity's engine (not the engine): levels, the frame loop, time, input, screen, log
// and random numbers. The host program registers the level builders, sets the input and runs the
// frames that Unity's player would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public static class Application {
		public static string loadedLevelName;
		// The host's builder for each level name.
		public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		internal static List<GameObject> building;

		// At once: destroys every live object not kept by DontDestroyOnLoad, then builds the level.
		public static void LoadLevel(string name) {
			foreach (GameObject go in GameObject.live.ToList()) {
				if (go.transform.parent == null && !go.keep) {
					Object.Destroy(go);
				}
			}
			loadedLevelName = name;
			building = new List<GameObject>();
			levels[name]();
			List<GameObject> made = building;
			building = null;
			GameObject.GoLive(made);
		}

		// Ends the run: every live object goes, kept ones too.
		public static void Quit() {
			foreach (GameObject go in GameObject.live.ToList()) {
				Object.Destroy(go);
			}
		}

		// One frame: Start and Update of each enabled behaviour of each live active object, the
		// animation and particle clocks, the coroutines; then the key presses clear.
		public static void RunFrame() {
			Time.frameCount++;
			Time.clock += 1.0 / 60;
			List<GameObject> snapshot = GameObject.live.ToList();
			foreach (string message in new[] { "Start", "Update" }) {
				foreach (GameObject go in snapshot) {
					foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) {
						// Start once, before the first Update; both only while live, active and enabled.
						if (!go || !go.activeInHierarchy || !b.enabled || b.started != (message == "Update")) {
							continue;
						}
						b.started = true;
						if (b.Call(message) is IEnumerator routine) {
							b.StartCoroutine(routine);
						}
					}
				}
			}
			foreach (GameObject go in GameObject.live.ToList()) {
				if (go.activeInHierarchy) {
					go.components.ForEach(c => c.Tick());
				}
			}
			MonoBehaviour.RunRoutines();
			Input.pressed.Clear();
		}
	}

	public static class Time {
		public static readonly float deltaTime = 1 / 60f;
		internal static double clock;
		internal static int frameCount;
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	// Set by the host: the mouse in screen pixels, the left button, and keys pressed this frame.
	public static class Input {
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

		public static bool GetMouseButton(int button) {
			return button == 0 && mouseHeld;
		}

		public static bool GetKeyDown(KeyCode key) {
			return pressed.Contains(key);
		}

		public static void PressKey(KeyCode key) {
			pressed.Add(key);
		}
	}

	public enum KeyCode {
		P
	}

	public static class Screen {
		public static int width = 1280;
		public static int height = 800;
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	// No physics here: the host delivers the contacts.
	public static class Physics {
		public static void IgnoreCollision(Collider collider1, Collider collider2) {
		}
	}

	public static class Mathf {
		public static int RoundToInt(float f) {
			return (int)Math.Round(f);
		}
	}

	public static class Random {
		static readonly System.Random generator = new System.Random();

		// The maximum is left out.
		public static int Range(int min, int max) {
			return min < max ? generator.Next(min, max) : min;
		}

		// Both ends can come.
		public static float Range(float min, float max) {
			return min + (max - min) * (generator.Next(0x1000001) / (float)0x1000000);
		}
	}
}
