/*
 * Builds a scrolling cave of floor, ceiling and filler tiles scattered with death and multiply
 * boxes, and gives each box its hit behaviour through per-instance flags. An instance with
 * reset_board_when_hit set builds the first stretch in Start and, whenever the object named
 * "arrow" passes redraw_distance, adds the next stretch from cave_pos and removes old "cave"
 * objects. Boxes change the cave_intensity of the instance on the object named "map  generator",
 * which sets how fast later caves narrow.
 */
using UnityEngine;

public class custom_collider2 : MonoBehaviour {
	public GameObject hit_effect;
	public GameObject hit_effect2;
	public GameObject box_closed;
	public GameObject regular_box;
	public GameObject multiply_box;
	public GameObject death_box;
	public GameObject cat;
	public GameObject reset_box;
	public GameObject rotate_box;
	public GameObject blocker;
	
	public GameObject top_up;
	public GameObject top_down;
	public GameObject top_flat;
	public GameObject top_filler;
	public GameObject top_filler_left;
	public GameObject top_filler_right;
	
	public GameObject bot_up;
	public GameObject bot_down;
	public GameObject bot_flat;
	public GameObject bot_filler;
	public GameObject bot_filler_left;
	public GameObject bot_filler_right;

	public bool reset_board_when_hit;
	public bool spawn_cats;

	public bool give_points;
	public bool shoot3cats;
	public bool lose_life;
	public float cat_force;

	public bool rotate_cat;
	public float car_rotate_force;
	/// <summary>
	/// Subtracted from the cave height after each generated column; non-resetting box hits lower it
	/// by 0.02 and shoot3cats boxes raise it by 0.04.
	/// </summary>
	public float cave_intensity;
	
	/// <summary>
	/// Arrow x position that triggers the next build; after each build it moves to 100 units past
	/// the arrow.
	/// </summary>
	public float redraw_distance;
	/// <summary>
	/// Start of the next stretch, taken from generate_playfield's return value; Update lowers its y
	/// by 5 before using it.
	/// </summary>
	public Vector2 cave_pos;
	
