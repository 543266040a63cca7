// The start: does the Unity player's part for one short round of the cave level, through the host's
// side of the engine stand-in. It builds the level as its scene would hold it, with blank
// placeholder art, plays as a player would, and prints what the scripts computed. No game rule
// lives here.
using System;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;
using static cave_scene;

// The objects are made before the first Host.frame, so each script on them has already had Awake
// and OnEnable. Its Start then runs inside that first frame. The score card starts at 9 lives, and
// show reads it after each step.
var card = score_card_of_9();
var lives = lives_left();
// show finds this camera by the name "Main Camera" and prints its orthographicSize. The object
// named arrow is made with no components.
new GameObject("Main Camera").AddComponent<Camera>();
new GameObject("arrow");
var runner = game_runner();
// timer starts true, and the last loop of the run keeps calling Host.frame until a script sets it
// back to false.
runner.timer = true;
// With true, the catcher gets a cat made at its own position and marked kinematic. The host's
// gravity step skips kinematic bodies, so that cat stays put until something changes the flag.
var catcher = new_catcher(true);
charge_button(catcher);
display_score();
map_generator(true);
var points_box = new_box();
points_box.give_points = points_box.spawn_cats = true;
var zone = death_zone();

// Prints one step's state, read from the objects themselves. Cats are counted by the tag my_tag
// that cat_prefab gives them, and tiles and boxes by the tags "cave" and "box" that map_generator
// and new_box set.
void show(string step) {
	Console.WriteLine($"-- {step}");
	// Sprite inherits Object's ==, which compares references for objects that are not destroyed.
	// Only icons holding that very alive Sprite are counted.
	Console.WriteLine($"   score {card.score}, streak {card.streak}; lives {card.lives}, icons alive {icons(lives).Count(icon => icon == lives.alive)}");
	Console.WriteLine($"   cats in play {GameObject.FindGameObjectsWithTag("my_tag").Length}; cave tiles {GameObject.FindGameObjectsWithTag("cave").Length}, boxes {GameObject.FindGameObjectsWithTag("box").Length}");
	// Line breaks in the display text are swapped for " / " so each step prints on one line.
	Console.WriteLine($"   catcher {catcher.state}; camera size {GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize}; score display \"{GameObject.Find("display score").GetComponent<GUIText>().text.Replace("\n", " / ")}\"");
}

// One frame runs Start on every script not yet started, then gravity and movement, then Update,
// then OnGUI. Destroys that have come due are carried out last.
Host.frame();
show("The level starts: the cave is laid and the catcher holds the first cat");

// The held cat is kept in a variable before the drag, so the hit below can name it.
var cat = catcher.pending_object;
// Press at (200, 300) and move to (20, 120), in pixels from the bottom left. Both points lie left
// of 1920 / 4 = 480 on the default screen.
drag(200, 300, 20, 120);
release();
show("A drag from the left quarter, then release: the held cat flies");

// The box's scripts get OnCollisionEnter2D with the cat as the other object. The following frame
// runs their updates and carries out any destroy they queued.
hit(points_box, cat);
Host.frame();
show("The cat hits the points box, which scores and spawns a cat at GameRunner");

// Single throws unless exactly one object tagged my_tag is in the scene at this point.
cat = GameObject.FindGameObjectsWithTag("my_tag").Single();
while (cat.transform.position.y > catcher.transform.position.y) Host.frame();
hit(catcher, cat);
show("That cat falls to the catcher and is caught");

drag(200, 300, 20, 120);
release();
show("It is fired the same way");

// A trigger is reported with the cat's Collider2D, which cat_prefab adds, not with a Collision2D
// as hit sends.
zone.gameObject.SendMessage("OnTriggerEnter2D", cat.GetComponent<Collider2D>());
Host.frame();
show("It falls into the death zone");

while (runner.timer) Host.frame();
show("The game-over check finds no cats: game over");
// Instantiate names each clone after its prefab with "(Clone)" added, so the spinner and retry
// button made by the scripts are looked up under these names.
foreach (var name in new[] { "spinner(Clone)", "retry button(Clone)" })
	Console.WriteLine($"   {name} at {GameObject.Find(name).transform.position.x}, {GameObject.Find(name).transform.position.y}");

/// <summary>
/// The cave level's objects, under the names that the scripts look up, with blank placeholder art.
/// </summary>
public static class cave_scene {
	/// <summary>
	/// The prefab stays out of the scene, so Find and the tag searches in show never see it.
	/// Instantiate copies its tag onto each clone.
	/// </summary>
	public static GameObject prefab(string name, string tag = null) {
		var made = Host.prefab(name);
		made.tag = tag;
		return made;
	}

	/// <summary>
	/// Each call builds a new, separate prefab. Its cat_animator stays asleep until a clone of it
	/// enters the scene.
	/// </summary>
	public static GameObject cat_prefab() {
		var cat = prefab("cat_4.16.16", "my_tag");
		cat.AddComponent<Rigidbody2D>();
		cat.AddComponent<SpriteRenderer>();
		cat.AddComponent<cat_animator>();
		cat.AddComponent<Collider2D>();
		return cat;
	}

