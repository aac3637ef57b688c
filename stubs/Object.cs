// stands in for Unity, not Unity: objects, components, transforms and messages.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal const BindingFlags anyAccess = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal static List<Object> doomed = new();
		bool destroyed;

		// removed at the end of the frame
		public static void Destroy(Object obj) => doomed.Add(obj);
		/// <summary>
		/// Casts to GameObject, so a component throws here; Unity accepts a component and keeps its
		/// GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
		internal virtual void Kill() => destroyed = true;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			Dictionary<Object, Object> copies = new();
			GameObject clone = ((GameObject)original).Clone(null, copies);
			// references into the original point to their copies
			foreach (MonoBehaviour script in copies.Values.OfType<MonoBehaviour>())
				foreach (FieldInfo field in script.GetType().GetFields(anyAccess))
					if (field.GetValue(script) is Object o && copies.TryGetValue(o, out Object copy)) field.SetValue(script, copy);
			clone.SetActive(true);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		// a destroyed object equals null
		static bool Gone(Object o) => o is null || o.destroyed;
		public static bool operator ==(Object a, Object b) => Gone(a) ? Gone(b) : !Gone(b) && ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
	}

	public class GameObject : Object {
		internal static List<GameObject> all = new();
		internal List<Component> components = new();
		internal bool kept;
		bool active = true;
		public string name, tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => active = value;
		public static GameObject Find(string name) => all.Find(g => g.name == name && g.activeInHierarchy);
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new() {
			// No Awake here, for this or for Instantiate; it waits for the next Application.Frame,
			// while Unity calls Awake at once on an active object.
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		// calls the method of that name, of any access, on each script
		public void SendMessage(string methodName, object value = null) {
			// A name that no script defines is skipped silently; Unity's SendMessage logs an error
			// by default when nothing receives it.
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList()) script.Call(methodName, value);
		}

		internal GameObject Clone(Transform parent, Dictionary<Object, Object> copies) {
			GameObject clone = new(name) { tag = tag, active = active };
			copies[this] = clone;
			copies[transform] = clone.transform;
			clone.transform.parent = parent;
			clone.transform.localPosition = transform.localPosition;
			clone.transform.localRotation = transform.localRotation;
			foreach (Component c in components.Skip(1)) clone.components.Add((Component)(copies[c] = c.Copy(clone)));
			foreach (GameObject child in Children()) child.Clone(clone.transform, copies);
			return clone;
		}

		// with its components and children
		internal override void Kill() {
			base.Kill();
			all.Remove(this);
			foreach (Object o in components.Concat<Object>(Children()).ToList()) o.Kill();
		}

		List<GameObject> Children() => all.FindAll(g => ReferenceEquals(g.transform.parent, transform));
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);

		internal Component Copy(GameObject owner) {
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			if (copy is MonoBehaviour script) script.started = false;
			return copy;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal static List<(MonoBehaviour owner, IEnumerator routine, float until)> routines = new();
		internal bool started;

		public void StartCoroutine(string methodName) => Resume(this, (IEnumerator)Method(methodName).Invoke(this, null));

		// runs the routine to its next yield
		internal static void Resume(MonoBehaviour owner, IEnumerator routine) {
			// A yield that is not WaitForSeconds, such as null, is due at once, so a routine
			// started in Update resumes later in the same Frame; Unity resumes it in the next
			// frame.
			if (routine.MoveNext()) routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0f)));
		}

		MethodInfo Method(string name) => GetType().GetMethod(name, anyAccess);

		// passes arg only if the method takes a parameter
		internal void Call(string name, object arg = null) {
			MethodInfo method = Method(name);
			method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { arg });
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class Transform : Component {
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		// keeps the world position
		public Transform parent {
			get => parentTransform;
			set {
				Vector3 world = position;
				parentTransform = value;
				position = world;
			}
		}

		public Vector3 position {
			// No scale here; Unity also multiplies the offset by the parents' scale.
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation {
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 localEulerAngles {
			get => localRotation.eulerAngles;
			set => localRotation = Quaternion.Euler(value.x, value.y, value.z);
		}

		public Vector3 up => rotation * Vector3.up;
		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
		public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
		public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle));
		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
	}
}
