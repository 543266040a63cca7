// A stand-in for the Unity engine: objects, components and the scene that holds them.
// Written from what the scripts in src/ call; it is not Unity's own code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		public virtual string name { get; set; }

		// A destroyed object compares equal to null, as the scripts' null checks expect.
		public static bool operator ==(Object a, Object b) {
			bool a_gone = a is null || a.destroyed, b_gone = b is null || b.destroyed;
			return a_gone || b_gone ? a_gone && b_gone : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => other is Object known && this == known;
		public override int GetHashCode() => base.GetHashCode();

		// Clones a GameObject into the scene: each component with its field values, where what
		// pointed at the original or its own components points at the clone's own.
		public static T Instantiate<T>(T original) where T : Object {
			var source = (GameObject)(Object)original;
			var clone = new GameObject(source.name + "(Clone)", false) { tag = source.tag };
			var own = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance) { [source] = clone };
			foreach (var part in source.components)
				own[part] = part is Transform ? clone.transform : clone.attach((Component)Activator.CreateInstance(part.GetType()));
			foreach (var part in source.components)
				for (var type = part.GetType(); type != typeof(Component) && type != typeof(Behaviour) && type != typeof(MonoBehaviour); type = type.BaseType)
					foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						var value = field.GetValue(part);
						field.SetValue(own[part], value is Object known && own.TryGetValue(known, out var mine) ? mine : value);
					}
			clone.enter_scene();
			return (T)(Object)clone;
		}

		// Carried out at the end of the frame, or at the first frame end t seconds on.
		public static void Destroy(Object obj, float t = 0f) => Host.pending.Add((obj, Time.time + t));

		public static void DontDestroyOnLoad(Object obj) => ((GameObject)obj).kept = true;
	}

	public partial class GameObject : Object {
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool in_scene, kept;
		public string tag;
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool join) {
			this.name = name;
			transform = (Transform)attach(new Transform());
			if (join) enter_scene();
		}

		internal Component attach(Component part) {
			part.gameObject = this;
			components.Add(part);
			return part;
		}

		internal void enter_scene() {
			in_scene = true;
			scene.Add(this);
			foreach (var script in components.OfType<MonoBehaviour>().ToList()) script.wake();
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public T AddComponent<T>() where T : Component, new() {
			var part = (T)attach(new T());
			if (in_scene) (part as MonoBehaviour)?.wake();
			return part;
		}

		public static GameObject Find(string name) => scene.FirstOrDefault(found => found.name == name);
		public static GameObject[] FindGameObjectsWithTag(string tag) => scene.Where(found => found.tag == tag).ToArray();
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour {
		internal bool started;

		internal void wake() {
			call("Awake");
			call("OnEnable");
		}

		// Calls one of the script's own methods by name, private ones included, if it has it.
		internal void call(string method, object argument = null) {
			var found = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (found == null) return;
			try {
				found.Invoke(this, found.GetParameters().Length == 0 ? null : new[] { argument });
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}

	// Nothing is parented, so local and world positions are one; rotation turns about z only.
	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		float angle;

		public Vector3 localPosition { get => position; set => position = value; }
		public Vector3 eulerAngles { get => new Vector3(0, 0, angle); set => angle = ((value.z % 360) + 360) % 360; }
		public Quaternion rotation {
			get => Quaternion.Euler(0, 0, angle);
			set => eulerAngles = new Vector3(0, 0, 2 * Mathf.Atan2(value.z, value.w) * Mathf.Rad2Deg);
		}

		public void Rotate(Vector3 eulers) => eulerAngles = new Vector3(0, 0, angle + eulers.z);

		public Vector3 TransformPoint(float x, float y, float z) {
			double turn = angle * Math.PI / 180;
			float sx = x * localScale.x, sy = y * localScale.y;
			return position + new Vector3((float)(sx * Math.Cos(turn) - sy * Math.Sin(turn)), (float)(sx * Math.Sin(turn) + sy * Math.Cos(turn)), z * localScale.z);
		}
	}
}
