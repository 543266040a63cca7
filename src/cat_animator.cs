/*
 * Swaps a SpriteRenderer's sprite to animate a cat according to the action string. Falling and
 * flying frames advance on one shared timer every wait_time seconds. Bouncing runs on its own
 * timer of my_bounce_wait seconds and, after its third frame, hands over to flying through
 * set_action. Any other action, such as "charging", matches no branch and leaves the current
 * sprite in place.
 */
using UnityEngine;

public class cat_animator : MonoBehaviour {
	public string action;
	public Sprite falling1;
	public Sprite falling2;
	public Sprite falling3;
	public Sprite falling4;
	public Sprite falling5;
	public Sprite falling6;
	/// <summary>
	/// Frame counter held as a float: it steps 0 to 5, showing falling1 to falling6, then wraps to
	/// 0, so one cycle takes six ticks, e.g. 0.6 seconds when wait_time is 0.1.
	/// </summary>
	private float falling_index;
	
	public Sprite bouncing1;
	public Sprite bouncing2;
	public Sprite bouncing3;
	public float my_bounce_time;
	public float my_bounce_wait;
	private float bouncing_index;
	
	public Sprite flying1;
	public Sprite flying2;
	public Sprite flying3;
	private float flying_index;

	public float wait_time;
	private float my_time;
	private SpriteRenderer my_sprite_renderer;

	// Use this for initialization
	void Start () {
		my_time = Time.time + wait_time;
		my_sprite_renderer = transform.gameObject.GetComponent<SpriteRenderer>();
		falling_index = 0;
		flying_index = 0;
	}

	// Update is called once per frame
	void Update () {
		if (my_time < Time.time) {
			if(action == "falling"){
				if (falling_index == 0) {
					my_sprite_renderer.sprite = falling1;
					falling_index += 1;
				} else if (falling_index == 1) {
					my_sprite_renderer.sprite = falling2;
					falling_index += 1;
				} else if (falling_index == 2) {
					my_sprite_renderer.sprite = falling3;
					falling_index += 1;
				} else if (falling_index == 3) {
					my_sprite_renderer.sprite = falling4;
					falling_index += 1;
				} else if (falling_index == 4) {
					my_sprite_renderer.sprite = falling5;
					falling_index += 1;
				} else if (falling_index > 4) {
					my_sprite_renderer.sprite = falling6;
					falling_index = 0;
				}
			}
			
			if(action == "flying"){
				if (flying_index == 0) {
					my_sprite_renderer.sprite = flying1;
					flying_index += 1;
				} else if (flying_index == 1) {
					my_sprite_renderer.sprite = flying2;
					flying_index += 1;
				} else if (flying_index > 1) {
					my_sprite_renderer.sprite = flying3;
					flying_index = 0;
				}
			}
			
			my_time = Time.time + wait_time;
		}
		
		if (my_bounce_time < Time.time && action == "bouncing" ) {
			if (bouncing_index == 0) {
				my_sprite_renderer.sprite = bouncing1;
				bouncing_index += 1;
			} else if (bouncing_index == 1) {
				my_sprite_renderer.sprite = bouncing2;
				bouncing_index += 1;
			} else if (bouncing_index > 1) {
				my_sprite_renderer.sprite = bouncing3;
				set_action("flying");
			}
			my_bounce_time = my_bounce_wait + Time.time;
		}
	}
	
	/// <summary>
	/// Restarts the bounce sequence so that a new bouncing action shows bouncing1 first, one
	/// my_bounce_wait after this call.
	/// </summary>
	public void set_action(string my_action){
		my_bounce_time = my_bounce_wait + Time.time;
		action = my_action;
		bouncing_index = 0;
	}
}
