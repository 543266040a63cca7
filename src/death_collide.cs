/*
 * Removes the collider of "closed box" objects entering this trigger; anything else is destroyed
 * where a failure effect spawns, and with lose_life set it costs a life and refreshes the life
 * icons.
 */
using UnityEngine;

public class death_collide : MonoBehaviour {
    public GameObject failure;
    public bool lose_life;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "closed box"){
			Destroy(other);
		} else {
			Instantiate(failure).transform.position = other.transform.position;
			Destroy(other.gameObject);
			if (lose_life) {
				GameObject.Find ("score card").GetComponent<score_card> ().loselife ();
				GameObject.Find ("lives left").GetComponent<draw_lives> ().update_lives ();

			}

		}
	}
	void OnTriggerExit2D(Collider2D other){
		
	}
}
