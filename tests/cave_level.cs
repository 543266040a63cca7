/*
 * Drives the cave level's game scripts through xUnit tests. Each test builds the objects it needs
 * with the cave_scene helpers, advances Host by frames or sends clicks, key and button presses,
 * then checks the objects it finds by name. Spawned prefabs are found under Unity's "(Clone)"
 * suffix. The scene base constructor resets Host before every test, and tests run one at a time,
 * so objects from one test never reach the next.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static cave_scene;

/// <summary>
/// The cave level's scripts, and the branches they rest on.
/// </summary>
public class cave_level : scene {
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void launch_spawns_a_cat_at_the_game_runner_and_pushes_it_right(bool click) {
		var runner = game_runner();
		// The runner's obj1 is set kinematic, yet the launched cat's own body is still expected to
		// be dynamic.
		runner.obj1.GetComponent<Rigidbody2D>().isKinematic = true;
		var launcher = new GameObject("launcher").AddComponent<launch>();
		launcher.launch_power = 500;
		Host.frame();
		// The Theory runs both inputs, a click sent as a message and the Fire1 button, so each
		// must lead to the same launch.
		if (click) launcher.gameObject.SendMessage("OnMouseDown");
		else Host.press_button("Fire1");
		Host.frame();
		var body = GameObject.Find("cat_4.16.16(Clone)").GetComponent<Rigidbody2D>();
		Assert.False(body.isKinematic);
		// With launch_power 500 the cat is expected to move right at 10 and sit between x 30 and
		// 30.5, and the launcher object is gone afterwards.
		Assert.Equal(10, body.velocity.x, 3);
		Assert.InRange(body.transform.position.x, 30, 30.5f);
		Assert.Null(GameObject.Find("launcher"));
	}

	[Fact]
	public void a_click_on_the_launcher_that_is_also_fire1_launches_one_cat() {
		game_runner();
		var launcher = new GameObject("launcher").AddComponent<launch>();
		Host.frame();
		launcher.gameObject.SendMessage("OnMouseDown");
		Host.press_button("Fire1");
		Host.frame();
		// A click and Fire1 in the same frame still leave one tagged cat, so the two inputs don't
		// each launch.
		Assert.Single(GameObject.FindGameObjectsWithTag("my_tag"));
	}

	[Fact]
	public void a_waiting_catcher_holds_the_first_cat_and_ignores_the_rest() {
		var catcher = new_catcher(false);
		Host.frame();
		catcher.state = "waiting";
		hit(catcher, new GameObject("rock"));
		Assert.Equal("waiting", catcher.state);
		var cat = cat_at(10, 5);
		hit(catcher, cat);
		// The caught cat moves from (10, 5) to (12, 7), two units up and right, and is pinned as
		// kinematic.
		Assert.Equal(new Vector3(12, 7, 0), cat.transform.position);
		Assert.True(cat.GetComponent<Rigidbody2D>().isKinematic);
		Assert.Equal("charging", catcher.state);
		// A second cat hitting while the catcher is charging is neither held nor pinned, and
		// pending_object stays the first cat.
		var second = cat_at(10, 5);
		hit(catcher, second);
		Assert.Same(cat, catcher.pending_object);
		Assert.False(second.GetComponent<Rigidbody2D>().isKinematic);

		// With the state forced back to waiting, OnCollisionStay2D catches as well and sets the
		// cat's animator action to charging.
		catcher.state = "waiting";
		catcher.gameObject.SendMessage("OnCollisionStay2D", new Collision2D(second));
		Assert.Same(second, catcher.pending_object);
		Assert.Equal("charging", second.GetComponent<cat_animator>().action);
	}

	/// <summary>
	/// Runs one frame after wiring the charge button, so both objects have started before a test
	/// drags.
	/// </summary>
	static custom_collider catcher_and_button(bool holding) {
		var catcher = new_catcher(holding);
		charge_button(catcher);
		Host.frame();
		return catcher;
	}

	/// <summary>
	/// Counts how many of the four sound prefabs exist, not how often one played, so a repeated
	/// sound adds nothing.
	/// </summary>
	static int sounds_played() => new[] { "sound1", "sound2", "sound3", "sound4" }.Count(sound => GameObject.Find(sound + "(Clone)") != null);

	[Fact]
	public void a_drag_from_the_left_quarter_aims_and_the_release_fires_against_it() {
		var catcher = catcher_and_button(true);
		var body = catcher.pending_object.GetComponent<Rigidbody2D>();
		// The drag's x and y steps are equal, 180 each, which gives the 45 degree arrow; the
		// release speed of 14.142 on both axes is a speed of 20 at 45 degrees.
		drag(200, 300, 20, 120);
		var arrow = GameObject.Find("aim arrow(Clone)");
		Assert.Equal(1, arrow.transform.localScale.x, 3);
		Assert.Equal(45, arrow.transform.eulerAngles.z, 3);
		release();
		Assert.False(body.isKinematic);
		Assert.Equal(14.142f, body.velocity.x, 2);
		Assert.Equal(14.142f, body.velocity.y, 2);
		Assert.Equal("waiting", catcher.state);
		Assert.Null(GameObject.Find("aim arrow(Clone)"));
		Assert.NotNull(GameObject.Find("catch sound(Clone)"));
		Assert.Equal(1, sounds_played());
	}

	[Fact]
	public void each_of_the_four_sounds_plays_over_many_releases() {
		catcher_and_button(false);
		// Over a hundred releases each of the four sounds is expected to appear at least once.
		for (int i = 0; i < 100; i++) {
			drag(100, 100, 50, 100);
			release();
		}
		Assert.Equal(4, sounds_played());
	}

	[Fact]
	public void a_release_with_no_cat_held_sets_the_catcher_waiting() {
		var catcher = catcher_and_button(false);
		drag(100, 100, 50, 100);
		release();
		Assert.Equal("waiting", catcher.state);
	}

	[Fact]
	public void a_press_outside_the_left_quarter_does_nothing() {
		var catcher = catcher_and_button(true);
		// A press at x 600 lies outside the zone that x 200 and x 100 fall in, so nothing is
		// aimed, the cat stays pinned and the catcher keeps charging.
		drag(600, 300, 400, 100);
		release();
		Assert.Null(GameObject.Find("aim arrow(Clone)"));
		Assert.Equal("charging", catcher.state);
		Assert.True(catcher.pending_object.GetComponent<Rigidbody2D>().isKinematic);
		Assert.Equal(0, sounds_played());
	}

	[Fact]
	public void a_points_box_hit_by_a_cat_scores_spawns_a_cat_and_goes() {
		var card = score_card_of_9();
		var runner = game_runner();
		var map = map_generator(false);
		var box = new_box();
		box.give_points = box.spawn_cats = true;
		Host.frame();
		hit(box, cat_at(50, 12));
		Host.frame();
		Assert.Equal(1, card.score);
		// One hit takes the streak from 1 to 2; the score card test starts from the same 1, since
		// two addscore calls give 3.
		Assert.Equal(2, card.streak);
		Assert.Equal(new Vector3(47, 10, 0), GameObject.Find("hit effect2(Clone)").transform.position);
		Assert.Null(GameObject.Find("box"));
		Assert.Equal(30, Assert.Single(GameObject.FindGameObjectsWithTag("my_tag")).transform.position.x);
		// From the same map_generator(false) setup a points box leaves cave_intensity at 0.48 and
		// a triple box at 0.52, so the two move it in opposite directions.
		Assert.Equal(0.48f, map.cave_intensity, 4);
	}

	[Fact]
	public void a_box_hit_by_what_is_no_cat_does_nothing() {
		var card = score_card_of_9();
		var box = new_box();
		box.give_points = true;
		Host.frame();
		hit(box, prefab("rock", "cave"));
		Host.frame();
		Assert.Equal(0, card.score);
		Assert.NotNull(GameObject.Find("box"));
		Assert.Null(GameObject.Find("hit effect2(Clone)"));
	}

	[Fact]
	public void a_life_box_costs_a_life_and_redraws_the_lives() {
		var card = score_card_of_9();
		var lives = lives_left();
		map_generator(false);
		var box = new_box();
		box.lose_life = true;
		Host.frame();
		hit(box, cat_at(50, 12));
		Assert.Equal(8, card.lives);
		Assert.Equal(0, card.streak);
		Assert.Equal(8, icons(lives).Count(icon => icon == lives.alive));
	}

	[Fact]
	public void a_triple_box_fires_three_cats_right_and_raises_the_intensity() {
		var map = map_generator(false);
		var box = new_box();
		box.shoot3cats = true;
		var cat = cat_at(50, 12);
		hit(box, cat);
		var fired = GameObject.FindGameObjectsWithTag("my_tag").Where(found => found != cat).ToArray();
		// The three cats are expected in order at (50, 13), (47, 10) and (50, 7): above, left of
		// and below (50, 10), not the hitting cat's (50, 12).
		Assert.Equal(new[] { new Vector3(50, 13, 0), new Vector3(47, 10, 0), new Vector3(50, 7, 0) }, fired.Select(found => found.transform.position));
		Assert.All(fired, found => Assert.Equal(new Vector2(10, 0), found.GetComponent<Rigidbody2D>().velocity));
		Assert.All(fired, found => Assert.Equal(0, found.GetComponent<Rigidbody2D>().gravityScale));
		Assert.Equal(0.52f, map.cave_intensity, 4);
	}

	[Theory]
	[InlineData(0, 3, 0, 10, 0)]
	[InlineData(90, 0, 3, 0, 10)]
	[InlineData(270, 0, -3, 0, -5)]
	public void a_rotate_box_fires_a_cat_the_way_it_faces(float facing, float x, float y, float speed_x, float speed_y) {
		map_generator(false);
		var box = new_box();
		box.rotate_cat = true;
		box.transform.eulerAngles = new Vector3(0, 0, facing);
		var cat = cat_at(50, 12);
		hit(box, cat);
		var fired = Assert.Single(GameObject.FindGameObjectsWithTag("my_tag"), found => found != cat);
		Assert.Equal(new Vector3(50 + x, 10 + y, 0), fired.transform.position);
		Assert.Equal(new Vector2(speed_x, speed_y), fired.GetComponent<Rigidbody2D>().velocity);
		Assert.Equal(0, fired.GetComponent<Rigidbody2D>().gravityScale);
	}

	[Fact]
	public void a_click_turns_a_rotate_box_0_90_270_0() {
		var box = new_box();
		box.rotate_cat = true;
		// Each click steps the facing from 0 to 90 to 270 and back to 0, skipping 180.
		foreach (var facing in new[] { 90, 270, 0 }) {
			box.gameObject.SendMessage("OnMouseDown");
			Assert.Equal(facing, box.transform.eulerAngles.z);
		}
	}

	/// <summary>
	/// The length counts tiles, and min and max give the first and last column.
	/// </summary>
	static float[] cave_columns() => GameObject.FindGameObjectsWithTag("cave").Select(tile => tile.transform.position.x).ToArray();

	[Fact]
	public void the_cave_is_laid_ahead_of_the_arrow_and_cleared_behind_it() {
		var arrow = new GameObject("arrow");
		var map = map_generator(true);
		Host.frame();
		// 20 × 14 tiles spanning x 0 to 95 fit twenty columns of fourteen tiles, 5 apart.
		Assert.Equal(20 * 14, cave_columns().Length);
		Assert.Equal(0, cave_columns().Min());
		Assert.Equal(95, cave_columns().Max());
		arrow.transform.position = new Vector3(60, 0, 0);
		Host.frame();
		// With the arrow at 60 the cave reaches 40 columns, up to 195, and redraw_distance becomes
		// 160.
		Assert.Equal(40 * 14, cave_columns().Length);
		Assert.Equal(195, cave_columns().Max());
		Assert.Equal(160, map.redraw_distance);
		arrow.transform.position = new Vector3(250, 0, 0);
		Host.frame();
		// With the arrow at 250 the columns before 150 are cleared and the cave runs to 295: 30
		// columns.
		Assert.Equal(30 * 14, cave_columns().Length);
		Assert.Equal(150, cave_columns().Min());
		Assert.Equal(295, cave_columns().Max());
		var boxes = GameObject.FindGameObjectsWithTag("box");
		Assert.NotEmpty(boxes);
		Assert.Equal(0, boxes.Length % 2);
	}

	[Fact]
	public void hitting_the_reset_box_lays_a_hundred_columns_from_x_14_and_goes() {
		new GameObject("arrow");
		var map = map_generator(true);
		map.cave_intensity = 0.3f;
		Host.frame();
		hit(map, cat_at(0, 0));
		Host.frame();
		// A hundred columns are added to the first twenty, starting at 14 and 5.5 apart, so the
		// last is at 14 + 99 × 5.5 = 558.5.
		Assert.Equal((20 + 100) * 14, cave_columns().Length);
		Assert.Equal(14 + 99 * 5.5f, cave_columns().Max(), 3);
		Assert.Equal(new Vector3(-4, 4, 3), GameObject.Find("hit effect(Clone)").transform.position);
		Assert.Null(GameObject.Find("map  generator"));
	}

	[Fact]
	public void the_death_zone_removes_what_enters_and_costs_a_life() {
		var card = score_card_of_9();
		var lives = lives_left();
		var zone = death_zone();
		var cat = cat_at(5, -20);
		var closed = new GameObject("closed box");
		closed.tag = "closed box";
		closed.AddComponent<Collider2D>();
		Host.frame();
		var where = cat.transform.position;
		// The cat is destroyed, leaving one effect where it stood and costing a life; the closed
		// box stays and only loses its collider.
		zone.gameObject.SendMessage("OnTriggerEnter2D", cat.GetComponent<Collider2D>());
		zone.gameObject.SendMessage("OnTriggerEnter2D", closed.GetComponent<Collider2D>());
		Host.frame();
		Assert.Null(GameObject.Find("cat_4.16.16(Clone)"));
		Assert.Equal(where, Assert.Single(GameObject.FindGameObjectsWithTag("effect")).transform.position);
		Assert.Equal(8, card.lives);
		Assert.Equal(8, icons(lives).Count(icon => icon == lives.alive));
		Assert.NotNull(GameObject.Find("closed box"));
		Assert.Null(closed.GetComponent<Collider2D>());
	}

	/// <summary>
	/// Sets up the objects the game-over path looks up: a runner with its timer on, a camera, an
	/// arrow at (500, 20), the score display, a charge button and a box.
	/// </summary>
	static custom_generator game_over_scene() {
		var runner = game_runner();
		runner.timer = true;
		new GameObject("Main Camera").AddComponent<Camera>();
		new GameObject("arrow").transform.position = new Vector3(500, 20, 0);
		display_score();
		new GameObject("charge button").AddComponent<mouse_down>();
		new GameObject("box").tag = "box";
		return runner;
	}

	[Fact]
	public void with_no_cats_left_the_game_is_over() {
		var runner = game_over_scene();
		// With no cat in play the box survives 45 frames and is gone by frame 55.
		Host.frame(45);
		Assert.NotNull(GameObject.Find("box"));
		Host.frame(10);
		Assert.Null(GameObject.Find("box"));
		Assert.Equal(450, GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize);
		// The spinner sits at the arrow's x and y and the retry button 275 lower, both at z -4.
		Assert.Equal(new Vector3(500, 20, -4), GameObject.Find("spinner(Clone)").transform.position);
		Assert.Equal(new Vector3(500, -255, -4), GameObject.Find("retry button(Clone)").transform.position);
		Assert.StartsWith("0\n", GameObject.Find("display score").GetComponent<GUIText>().text);
		Assert.NotEqual("0\n", GameObject.Find("display score").GetComponent<GUIText>().text);
		Assert.True(GameObject.Find("charge button").GetComponent<mouse_down>().gameover);
		Assert.False(runner.timer);
		Host.press_key("escape");
		Host.frame();
		Assert.True(Host.quit);
	}

	[Fact]
	public void a_game_over_check_with_a_cat_in_play_goes_on() {
		var runner = game_over_scene();
		// One cat from the runner keeps the timer on and the box in place through the same 55
		// frames.
		runner.spawn_cat();
		Host.frame(55);
		Assert.True(runner.timer);
		Assert.NotNull(GameObject.Find("box"));
		Assert.Null(GameObject.Find("spinner(Clone)"));
	}

	[Fact]
	public void the_score_card_counts_points_and_lives() {
		var card = score_card_of_9();
		Host.frame();
		card.addscore();
		card.addscore();
		Assert.Equal(2, card.score);
		Assert.Equal(3, card.streak);
		card.loselife();
		Assert.Equal(8, card.lives);
		Assert.Equal(0, card.streak);
		Host.press_key("escape");
		Host.frame();
		Assert.True(Host.quit);
	}

	[Fact]
	public void below_0_lives_the_card_sets_9_and_loads_level_2_and_is_kept() {
		var card = score_card_of_9();
		new GameObject("arrow");
		Host.frame();
		// Losing a life at 0 sets lives to 9 and loads level 2; the arrow goes with the level
		// while the card stays.
		card.lives = 0;
		card.loselife();
		Host.frame();
		Assert.Equal(9, card.lives);
		Assert.Equal(2, Host.level);
		Assert.Null(GameObject.Find("arrow"));
		Assert.NotNull(GameObject.Find("score card"));
	}

	[Fact]
	public void past_2000_the_card_plays_the_airhorn_at_the_arrow_and_starts_over() {
		var card = score_card_of_9();
		new GameObject("arrow").transform.position = new Vector3(2100, 30, 0);
		Host.frame();
		card.score = 2000;
		card.addscore();
		Host.frame();
		// The airhorn appears at the arrow's position, and both score and streak go back to 0.
		Assert.Equal(new Vector3(2100, 30, 0), GameObject.Find("airhorn(Clone)").transform.position);
		Assert.Equal(0, card.score);
		Assert.Equal(0, card.streak);
	}

	[Fact]
	public void the_lives_display_shows_one_icon_alive_per_life() {
		var card = score_card_of_9();
		var lives = lives_left();
		Host.frame();
		lives.update_lives();
		Assert.All(icons(lives), icon => Assert.Same(lives.alive, icon));
		card.loselife();
		lives.update_lives();
		// After one life is lost only the last of the nine icons changes, so live icons fill from
		// the front.
		Assert.Equal(new[] { true, true, true, true, true, true, true, true, false }, icons(lives).Select(icon => icon == lives.alive));
	}

	[Fact]
	public void the_score_display_shows_the_final_score_scaled_to_the_screen() {
		var card = score_card_of_9();
		Host.frame();
		card.score = 7;
		// A 1000 by 500 screen is expected to give font size 20; with constant_update off the text
		// is the card's score 7 with no line break.
		Host.set_screen(1000, 500);
		var display = display_score();
		display.constant_update = false;
		Host.frame();
		Assert.Equal("7", display.GetComponent<GUIText>().text);
		Assert.Equal(20, display.GetComponent<GUIText>().fontSize);
	}

	[Fact]
	public void the_live_score_display_shows_the_camera_x_and_pushes_the_card_past_2000_once() {
		var card = score_card_of_9();
		new GameObject("arrow");
		new GameObject("Main Camera").transform.position = new Vector3(2000.6f, 0, 0);
		var display = display_score();
		Host.frame(3);
		// The camera's x of 2000.6 is shown as 2001, and over three frames the card passes 2000
		// once, drops to 0 and sounds the airhorn.
		Assert.Equal("2001\n", display.GetComponent<GUIText>().text);
		Assert.Equal(0, card.score);
		Assert.NotNull(GameObject.Find("airhorn(Clone)"));
	}

	[Fact]
	public void every_quote_is_drawn_and_none_is_empty() {
		new GameObject("Main Camera");
		var display = display_score();
		Host.frame();
		// Five hundred draws are expected to reach 15 different quotes, none of them the score
		// text "0\n".
		var quotes = Enumerable.Range(0, 500).Select(i => {
			display.set_ai_quote();
			Host.frame();
			return display.GetComponent<GUIText>().text;
		}).ToList();
		Assert.DoesNotContain("0\n", quotes);
		Assert.Equal(15, quotes.Distinct().Count());
	}
}
