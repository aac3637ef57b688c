// stands in for Unity, not Unity: the frame loop, levels, time, input, physics, and the rest the scripts call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Application {
		public static int loadedLevel { get; private set; }
		// host side: lays out level i
		public static Action<int> levelBuilder;

		public static void LoadLevel(int index) {
			foreach (GameObject g in GameObject.all) if (!g.kept) Object.Destroy(g);
			loadedLevel = index;
			levelBuilder(index);
		}

		// host side: one frame
		public static void Frame() {
			List<MonoBehaviour> fresh = Scripts(false);
			fresh.ForEach(s => s.Call("Awake"));
			fresh.ForEach(s => { s.started = true; s.Call("Start"); });
			// FixedUpdate runs exactly once per frame here, on the same fixed 0.02 s as deltaTime;
			// Unity may call it zero or several times per frame and lets deltaTime vary with the
			// frame rate.
			Scripts(true).ForEach(s => s.Call("FixedUpdate"));
			Physics.Simulate();
			Scripts(true).ForEach(s => s.Call("Update"));
			foreach (var due in MonoBehaviour.routines.Where(r => r.until <= Time.time).ToList()) {
				MonoBehaviour.routines.Remove(due);
				if (due.owner != null) MonoBehaviour.Resume(due.owner, due.routine);
			}
			Object.doomed.ForEach(o => o.Kill());
			Object.doomed.Clear();
			Input.Clear(false);
			Time.time += Time.deltaTime;
		}

		static List<MonoBehaviour> Scripts(bool started) => Physics.Live<MonoBehaviour>().FindAll(s => s.enabled && s.started == started);

		// host side: seconds of frames
		public static void Run(float seconds) {
			for (int i = (int)MathF.Round(seconds / Time.deltaTime); i > 0; i--) Frame();
		}

		// host side: no objects, time and input as at the start
		public static void Reset() {
			GameObject.all.Clear();
			MonoBehaviour.routines.Clear();
			Physics.touching.Clear();
			Input.Clear(true);
			Time.time = 0f;
			Cursor.visible = true;
		}
	}

	public static class Time {
		public static float deltaTime => 0.02f;
		public static float time { get; internal set; }
	}

	public static class Input {
		static Dictionary<string, float> axes = new();
		static HashSet<string> held = new(), down = new();
		public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
		public static bool GetButton(string buttonName) => held.Contains(buttonName);
		public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);

		// host side: an axis holds until changed; a pressed button is down in the next frame only
		public static void SetAxis(string axisName, float value) => axes[axisName] = value;
		public static void Press(string buttonName) {
			held.Add(buttonName);
			down.Add(buttonName);
		}
		public static void Release(string buttonName) => held.Remove(buttonName);

		internal static void Clear(bool all) {
			down.Clear();
			if (all) { held.Clear(); axes.Clear(); }
		}
	}

	// host side: a box aligned with the world axes
	public class BoxCollider : Component {
		public Vector3 center, size = new Vector3(1f, 1f, 1f);
		public bool isTrigger;
		internal float Min(int i) => transform.position[i] + center[i] - size[i] / 2f;
		internal float Max(int i) => transform.position[i] + center[i] + size[i] / 2f;
	}

	public class Rigidbody : Component {
		public Vector3 velocity, angularVelocity;
		public bool isKinematic;
		public float mass = 1f, drag;
		// along the body's own axes
		public void AddRelativeForce(Vector3 force) => velocity += transform.TransformDirection(force) * (Time.deltaTime / mass);
		public void AddTorque(Vector3 torque) => angularVelocity += torque * (Time.deltaTime / mass);
	}

	public class Collision {
		public Vector3 relativeVelocity;
	}

	public struct RaycastHit {
		public float distance;
		public Transform transform;
	}

	public static class Physics {
		internal static HashSet<(BoxCollider, BoxCollider)> touching = new();
		internal static List<T> Live<T>() => GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();

		// the nearest box that the ray enters; a box that holds the origin is not hit
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity) {
			hitInfo = new RaycastHit { distance = maxDistance };
			Vector3 d = direction.normalized;
			foreach (BoxCollider box in Live<BoxCollider>()) {
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				for (int i = 0; i < 3; i++) {
					float a = (box.Min(i) - origin[i]) / d[i], b = (box.Max(i) - origin[i]) / d[i];
					near = MathF.Max(near, MathF.Min(a, b));
					far = MathF.Min(far, MathF.Max(a, b));
				}
				if (near > 0f && near <= far && near <= hitInfo.distance) hitInfo = new RaycastHit { distance = near, transform = box.transform };
			}
			return hitInfo.transform != null;
		}

		// moves the bodies, then tells the boxes that begin to overlap
		internal static void Simulate() {
			// No gravity and no push-apart: bodies only coast and slow by drag, and overlapping
			// boxes pass through each other, whereas Unity's rigidbodies fall by default and its
			// solver separates them.
			foreach (Rigidbody body in Live<Rigidbody>().Where(b => !b.isKinematic)) {
				body.transform.position += body.velocity * Time.deltaTime;
				body.velocity *= 1f - body.drag * Time.deltaTime;
			}
			List<BoxCollider> boxes = Live<BoxCollider>();
			foreach (BoxCollider a in boxes) {
				foreach (BoxCollider b in boxes.Skip(boxes.IndexOf(a) + 1)) {
					Rigidbody bodyA = a.GetComponent<Rigidbody>(), bodyB = b.GetComponent<Rigidbody>();
					bool overlap = bodyA != null || bodyB != null;
					for (int i = 0; i < 3; i++) overlap &= a.Min(i) < b.Max(i) && b.Min(i) < a.Max(i);
					if (!overlap) {
						touching.Remove((a, b));
						continue;
					}
					if (!touching.Add((a, b))) continue;
					if (a.isTrigger || b.isTrigger) {
						a.SendMessage("OnTriggerEnter", b);
						b.SendMessage("OnTriggerEnter", a);
					} else {
						Vector3 relative = (bodyA?.velocity ?? Vector3.zero) - (bodyB?.velocity ?? Vector3.zero);
						a.SendMessage("OnCollisionEnter", new Collision { relativeVelocity = relative });
						b.SendMessage("OnCollisionEnter", new Collision { relativeVelocity = -relative });
					}
				}
			}
		}
	}

	public static class Cursor {
		public static bool visible = true;
	}

	public class Camera : Behaviour {
		public static Camera main => GameObject.all.Find(g => g.tag == "MainCamera" && g.activeInHierarchy)?.GetComponent<Camera>();
	}

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true once set here; in Unity it goes false when the clip ends or the
		/// source is stopped.
		/// </summary>
		public void Play() => isPlaying = true;
	}

	public class LensFlare : Behaviour { }

	// clips are art: blank placeholders
	public class AnimationClip : Object { }

	public class AnimationState {
		public int layer;
		public float speed = 1f;
		public bool enabled;
	}

	public class Animation : Behaviour {
		Dictionary<string, AnimationState> states = new();
		public AnimationState this[string name] => states[name];
		// host side
		public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState();

		public void Stop() => states.Values.ToList().ForEach(state => state.enabled = false);

		public void CrossFade(string animation) {
			// Switches at once; Unity's CrossFade blends from the old state to the new one over a
			// fade time.
			Stop();
			states[animation].enabled = true;
		}
	}

	// editor only: draws nothing
	public static class Gizmos {
		public static Color color;
		public static void DrawRay(Vector3 from, Vector3 direction) { }
	}
}
