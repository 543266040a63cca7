// A stand-in for the Unity engine: time, screen, input, levels, physics bodies, the GUI button,
// and blank placeholders for art and text. Written from what the scripts in src/ call; it is not
// Unity's own code, and it detects no collisions and renders nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; } = 0.02f;
	}

	public static class Screen {
		public static int width { get; internal set; } = 1920;
		public static int height { get; internal set; } = 1080;
	}

	public enum KeyCode { Escape }

	public static class Input {
		internal static bool mouse_held, mouse_pressed, mouse_released;
		internal static readonly HashSet<string> buttons_pressed = new HashSet<string>(), keys_held = new HashSet<string>(), keys_pressed = new HashSet<string>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		// In pixels from the bottom left of the screen.
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetButtonDown(string name) => buttons_pressed.Contains(name);
		public static bool GetMouseButtonDown(int button) => button == 0 && mouse_pressed;
		public static bool GetMouseButton(int button) => button == 0 && mouse_held;
		public static bool GetMouseButtonUp(int button) => button == 0 && mouse_released;
		public static bool GetKey(string name) => keys_held.Contains(name);
		public static bool GetKeyDown(KeyCode key) => keys_pressed.Contains(key.ToString().ToLower());
		public static float GetAxis(string name) => axes.TryGetValue(name, out var value) ? value : 0;
	}

	public static class Application {
		// Levels are scenes, which are not written: the new level is empty, and its number is kept
		// for the host to read.
		public static void LoadLevel(int level) {
			Host.level = level;
			foreach (var found in GameObject.scene)
				if (!found.kept) Object.Destroy(found);
		}
		public static void Quit() => Host.quit = true;
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class GUI {
		// True while mouse button 0 is held with the pointer inside rect; GUI rects count y from
		// the top of the screen.
		public static bool RepeatButton(Rect rect, string text, GUIStyle style) {
			float x = Input.mousePosition.x, y = Screen.height - Input.mousePosition.y;
			return Input.mouse_held && x >= rect.x && x < rect.x + rect.width && y >= rect.y && y < rect.y + rect.height;
		}
	}

	public class GUIStyle { }
	public class Texture : Object { }
	public class Sprite : Object { }

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public Color color = new Color(1, 1, 1);
	}

	public class Camera : Behaviour {
		public float orthographicSize = 5;
	}

	public class GUIText : Behaviour {
		public string text;
		public int fontSize;
	}

	public class Rigidbody2D : Component {
		public bool isKinematic;
		public float gravityScale = 1;
		public Vector2 velocity;

		// One physics step of the default force mode: force x 0.02 s / mass 1.
		public void AddForce(Vector2 force) {
			if (!isKinematic) velocity = velocity + force * 0.02f;
		}
	}

	public class Collider2D : Behaviour { }

	public class Collision2D {
		public GameObject gameObject { get; }
		public Collision2D(GameObject other) { gameObject = other; }
	}
}
