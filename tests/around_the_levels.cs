using System;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;
using Xunit;
using static cave_scene;

/// <summary>
/// The scripts around the levels, and the branches they rest on.
/// </summary>
public class around_the_levels : scene {
	[Fact]
	public void find_and_follow_goes_behind_the_rightmost_tagged_object_every_how_often() {
		var follower = new GameObject("follower").AddComponent<find_and_follow>();
		follower.my_tag = "map";
		follower.how_often = 1;
		follower.x_buffer = 5;
		new GameObject("left map") { tag = "map" }.transform.position = new Vector3(10, 3, 0);
		var right = new GameObject("right map") { tag = "map" };
		right.transform.position = new Vector3(50, 4, 0);
		// After 1.1 s, past how_often 1, the follower is expected at the rightmost x, 50, minus
		// x_buffer 5, which is 45. It takes its y, 4, from that object.
		Host.frame(55);
		Assert.Equal(new Vector3(45, 4, 0), follower.transform.position);
		right.transform.position = new Vector3(80, 4, 0);
		// One frame after the move, the position is still 45 because the next look is not yet due.
		Host.frame();
		Assert.Equal(new Vector3(45, 4, 0), follower.transform.position);
		Host.frame(55);
		// After another 1.1 s the follower is at 80 - 5 = 75.
		Assert.Equal(new Vector3(75, 4, 0), follower.transform.position);
		right.transform.position = new Vector3(-20, 4, 0);
		Object.Destroy(GameObject.Find("left map"));
		Host.frame(55);
		Assert.Equal(new Vector3(75, 4, 0), follower.transform.position);
	}

	// Runs frames until done, at most 1000, and tells how many it took.
	static int frames_until(Func<bool> done) {
		// The cap of 1000 frames means a condition that never holds returns 1000 instead of
		// looping forever.
		int count = 0;
		for (; !done() && count < 1000; count++) Host.frame();
		return count;
	}

	/// <summary>
	/// Returns the sprite after the first change. If none comes within 1000 frames, it returns the
	/// same sprite.
	/// </summary>
	static Sprite next_sprite(SpriteRenderer renderer) {
		var before = renderer.sprite;
		frames_until(() => renderer.sprite != before);
		return renderer.sprite;
	}

	// Gives the script's sprite fields prefix1 to prefixN blank sprites of their own.
	static Sprite[] sprites(MonoBehaviour script, string prefix, int count) =>
		Enumerable.Range(1, count).Select(i => {
			var sprite = new Sprite();
			script.GetType().GetField(prefix + i).SetValue(script, sprite);
			return sprite;
		}).ToArray();

	static void near(Vector3 expected, Vector3 actual) =>
		Assert.InRange(Vector3.Distance(expected, actual), 0, 0.1f);

	[Fact]
	public void the_cat_animator_cycles_falling_and_flying_sprites_every_wait_time() {
		var cat = Object.Instantiate(cat_prefab());
		var animator = cat.GetComponent<cat_animator>();
		animator.wait_time = 0.1f;
		var falling = sprites(animator, "falling", 6);
		var flying = sprites(animator, "flying", 3);
		animator.action = "falling";
		// 4 frames is 0.08 s, under wait_time 0.1, so no sprite has been set yet.
		Host.frame(4);
		Assert.Null(cat.GetComponent<SpriteRenderer>().sprite);
		// Expects falling1 to falling6 and then falling1 again, one per change.
		Assert.Equal(falling.Append(falling[0]), falling.Append(falling[0]).Select(_ => next_sprite(cat.GetComponent<SpriteRenderer>())).ToArray());
		animator.action = "flying";
		Assert.Equal(flying.Append(flying[0]), flying.Append(flying[0]).Select(_ => next_sprite(cat.GetComponent<SpriteRenderer>())).ToArray());
	}

	[Fact]
	public void the_cat_animator_bounces_once_then_flies_and_set_action_restarts_the_bounce() {
		var cat = Object.Instantiate(cat_prefab());
		var renderer = cat.GetComponent<SpriteRenderer>();
		var animator = cat.GetComponent<cat_animator>();
		animator.wait_time = 0.1f;
		animator.my_bounce_wait = 0.05f;
		var bouncing = sprites(animator, "bouncing", 3);
		var flying = sprites(animator, "flying", 3);
		Host.frame();
		animator.set_action("bouncing");
		Assert.Equal(bouncing[0], next_sprite(renderer));
		Assert.Equal(bouncing[1], next_sprite(renderer));
		// A second set_action partway through the bounce starts again at bouncing1. After
		// bouncing3 comes flying1, and action then reads "flying".
		animator.set_action("bouncing");
		Assert.Equal(new[] { bouncing[0], bouncing[1], bouncing[2], flying[0] }, Enumerable.Range(0, 4).Select(_ => next_sprite(renderer)).ToArray());
		Assert.Equal("flying", animator.action);
	}

