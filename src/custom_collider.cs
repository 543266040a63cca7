/*
 * Catches a "my_tag" object that touches this collider in the "waiting" state, shifts it by
 * hover_distance on both axes and makes it kinematic so it stays put. release_charge later frees
 * it and pushes it up and right. The state string switches between "waiting" and "charging", and
 * Start sets it to "charging".
 */
using UnityEngine;

public class custom_collider : MonoBehaviour {
	public float variable_force_up;
	public float variable_force_right;
	public float hover_distance;
	public GameObject pending_object;
	public string state;
	public GameObject sound;

	// Use this for initialization
	void Start () {
		state = "charging";
	}
       // Update is called once per frame
       void Update() {

	}

	void OnCollisionEnter2D(Collision2D coll){
		if (coll.gameObject.tag == "my_tag" && state == "waiting") {
			pending_object = coll.gameObject;
			coll.gameObject.transform.position = new Vector3(coll.gameObject.transform.position.x + hover_distance, coll.gameObject.transform.position.y+ hover_distance, coll.gameObject.transform.position.z);
			coll.gameObject.GetComponent<Rigidbody2D> ().isKinematic = true;
			state = "charging";
		}
	}
	
	void OnCollisionStay2D(Collision2D coll){
		if (coll.gameObject.tag == "my_tag" && state == "waiting") {
			pending_object = coll.gameObject;
			coll.gameObject.transform.position = new Vector3(coll.gameObject.transform.position.x + hover_distance, coll.gameObject.transform.position.y+ hover_distance, coll.gameObject.transform.position.z);
			coll.gameObject.GetComponent<Rigidbody2D> ().isKinematic = true;
			// Only the stay handler changes the cat's animation; cat_animator draws no "charging"
			// frames, so the sprite holds.
			coll.gameObject.GetComponent<cat_animator> ().set_action ("charging");
			state = "charging";
		}
	}

	/// <summary>
	/// Launches only in the charging state, but zeroes both forces on every call, so the caller
	/// must set them again before each release.
	/// </summary>
	public void release_charge(){
		if (state == "charging") {
			pending_object.gameObject.GetComponent<Rigidbody2D> ().isKinematic = false;
			pending_object.gameObject.GetComponent<Rigidbody2D> ().AddForce (Vector2.up * variable_force_up);
			pending_object.gameObject.GetComponent<Rigidbody2D> ().AddForce (Vector2.right * variable_force_right);
			state = "waiting";
			Instantiate (sound);
			
		}
		variable_force_up = 0;
		variable_force_right = 0;
	}
}