	// Use this for initialization
	void Start () {
		if (reset_board_when_hit) {
			cave_pos = generate_playfield (0, -10, 20, 6, 5, 0);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (reset_board_when_hit) {
			Vector3 arrow_pos = GameObject.Find ("arrow").transform.position;
			// Old objects tagged "cave" are destroyed once they lie more than 200 units left of
			// the new mark, which is 100 units behind the arrow.
			if (arrow_pos.x > redraw_distance) {
				cave_pos = generate_playfield (cave_pos.x, cave_pos.y - 5, 20, 6, 5, 0);
				redraw_distance = 100 + GameObject.Find ("arrow").transform.position.x;
				foreach (GameObject obj in GameObject.FindGameObjectsWithTag("cave")) {
					if (obj.transform.position.x < (redraw_distance - 200)) {
						Destroy (obj);
					}
				}

			}
		}
	}

	/// <summary>
	/// For a "my_tag" object this runs the flagged effects in order: optional cat spawn and life
	/// loss, a hit effect 3 units left, removal of the other object, optional points, then removal
	/// of this box.
	/// </summary>
	void OnCollisionEnter2D(Collision2D coll){
		if (coll.gameObject.tag == "my_tag") {
			if (spawn_cats) {
				GameObject.Find ("GameRunner").GetComponent<custom_generator> ().spawn_cat ();
			}
			if (lose_life) {
				GameObject.Find ("score card").GetComponent<score_card> ().loselife ();
				GameObject.Find ("lives left").GetComponent<draw_lives> ().update_lives ();
				
			}
			Instantiate (hit_effect2).transform.position = new Vector3 (transform.position.x - 3, transform.position.y, transform.position.z);
			Destroy (coll.gameObject);
			if (give_points) {
				GameObject.Find ("score card").GetComponent<score_card> ().addscore ();
			}
			if (reset_board_when_hit) {
				Instantiate (hit_effect).transform.position = new Vector3 (-4, 4, 3);
				// Builds a 100-column stretch from (14, -1) with 5.5 spacing; its returned end
				// point is not stored in cave_pos.
				generate_playfield (14, -1, 100, 6, 5.5f, 0);
				
				// Destroy takes effect at the end of the frame, so the rotate_cat and shoot3cats
				// code below can still read this box's transform.
				Destroy (transform.gameObject);
			} else {
				Destroy (transform.gameObject);
				GameObject.Find ("map  generator").GetComponent<custom_collider2> ().cave_intensity -= 0.02f;
			}
			
			
			// The new cat follows the box's facing: 0 (or a reading that rounds to 360) fires
			// right, 90 up and 270 down at half force, each from 3 units out with gravity off;
			// only the rightward cat is set to flying.
			if (rotate_cat) {
				Debug.Log ("rotate cat generator");
				GameObject my_cat = Instantiate (cat);
				Debug.Log ("cat generated");
				//rotate!!!
				if (transform.eulerAngles.z == 0 || Mathf.Round (transform.eulerAngles.z) == 360) {
					my_cat.transform.position = transform.position + new Vector3 (3, 0, 0);
					my_cat.GetComponent<Rigidbody2D> ().gravityScale = 0;
					my_cat.GetComponent<Rigidbody2D> ().AddForce (Vector2.right * cat_force );
					my_cat.GetComponent<cat_animator> ().set_action ("flying");
					
				} else if (Mathf.Round (transform.eulerAngles.z) == 90) {
					my_cat.transform.position = transform.position + new Vector3 (0, 3, 0);
					my_cat.GetComponent<Rigidbody2D> ().gravityScale = 0;
					my_cat.GetComponent<Rigidbody2D> ().AddForce (Vector2.up * cat_force );
				} else if (Mathf.Round (transform.eulerAngles.z) == 270) {
					my_cat.transform.position = transform.position + new Vector3 (0, -3, 0);
					my_cat.GetComponent<Rigidbody2D> ().gravityScale = 0;
					my_cat.GetComponent<Rigidbody2D> ().AddForce (Vector2.down * cat_force / 2);
				}
			}
			// Three zero-gravity cats, placed above, left of and below the box, are all pushed
			// right.
			if (shoot3cats) {
				GameObject my_cat = Instantiate (cat);
				my_cat.transform.position = transform.position + new Vector3 (0, 3, 0);
				my_cat.GetComponent<Rigidbody2D> ().gravityScale = 0;
				my_cat.GetComponent<Rigidbody2D> ().AddForce (Vector2.right * cat_force );
				
				my_cat = Instantiate (cat);
				my_cat.transform.position = transform.position + new Vector3 (-3, 0, 0);
				my_cat.GetComponent<Rigidbody2D> ().gravityScale = 0;
				my_cat.GetComponent<Rigidbody2D> ().AddForce (Vector2.right * cat_force );
				
				
				my_cat = Instantiate (cat);
				my_cat.transform.position = transform.position + new Vector3 (0, -3, 0);
				my_cat.GetComponent<Rigidbody2D> ().gravityScale = 0;
				my_cat.GetComponent<Rigidbody2D> ().AddForce (Vector2.right * cat_force );
				
				GameObject.Find ("map  generator").GetComponent<custom_collider2> ().cave_intensity += 0.04f;
			}
		}
	}
	void OnMouseDown(){
		Debug.Log ("down");
		
		// Each click turns a rotate_cat box through 0, 90, 270 and back to 0.
		if (rotate_cat) {
			if (transform.eulerAngles.z == 0 || Mathf.Round (transform.eulerAngles.z) == 360) {
				transform.eulerAngles = new Vector3 (0, 0, 90);
			} else if (Mathf.Round (transform.eulerAngles.z) == 90) {
				transform.eulerAngles = new Vector3 (0, 0, 270);
			} else if (Mathf.Round (transform.eulerAngles.z) == 270) {
				transform.eulerAngles = new Vector3 (0, 0, 0);
			}
		}
	}
	/// <summary>
	/// Lays out columns left to right, offset apart, from floor height y, and returns where the
	/// next stretch should begin. Each column gets a floor piece, a ceiling piece cave_height above
	/// it and filler stacks beyond both, then slots pairs of boxes.
	/// </summary>
	Vector2 generate_playfield(float x, float y, int columns, int slots, float offset, float z){
		// Box rolls above this place death boxes. It drops by cave_height/10000 before each
		// column's boxes, so even the first column uses about 97.996, and rolls of 98 and 99 both
		// qualify, 2% per slot.
		float death_threshold = 98;
		float cave_height = 38.9f;
		int random_slope = 0;
		for (int i = 0; i < columns; i++) {
			
			// A flat column draws a fresh roll, while a column after a slope is forced flat, so
			// slopes never follow each other. A roll of 50 gives an up slope; the next column sees
			// 50, resets to 0 and is flat.
			if(random_slope < 33){
				random_slope = Random.Range(0,100);
			}else {
				random_slope = 0;
			}
			
			if(random_slope < 33){
				Instantiate (bot_flat).transform.position = new Vector3 (x + i * offset, y, z);
				Instantiate (top_flat).transform.position = new Vector3 (x + i * offset, y + cave_height, z);
				Instantiate (bot_filler).transform.position = new Vector3 (x + i * offset, y - offset, z);

				Instantiate (top_filler).transform.position = new Vector3 (x + i * offset, y + cave_height + offset, z);
				Instantiate (top_filler).transform.position = new Vector3 (x + i * offset, y + cave_height + offset*2, z);
				Instantiate (top_filler).transform.position = new Vector3 (x + i * offset, y + cave_height + offset*3, z);
				Instantiate (top_filler).transform.position = new Vector3 (x + i * offset, y + cave_height + offset*4, z);
				Instantiate (top_filler).transform.position = new Vector3 (x + i * offset, y + cave_height + offset*5, z);
				Instantiate (top_filler).transform.position = new Vector3 (x + i * offset, y + cave_height + offset*6, z);
				
				Instantiate (bot_filler).transform.position = new Vector3 (x + i * offset, y - offset*2, z);
				Instantiate (bot_filler).transform.position = new Vector3 (x + i * offset, y - offset*3, z);
				Instantiate (bot_filler).transform.position = new Vector3 (x + i * offset, y - offset*4, z);
				Instantiate (bot_filler).transform.position = new Vector3 (x + i * offset, y - offset*5, z);
				Instantiate (bot_filler).transform.position = new Vector3 (x + i * offset, y - offset*6, z);
			} else if (random_slope < 66) {
				//going up
				y = y + offset;
				
				// y is the running floor height, so the rise carries into all later columns.
				Instantiate (bot_up).transform.position = new Vector3 (x + i * offset, y, z);
				Instantiate (top_up).transform.position = new Vector3 (x + i * offset, y + cave_height - offset, z);
				
				Instantiate (bot_filler_right).transform.position = new Vector3 (x + i * offset, y - offset, z);
				Instantiate (top_filler_left).transform.position = new Vector3 (x + i * offset, y + cave_height, z);
				
				Instantiate (top_filler).transform.position = new Vector3 (x + i * offset, y + cave_height + offset*2, z);
				Instantiate (top_filler).transform.position = new Vector3 (x + i * offset, y + cave_height + offset*3, z);
				Instantiate (top_filler).transform.position = new Vector3 (x + i * offset, y + cave_height + offset*4, z);
				Instantiate (top_filler).transform.position = new Vector3 (x + i * offset, y + cave_height + offset*5, z);
				Instantiate (top_filler).transform.position = new Vector3 (x + i * offset, y + cave_height + offset, z);
				
				Instantiate (bot_filler).transform.position = new Vector3 (x + i * offset, y - offset*2, z);
				Instantiate (bot_filler).transform.position = new Vector3 (x + i * offset, y - offset*3, z);
				Instantiate (bot_filler).transform.position = new Vector3 (x + i * offset, y - offset*4, z);
				Instantiate (bot_filler).transform.position = new Vector3 (x + i * offset, y - offset*5, z);
				Instantiate (bot_filler).transform.position = new Vector3 (x + i * offset, y - offset*6, z);
			}else{
				// After the drop, bot_down is placed one offset higher, at the previous floor
				// height.
				y = y - offset;
				Instantiate (bot_down).transform.position = new Vector3 (x + i *  offset, y + offset, z);
				Instantiate (top_down).transform.position = new Vector3 (x + i * offset, y + cave_height, z);
				
				Instantiate (bot_filler_left).transform.position = new Vector3 (x + i * offset, y, z);
				Instantiate (top_filler_right).transform.position = new Vector3 (x + i *  offset, y + cave_height + offset, z);
				
				Instantiate (top_filler).transform.position = new Vector3 (x + i * offset, y + cave_height + offset*2, z);
				Instantiate (top_filler).transform.position = new Vector3 (x + i * offset, y + cave_height + offset*3, z);
				Instantiate (top_filler).transform.position = new Vector3 (x + i * offset, y + cave_height + offset*4, z);
				Instantiate (top_filler).transform.position = new Vector3 (x + i * offset, y + cave_height + offset*5, z);
				Instantiate (top_filler).transform.position = new Vector3 (x + i * offset, y + cave_height + offset*6, z);
				
				Instantiate (bot_filler).transform.position = new Vector3 (x + i * offset, y - offset*2, z);
				Instantiate (bot_filler).transform.position = new Vector3 (x + i * offset, y - offset*3, z);
				Instantiate (bot_filler).transform.position = new Vector3 (x + i * offset, y - offset*4, z);
				Instantiate (bot_filler).transform.position = new Vector3 (x + i * offset, y - offset*5, z);
				Instantiate (bot_filler).transform.position = new Vector3 (x + i * offset, y - offset, z);
				
			}
			
			cave_height = cave_height - cave_intensity;
			death_threshold = death_threshold - (cave_height / 10000);
			// When the cave closes below -5 the stretch ends early, returning an x that adds
			// redraw_distance instead of the built width.
			if (cave_height < -5){
				return new Vector2 ( x + redraw_distance, y + offset);
			}
			for (int j = 0; j < slots; j++) {
				int random_box = Random.Range (0, 100);
				// The integer Range overload gives a whole-number jitter from 0 to 3.
				float random_y_offset = Random.Range (0, 4);

				// Each pair mirrors itself: one box sits j offsets above the floor and the other
				// the same distance below the ceiling. Rolls of 0 to 3 give multiply boxes, 4% per
				// slot.
				if (random_box > death_threshold) {
					Instantiate (death_box).transform.position = new Vector3 (x + i * offset, y + j * offset + random_y_offset, z);
					Instantiate (death_box).transform.position = new Vector3 (x + i * offset, y - j * offset - random_y_offset + cave_height, z);
				} else if (random_box < 4) {
					Instantiate (multiply_box).transform.position = new Vector3 (x + i * offset, y + j * offset + random_y_offset, z);
					Instantiate (multiply_box).transform.position = new Vector3 (x + i * offset, y - j * offset - random_y_offset + cave_height, z);
				}
			}
		}
		// x end is columns times offset past the start; y is one offset above the last floor height.
		return new Vector2( columns * offset + x, y + offset);
		
	}
}