	[Fact]
	public void the_idle_animation_shows_its_seven_sprites_in_turn_and_loops() {
		var guy = new GameObject("guy");
		var renderer = guy.AddComponent<SpriteRenderer>();
		var animator = guy.AddComponent<guy_animator>();
		animator.wait_time = 0.1f;
		var idle = sprites(animator, "idle", 7);
		Assert.Equal(idle.Append(idle[0]), idle.Append(idle[0]).Select(_ => next_sprite(renderer)).ToArray());
	}

	[Fact]
	public void the_colour_flickers_at_random_times_up_to_wait_time() {
		var renderer = new GameObject("light").AddComponent<SpriteRenderer>();
		var flicker = renderer.gameObject.AddComponent<color_rotate>();
		flicker.my_renderer = renderer;
		flicker.wait_time = 0.5f;
		var before = renderer.color;
		// wait_time 0.5 is 25 frames, so the first change is expected after about that long. Later
		// gaps are random, from 1 to 26 frames.
		Assert.InRange(frames_until(() => !renderer.color.Equals(before)), 25, 27);
		for (int i = 0; i < 5; i++) {
			before = renderer.color;
			Assert.InRange(frames_until(() => !renderer.color.Equals(before)), 1, 26);
			Assert.All(new[] { renderer.color.r, renderer.color.g, renderer.color.b }, channel => Assert.InRange(channel, 0, 1));
		}
	}

	[Fact]
	public void the_touch_buttons_are_up_or_down_while_their_strip_is_held() {
		var buttons = new GameObject("ButtonControls").AddComponent<button_control>();
		// GUI rects count y from the top, so a mouse y of 1080 - 200 is 200 px from the top (the
		// up strip) and 1080 - 700 is 700 px (the down strip). x 500 is expected to lie outside
		// both strips. After release, RepeatButton is false because it needs mouse_held.
		Host.set_mouse(100, 1080 - 200);
		Host.press_mouse();
		Host.frame();
		Assert.True(buttons.up);
		Assert.False(buttons.down);
		Host.set_mouse(100, 1080 - 700);
		Host.frame();
		Assert.False(buttons.up);
		Assert.True(buttons.down);
		Host.set_mouse(500, 1080 - 700);
		Host.frame();
		Assert.False(buttons.up || buttons.down);
		Host.set_mouse(100, 1080 - 700);
		Host.release_mouse();
		Host.frame();
		Assert.False(buttons.up || buttons.down);
	}

	[Fact]
	public void movement_pushes_up_or_down_by_key_axis_or_touch_button() {
		var buttons = new GameObject("ButtonControls").AddComponent<button_control>();
		var body = new GameObject("player").AddComponent<Rigidbody2D>();
		// With gravityScale 0, only AddForce changes the velocity. AddForce adds force × 0.02, so
		// force 100 gives ±2 per frame.
		body.gravityScale = 0;
		var movement = body.gameObject.AddComponent<movement_control>();
		movement.force = 100;
		movement.buffer = 0.5f;
		// This frame lets Start run before any push is measured.
		Host.frame();
		float push(Action input, Action undo) {
			body.velocity = default;
			input();
			Host.frame();
			undo();
			return body.velocity.y;
		}
		Assert.Equal(2, push(() => Host.press_key("up"), () => Host.release_key("up")), 3);
		Assert.Equal(-2, push(() => Host.press_key("down"), () => Host.release_key("down")), 3);
		Assert.Equal(2, push(() => Host.set_axis("Vertical", 0.8f), () => Host.set_axis("Vertical", 0)), 3);
		Assert.Equal(-2, push(() => Host.set_axis("Vertical", -0.8f), () => Host.set_axis("Vertical", 0)), 3);
		// Axis 0.3 is under buffer 0.5 and gives no push. Axis 0.8 gives the full ±2, not a share
		// of it.
		Assert.Equal(0, push(() => Host.set_axis("Vertical", 0.3f), () => Host.set_axis("Vertical", 0)), 3);
		Assert.Equal(2, push(() => buttons.up = true, () => { }), 3);
		Assert.Equal(-2, push(() => buttons.down = true, () => { }), 3);
	}

