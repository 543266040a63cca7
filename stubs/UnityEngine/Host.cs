// A stand-in for the Unity engine: the host's side, what the Unity player itself does. The example
// and the tests use it to make prefabs, run frames, give input, send messages and start afresh.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Host {
		internal static readonly List<(Object target, float due)> pending = new List<(Object, float)>();
		public static int? level { get; internal set; }
		public static bool quit { get; internal set; }

		// An object kept out of the scene, as a Unity asset is: its scripts never wake, start or update.
		public static GameObject prefab(string name) => new GameObject(name, false);

		public static void frame(int count = 1) {
			for (int i = 0; i < count; i++) {
				Time.time += Time.deltaTime;
				foreach (var script in scripts().Where(script => !script.started)) {
					script.started = true;
					script.call("Start");
				}
				foreach (var body in GameObject.scene.SelectMany(found => found.components.OfType<Rigidbody2D>()).Where(body => !body.isKinematic).ToList()) {
					body.velocity.y -= 9.81f * body.gravityScale * Time.deltaTime;
					body.transform.position += new Vector3(body.velocity.x, body.velocity.y, 0) * Time.deltaTime;
				}
				foreach (var script in scripts().Where(script => script.started)) script.call("Update");
				foreach (var script in scripts().Where(script => script.started)) script.call("OnGUI");
				foreach (var due in pending.Where(due => due.due <= Time.time).ToList()) {
					pending.Remove(due);
					remove(due.target);
				}
				Input.mouse_pressed = Input.mouse_released = false;
				Input.buttons_pressed.Clear();
				Input.keys_pressed.Clear();
			}
		}

		static List<MonoBehaviour> scripts() => GameObject.scene.SelectMany(found => found.components.OfType<MonoBehaviour>()).ToList();

		static void remove(Object target) {
			target.destroyed = true;
			if (target is GameObject whole) {
				GameObject.scene.Remove(whole);
				whole.components.ForEach(part => part.destroyed = true);
			} else if (target is Component part) {
				part.gameObject.components.Remove(part);
			}
		}

		public static void press_mouse() => Input.mouse_held = Input.mouse_pressed = true;
		public static void release_mouse() {
			Input.mouse_held = false;
			Input.mouse_released = true;
		}
		public static void set_mouse(float x, float y) => Input.mousePosition = new Vector3(x, y, 0);
		public static void press_button(string name) => Input.buttons_pressed.Add(name);
		public static void press_key(string name) {
			Input.keys_held.Add(name);
			Input.keys_pressed.Add(name);
		}
		public static void release_key(string name) => Input.keys_held.Remove(name);
		public static void set_axis(string name, float value) => Input.axes[name] = value;
		public static void set_screen(int width, int height) {
			Screen.width = width;
			Screen.height = height;
		}

		// A fresh start: an empty scene, time 0, nothing held, no level loaded.
		public static void reset() {
			GameObject.scene.Clear();
			pending.Clear();
			Time.time = 0;
			Input.mouse_held = Input.mouse_pressed = Input.mouse_released = false;
			Input.buttons_pressed.Clear();
			Input.keys_held.Clear();
			Input.keys_pressed.Clear();
			Input.axes.Clear();
			Input.mousePosition = default;
			set_screen(1920, 1080);
			level = null;
			quit = false;
		}
	}

	public partial class GameObject {
		// Calls that method on each script of the object that has it, private ones included.
		public void SendMessage(string method, object argument = null) {
			foreach (var script in components.OfType<MonoBehaviour>().ToList()) script.call(method, argument);
		}
	}
}