	public static GameObject cat_at(float x, float y) {
		// The clone joins the scene at once and its scripts wake then. The position is set after
		// Awake has already run.
		var cat = Object.Instantiate(cat_prefab());
		cat.transform.position = new Vector3(x, y, 0);
		return cat;
	}

	public static score_card score_card_of_9() {
		var card = new GameObject("score card").AddComponent<score_card>();
		card.lives = 9;
		card.airhorn = prefab("airhorn");
		return card;
	}

	public static draw_lives lives_left() {
		var lives = new GameObject("lives left").AddComponent<draw_lives>();
		lives.alive = new Sprite();
		lives.dead = new Sprite();
		// Every public field whose name starts with "life" gets its own scene object carrying a
		// SpriteRenderer. icons later reads life1 to life9 from these.
		foreach (var field in typeof(draw_lives).GetFields().Where(field => field.Name.StartsWith("life")))
			field.SetValue(lives, new GameObject(field.Name).AddComponent<SpriteRenderer>().gameObject);
		return lives;
	}

	/// <summary>
	/// Returns the current sprite of life1 to life9, in that order. GetField gives null for a
	/// missing name, and the cast then fails.
	/// </summary>
	public static Sprite[] icons(draw_lives lives) =>
		Enumerable.Range(1, 9).Select(i => ((GameObject)typeof(draw_lives).GetField("life" + i).GetValue(lives)).GetComponent<SpriteRenderer>().sprite).ToArray();

	public static custom_generator game_runner() {
		var runner = new GameObject("GameRunner").AddComponent<custom_generator>();
		// The runner is at x 30, straight above the catcher at (30, 0).
		runner.transform.position = new Vector3(30, 40, 0);
		runner.obj1 = cat_prefab();
		runner.wait_time = 1;
		runner.spinner = prefab("spinner");
		runner.retry_button = prefab("retry button");
		return runner;
	}

	public static custom_collider new_catcher(bool holding) {
		var catcher = new GameObject("catcher").AddComponent<custom_collider>();
		catcher.transform.position = new Vector3(30, 0, 0);
		catcher.hover_distance = 2;
		catcher.sound = prefab("catch sound");
		if (holding) {
			// The cat is placed at the catcher's own position. Being kinematic, it is also left
			// alone by AddForce.
			catcher.pending_object = cat_at(30, 0);
			catcher.pending_object.GetComponent<Rigidbody2D>().isKinematic = true;
		}
		return catcher;
	}

	public static mouse_down charge_button(custom_collider catcher) {
		var button = new GameObject("charge button").AddComponent<mouse_down>();
		button.my_object = catcher.gameObject;
		button.arrow = prefab("aim arrow");
		button.force_adjustment = 1000;
		button.sound1 = prefab("sound1");
		button.sound2 = prefab("sound2");
		button.sound3 = prefab("sound3");
		button.sound4 = prefab("sound4");
		return button;
	}

	public static draw_score display_score() {
		var display = new GameObject("display score");
		display.AddComponent<GUIText>();
		var score = display.AddComponent<draw_score>();
		score.constant_update = true;
		score.fontSize = 40;
		return score;
	}

	public static custom_collider2 map_generator(bool lay_cave) {
		var map = new GameObject("map  generator").AddComponent<custom_collider2>();
		map.cave_intensity = 0.5f;
		map.redraw_distance = 50;
		map.reset_board_when_hit = lay_cave;
		map.hit_effect = prefab("hit effect");
		map.hit_effect2 = prefab("hit effect2");
		map.death_box = prefab("death box", "box");
		map.multiply_box = prefab("multiply box", "box");
		// Every public field of custom_collider2 named top_* or bot_* gets a prefab tagged "cave"
		// with the field's name.
		foreach (var field in typeof(custom_collider2).GetFields().Where(field => field.Name.StartsWith("top_") || field.Name.StartsWith("bot_")))
			field.SetValue(map, prefab(field.Name, "cave"));
		return map;
	}

	public static custom_collider2 new_box() {
		var box = new GameObject("box").AddComponent<custom_collider2>();
		// Component.tag writes through to the GameObject's tag.
		box.tag = "box";
		box.transform.position = new Vector3(50, 10, 0);
		box.hit_effect2 = prefab("hit effect2");
		box.cat = cat_prefab();
		box.cat_force = 500;
		return box;
	}

	public static death_collide death_zone() {
		var zone = new GameObject("death zone").AddComponent<death_collide>();
		zone.failure = prefab("failure", "effect");
		zone.lose_life = true;
		return zone;
	}

	// Collisions are not detected by the stand-in: the host sends them, as Unity's physics would.
	public static void hit(Component target, GameObject other) =>
		target.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(other));

	/// <summary>
	/// mouse_pressed is cleared at the end of each frame, so GetMouseButtonDown is true only in the
	/// first of the two frames. mouse_held stays true in both, and the second frame sees the
	/// pointer at the new place.
	/// </summary>
	public static void drag(float x, float y, float to_x, float to_y) {
		Host.set_mouse(x, y);
		Host.press_mouse();
		Host.frame();
		Host.set_mouse(to_x, to_y);
		Host.frame();
	}

	/// <summary>
	/// mouse_released is true for this one frame only. The frame clears it at its end.
	/// </summary>
	public static void release() {
		Host.release_mouse();
		Host.frame();
	}
}
