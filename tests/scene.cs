using System.Linq;
using UnityEngine;
using Xunit;

// The scene is one, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts afresh and builds the objects that the scripts look up, under their names.
/// </summary>
public abstract class scene {
	protected scene() {
		Host.reset();
	}

	protected static GameObject prefab(string name, string tag = null) {
		var made = Host.prefab(name);
		made.tag = tag;
		return made;
	}

	protected static GameObject cat_prefab() {
		var cat = prefab("cat_4.16.16", "my_tag");
		cat.AddComponent<Rigidbody2D>();
		cat.AddComponent<SpriteRenderer>();
		cat.AddComponent<cat_animator>();
		cat.AddComponent<Collider2D>();
		return cat;
	}

	protected static GameObject cat_at(float x, float y) {
		var cat = Object.Instantiate(cat_prefab());
		cat.transform.position = new Vector3(x, y, 0);
		return cat;
	}

	protected static custom_generator game_runner() {
		var runner = new GameObject("GameRunner").AddComponent<custom_generator>();
		runner.transform.position = new Vector3(30, 40, 0);
		runner.obj1 = cat_prefab();
		return runner;
	}

	protected static score_card score_card_of_9() {
		var card = new GameObject("score card").AddComponent<score_card>();
		card.lives = 9;
		card.airhorn = prefab("airhorn");
		return card;
	}

	protected static draw_lives lives_left() {
		var lives = new GameObject("lives left").AddComponent<draw_lives>();
		lives.alive = new Sprite();
		lives.dead = new Sprite();
		foreach (var field in typeof(draw_lives).GetFields().Where(field => field.Name.StartsWith("life")))
			field.SetValue(lives, new GameObject(field.Name).AddComponent<SpriteRenderer>().gameObject);
		return lives;
	}

	protected static Sprite[] icons(draw_lives lives) =>
		Enumerable.Range(1, 9).Select(i => ((GameObject)typeof(draw_lives).GetField("life" + i).GetValue(lives)).GetComponent<SpriteRenderer>().sprite).ToArray();

	protected static custom_collider2 map_generator(bool lay_cave) {
		var map = new GameObject("map  generator").AddComponent<custom_collider2>();
		map.cave_intensity = 0.5f;
		map.redraw_distance = 50;
		map.reset_board_when_hit = lay_cave;
		map.hit_effect = prefab("hit effect");
		map.hit_effect2 = prefab("hit effect2");
		map.death_box = prefab("death box", "box");
		map.multiply_box = prefab("multiply box", "box");
		foreach (var field in typeof(custom_collider2).GetFields().Where(field => field.Name.StartsWith("top_") || field.Name.StartsWith("bot_")))
			field.SetValue(map, prefab(field.Name, "cave"));
		return map;
	}

	protected static void hit(Component target, GameObject other) =>
		target.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(other));
}
