// Stand-in for Unity's engine (not the engine): the built-in components that the game's scripts
// use, as plain state. The camera is a top-down orthographic view; animations and particle systems
// are clocks; renderers only hold their materials, and colliders only whether they are on.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Camera : Component {
		public Rect rect = new Rect(0, 0, 1, 1);
		// World units from the centre of the screen to its top edge.
		public float orthographicSize = 5;

		public static Camera main {
			get {
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera")) {
					if (go.GetComponent<Camera>()) {
						return go.GetComponent<Camera>();
					}
				}
				return null;
			}
		}

		float UnitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }

		// Looking straight down: screen x runs along world x, screen y along world z, and screen z
		// is the depth below the camera.
		public Vector3 ScreenToWorldPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y - p.z, c.z + (p.y - Screen.height / 2f) * UnitsPerPixel);
		}

		public Vector3 WorldToScreenPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / UnitsPerPixel + Screen.width / 2f, (p.z - c.z) / UnitsPerPixel + Screen.height / 2f, c.y - p.y);
		}

		public Ray ScreenPointToRay(Vector3 p) {
			return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), new Vector3(0, -1, 0));
		}
	}

	public class AnimationState {
		public float time;
		public float speed = 1;
		public float length = 1;
		internal bool playing;

		internal AnimationState Copy() {
			return (AnimationState)MemberwiseClone();
		}
	}

	// A state per clip name, made on first use; a clip stops when its time reaches its length.
	public class Animation : Component {
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name] {
			get {
				if (!states.TryGetValue(name, out AnimationState state)) {
					states[name] = state = new AnimationState();
				}
				return state;
			}
		}

		// For the host's `show`: the clips that are playing.
		public IEnumerable<string> playing { get { return states.Where(p => p.Value.playing).Select(p => p.Key); } }

		public void Play(string animation) {
			Stop();
			this[animation].time = 0;
			this[animation].playing = true;
		}

		public void CrossFade(string animation) {
			if (!IsPlaying(animation)) {
				Play(animation);
			}
		}

		public void Stop() {
			foreach (AnimationState state in states.Values) {
				state.playing = false;
			}
		}

		public bool IsPlaying(string name) {
			return this[name].playing;
		}

		internal override void Tick() {
			foreach (AnimationState state in states.Values.Where(s => s.playing)) {
				state.time += Time.deltaTime * state.speed;
				state.playing = state.time < state.length;
			}
		}

		internal override Component Copy(GameObject to) {
			Animation copy = (Animation)base.Copy(to);
			copy.states = states.ToDictionary(p => p.Key, p => p.Value.Copy());
			return copy;
		}
	}

	// Stopped after Stop() or once its duration has passed since it went live.
	public class ParticleSystem : Component {
		public float duration = 1;
		float age;
		bool stopped;

		public bool isStopped { get { return stopped || age >= duration; } }

		public void Stop() {
			stopped = true;
		}

		internal override void Tick() {
			age += Time.deltaTime;
		}
	}

	public class Material {
		public Color color = new Color(1, 1, 1);
		public Vector2 mainTextureScale = new Vector2(1, 1);

		internal Material Copy() {
			return (Material)MemberwiseClone();
		}
	}

	public class Renderer : Component {
		public Material[] materials = { new Material() };

		public Material material { get { return materials[0]; } }

		internal override Component Copy(GameObject to) {
			Renderer copy = (Renderer)base.Copy(to);
			copy.materials = materials.Select(m => m.Copy()).ToArray();
			return copy;
		}
	}

	public class MeshRenderer : Renderer {
	}

	public class SkinnedMeshRenderer : Renderer {
	}

	public class LineRenderer : Renderer {
		Dictionary<int, Vector3> points = new Dictionary<int, Vector3>();

		public void SetPosition(int index, Vector3 position) {
			points[index] = position;
		}

		internal override Component Copy(GameObject to) {
			LineRenderer copy = (LineRenderer)base.Copy(to);
			copy.points = new Dictionary<int, Vector3>(points);
			return copy;
		}
	}

	public class TextMesh : Component {
		public string text = "";
		public int fontSize;
		public Color color = new Color(1, 1, 1);
	}

	public class Collider : Component {
	}

	public class BoxCollider : Collider {
	}

	public class SphereCollider : Collider {
	}

	// What the host hands to OnCollisionEnter and OnCollisionStay: the other object.
	public class Collision {
		public readonly GameObject gameObject;

		public Collision(GameObject other) {
			gameObject = other;
		}

		public Transform transform { get { return gameObject.transform; } }
	}
}
