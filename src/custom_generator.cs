/*
 * Spawns cats on request and, while timer is set, checks every wait_time seconds whether any
 * "my_tag" object remains. When none are left, it ends the game: it clears the "box" objects,
 * zooms the main camera out, places a spinner and a retry button at the arrow, shows a quote and
 * marks the charge button as game over.
 */
using UnityEngine;

public class custom_generator : MonoBehaviour {
	public GameObject obj1;
	public GameObject obj2;
	public GameObject obj3;		
	public bool timer;
	public float wait_time;
	private float my_time;

	public GameObject retry_button;
	public GameObject ai_quote;
	public GameObject spinner;
	public GameObject score;

	// Use this for initialization
	void Start () {
		my_time = wait_time + Time.time;
	}

	// Update is called once per frame
	void Update () {
		if (timer && my_time < Time.time) {
			int my_count = 0;

			GameObject[] all_lives = GameObject.FindGameObjectsWithTag ("my_tag");
			foreach ( GameObject my_stuff in all_lives) {

					my_count += 1;

			}
			if (my_count == 0) {
				GameObject[] all_boxes =  GameObject.FindGameObjectsWithTag ("box");
				foreach ( GameObject my_stuff in all_boxes) {
					Destroy(my_stuff);
				}
				GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 450;
				Instantiate(spinner).transform.position = new Vector3(GameObject.Find ("arrow").transform.position.x, GameObject.Find ("arrow").transform.position.y, -4);
				GameObject.Find("display score").GetComponent<draw_score>().set_ai_quote();
				Instantiate (retry_button).transform.position = new Vector3 (GameObject.Find ("arrow").transform.position.x, GameObject.Find ("arrow").transform.position.y - 275, -4);

				// Turning the timer off stops the game-over setup from running again on later
				// checks.
				timer = false;
				GameObject.Find ("charge button").GetComponent<mouse_down>().gameover = true;
			}
			my_time = wait_time + Time.time;
		}

		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}


	public void spawn_cat(){
		Instantiate (obj1).transform.position = transform.position;
	}
}