	[Fact]
	public void the_tilt_follows_the_touch_buttons_and_down_wins() {
		var buttons = new GameObject("ButtonControls").AddComponent<button_control>();
		var tilt = new GameObject("ship").AddComponent<rotate_with_phone>();
		Host.frame();
		float tilt_with(bool up, bool down) {
			buttons.up = up;
			buttons.down = down;
			Host.frame();
			return tilt.transform.eulerAngles.z;
		}
		Assert.Equal(45, tilt_with(true, false), 3);
		// Transform wraps angles into 0 to 360, so a tilt of -45 reads 315. Up and down together
		// also give 315.
		Assert.Equal(315, tilt_with(false, true), 3);
		Assert.Equal(315, tilt_with(true, true), 3);
		Assert.Equal(0, tilt_with(false, false), 3);
	}

	[Fact]
	public void a_click_on_the_level_button_loads_next_level() {
		var button = new GameObject("play").AddComponent<button_down_scerne>();
		button.next_level = 3;
		// SendMessage calls OnMouseDown at once, so the level number is set without any frame.
		button.gameObject.SendMessage("OnMouseDown");
		Assert.Equal(3, Host.level);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void the_scene_transition_slides_the_camera_down_then_loads_or_resets(bool reset) {
		score_card_of_9();
		var camera = new GameObject("Main Camera");
		var transition = new GameObject("transition").AddComponent<mouse_down_scene_transition>();
		transition.my_camera = camera;
		transition.transit_time = 1;
		transition.move_speed = 0.5f;
		transition.move_delta = 0.1f;
		transition.next_level = 4;
		transition.reset = reset;
		Host.frame();
		// Fire1 counts for one frame only. After it come 25 frames, a mouse press and 22 more
		// frames, with no level loaded yet.
		Host.press_button("Fire1");
		Host.frame(25);
		Host.press_mouse();
		Host.frame(22);
		Assert.Null(Host.level);
		Assert.NotNull(GameObject.Find("score card"));
		Host.frame(5);
		// Five frames later the camera has moved down to between -3.5 and -5. Without reset, level
		// 4 is loaded and the score card stays. With reset, no level is loaded and the score card
		// is gone.
		Assert.InRange(camera.transform.position.y, -5, -3.5f);
		Assert.Equal(reset ? null : 4, Host.level);
		Assert.Equal(reset, GameObject.Find("score card") == null);
	}

	[Fact]
	public void after_wait_time_the_score_card_goes_and_level_0_loads() {
		score_card_of_9();
		new GameObject("reset").AddComponent<wait_reset>().wait_time = 1;
		// 45 frames is 0.9 s, under wait_time 1. By 55 frames (1.1 s) the card is gone and level 0
		// is loaded.
		Host.frame(45);
		Assert.NotNull(GameObject.Find("score card"));
		Assert.Null(Host.level);
		Host.frame(10);
		Assert.Null(GameObject.Find("score card"));
		Assert.Equal(0, Host.level);
	}

	[Fact]
	public void the_spawners_copy_their_object_every_rate_seconds_in_each_mode() {
		generator spawner(string name, bool random, bool increment) {
			var made = new GameObject(name).AddComponent<generator>();
			made.transform.position = new Vector3(10, 0, 0);
			made.my_object = prefab(name, name);
			made.rate = 1;
			made.offset_x = 2;
			made.offset_y = 3;
			made.random_offset_y = random;
			made.random_offset_range_y = 5;
			made.increment_offset = increment;
			return made;
		}
		spawner("plain", false, false);
		spawner("random", true, false);
		spawner("increment", false, true);
		// 160 frames is 3.2 s, so each spawner with rate 1 is expected to make 3 copies. Each
		// prefab is tagged with its own name and Instantiate copies the tag, so the search finds
		// only the copies, not the prefab.
		Host.frame(160);
		float[] heights(string name) => GameObject.FindGameObjectsWithTag(name).Select(copy => copy.transform.position.y).ToArray();
		Assert.All(new[] { "plain", "random", "increment" }.SelectMany(GameObject.FindGameObjectsWithTag), copy => Assert.Equal(12, copy.transform.position.x));
		// x is 10 + offset_x 2 = 12. Plain copies sit at y 0 + 3. Random ones fall in 3 to 3 + 5.
		// Incremented ones step 6, 7, 8.
		Assert.Equal(new float[] { 3, 3, 3 }, heights("plain"));
		Assert.Equal(3, heights("random").Length);
		Assert.All(heights("random"), y => Assert.InRange(y, 3, 8));
		Assert.NotEqual(heights("plain"), heights("random"));
		Assert.Equal(new float[] { 6, 7, 8 }, heights("increment"));
	}

	/// <summary>
	/// The end point (6, 8) is 10 units from the origin along (0.6, 0.8).
	/// </summary>
	static lerp new_mover() {
		var mover = new GameObject("mover").AddComponent<lerp>();
		mover.move_x = 6;
		mover.move_y = 8;
		mover.speed = 5;
		return mover;
	}

	[Fact]
	public void the_mover_goes_to_its_end_at_speed_restarts_from_where_it_stands_and_follows() {
		var mover = new_mover();
		mover.random_speed = true;
		mover.min_speed = 6;
		mover.max_speed = 8;
		Host.frame();
		Assert.InRange(mover.speed, 6, 8);
		Host.frame(25);
		// After Start, 25 frames is 0.5 s. The expected point is speed × 0.5 along (0.6, 0.8),
		// which is (0.3, 0.4) × speed.
		near(new Vector3(0.3f, 0.4f, 0) * mover.speed, mover.transform.position);
		Host.frame(100);
		near(new Vector3(6, 8, 0), mover.transform.position);
		mover.follow_target = true;
		mover.speed_x = 0.1f;
		mover.restart();
		Host.frame(25);
		// After restart the path starts from (6, 8), where the mover stands, and speed_x adds 2.4
		// in x over these frames.
		near(new Vector3(6 + 2.4f, 8, 0) + new Vector3(0.3f, 0.4f, 0) * mover.speed, mover.transform.position);
	}

	[Fact]
	public void back_and_forth_turns_the_mover_round_at_the_end() {
		var mover = new_mover();
		mover.back_and_forth = true;
		Host.frame();
		frames_until(() => mover.transform.position.x >= 6);
		Host.frame(50);
		// One second at speed 5 back from the end covers 5 units, halfway, at (3, 4). Reaching 0
		// takes about another 50 frames.
		near(new Vector3(3, 4, 0), mover.transform.position);
		Assert.InRange(frames_until(() => mover.transform.position.x <= 0), 45, 55);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void destroy_when_done_removes_the_mover_at_the_end_or_my_destroy_time_later(bool timed) {
		var mover = new_mover();
		mover.destroy_when_done = true;
		mover.timed_destroy = timed;
		mover.my_destroy_time = 1;
		// Start plus 100 frames is 2 s at speed 5, which is 10 units and just reaches the end.
		Host.frame(101);
		Assert.NotNull(GameObject.Find("mover"));
		Host.frame(5);
		Assert.Equal(timed, GameObject.Find("mover") != null);
		// With timed set, removal waits my_destroy_time 1 s, that is 50 frames.
		Host.frame(50);
		Assert.Null(GameObject.Find("mover"));
	}

	[Fact]
	public void the_bomb_removes_what_it_hits_shows_two_explosions_and_goes() {
		var bomb = new GameObject("bomb").AddComponent<explode>();
		bomb.transform.position = new Vector3(20, 5, 0);
		bomb.wait_time = 5;
		bomb.explosion = prefab("explosion");
		bomb.explosion2 = prefab("explosion2");
		var timed = new GameObject("timed bomb").AddComponent<explode>();
		timed.wait_time = 0.5f;
		Host.frame();
		hit(bomb, new GameObject("rock"));
		Host.frame();
		Assert.Null(GameObject.Find("rock"));
		// The bomb is at (20, 5). The explosions are expected 26.7 above it and 11 below it.
		Assert.Equal(new Vector3(20, 31.7f, 0), GameObject.Find("explosion(Clone)").transform.position);
		Assert.Equal(new Vector3(20, -6, 0), GameObject.Find("explosion2(Clone)").transform.position);
		Assert.NotNull(GameObject.Find("bomb"));
		Host.frame(5);
		Assert.Null(GameObject.Find("bomb"));
		Assert.NotNull(GameObject.Find("timed bomb"));
		// Up to here 27 frames have run, 0.54 s, past the timed bomb's wait_time 0.5.
		Host.frame(20);
		Assert.Null(GameObject.Find("timed bomb"));
	}

	[Fact]
	public void the_camera_eases_above_and_behind_its_target_tilting_as_it_climbs_or_falls() {
		var target = new GameObject("cat");
		target.transform.position = new Vector3(10, 0, 0);
		var camera = new GameObject("Main Camera").AddComponent<smoothfollow2d>();
		camera.target = target.transform;
		camera.rotate = true;
		camera.rotation_speed = 0.5f;
		Host.frame();
		// The camera aims at the target plus (0, 3, -3), that is (10, 3, -3). After one frame it
		// has moved a tenth of the way and tilted 7.5°, half of the full 15°.
		near(new Vector3(1, 0.3f, -0.3f), camera.transform.position);
		Assert.Equal(7.5f, camera.transform.eulerAngles.z, 2);
		Host.frame(200);
		near(new Vector3(10, 3, -3), camera.transform.position);
		Assert.Equal(15, camera.transform.eulerAngles.z, 2);
		target.transform.position = new Vector3(10, -20, 0);
		Host.frame(20);
		// A falling target tilts the camera the other way: -15°, read as 345.
		Assert.Equal(345, camera.transform.eulerAngles.z, 2);
		Object.Destroy(target);
		Host.frame();
		var where = camera.transform.position;
		Host.frame(10);
		// Once the target is destroyed, the camera no longer moves.
		Assert.Equal(where, camera.transform.position);
	}

	[Fact]
	public void the_shake_jitters_left_of_where_it_was_then_puts_it_back() {
		var shaken = new GameObject("camera");
		shaken.transform.position = new Vector3(100, 0, 0);
		shaken.AddComponent<shake>().shake_limit = 1;
		Host.frame();
		// Within a frame the object is moved to about 15 left of its place. After 56 frames it is
		// back exactly.
		Assert.InRange(Vector3.Distance(new Vector3(85, 0, 0), shaken.transform.position), 0, 0.5f);
		Host.frame(55);
		Assert.Equal(new Vector3(100, 0, 0), shaken.transform.position);
	}

	[Fact]
	public void the_step_rotation_turns_a_little_every_rotation_wait_time() {
		var turning = new GameObject("spinner").AddComponent<rotate>();
		turning.rotation_speed = 90;
		turning.rotation_wait_time = 0.5f;
		Host.frame(20);
		Assert.Equal(0, turning.transform.eulerAngles.z);
		Host.frame(10);
		// No turn by 0.4 s. By 0.6 s one step of 90 × 0.02 = 1.8° has been made, and by 1.12 s a
		// second step gives 3.6°.
		Assert.Equal(1.8f, turning.transform.eulerAngles.z, 3);
		Host.frame(26);
		Assert.Equal(3.6f, turning.transform.eulerAngles.z, 3);
	}

	[Fact]
	public void the_timed_destroy_removes_its_object_after_wait_time() {
		new GameObject("effect").AddComponent<timed_destroy>().wait_time = 0.5f;
		// The effect is still there at 0.4 s and gone by 0.6 s, after wait_time 0.5.
		Host.frame(20);
		Assert.NotNull(GameObject.Find("effect"));
		Host.frame(10);
		Assert.Null(GameObject.Find("effect"));
	}

	[Fact]
	public void transport_to_camera_moves_5_past_the_camera_and_shakes_3_seconds() {
		new GameObject("Main Camera").transform.position = new Vector3(40, 0, 0);
		var moved = new GameObject("banner");
		moved.transform.position = new Vector3(0, 7, 0);
		moved.AddComponent<transport_to_camera>().add_shake = true;
		Host.frame();
		// The banner goes to the camera's x 40 plus 5 and keeps its y of 7.
		Assert.Equal(new Vector3(45, 7, 0), moved.transform.position);
		Host.frame(125);
		// About 2.5 s in, it is expected near x 30 while shaking. By 3.1 s it is back at (45, 7).
		Assert.InRange(moved.transform.position.x, 29.5f, 30.5f);
		Host.frame(30);
		Assert.Equal(new Vector3(45, 7, 0), moved.transform.position);
	}

	[Fact]
	public void a_random_size_is_1_or_2_with_alpha_size_over_3() {
		var sized = Enumerable.Range(0, 20).Select(i => {
			var made = new GameObject("star");
			made.AddComponent<SpriteRenderer>();
			made.AddComponent<variable_size>();
			return made;
		}).ToList();
		Host.frame();
		// Alpha is expected to be the scale over 3. The scale stays even in x and y, with z at 1,
		// and across 20 objects both sizes are expected to appear.
		Assert.All(sized, made => Assert.Equal(made.transform.localScale.x / 3, made.GetComponent<SpriteRenderer>().color.a, 4));
		Assert.All(sized, made => Assert.Equal(new Vector3(made.transform.localScale.x, made.transform.localScale.x, 1), made.transform.localScale));
		Assert.Equal(new float[] { 1, 2 }, sized.Select(made => made.transform.localScale.x).Distinct().OrderBy(size => size));
	}
}
