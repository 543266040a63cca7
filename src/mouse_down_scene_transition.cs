/*
 * After a held mouse button or a Fire1 press, scrolls my_camera down by move_speed every
 * move_delta seconds. Once transit_time has passed, it either loads next_level or, when reset is
 * set, destroys the object named score card.
 */
using UnityEngine;

public class mouse_down_scene_transition : MonoBehaviour {
    public float transit_time;
    private float my_time;
    public float move_speed;
    public float move_delta;
    private float my_nested_time;
    public int next_level;
    //special condition to reset scene
    public bool reset;
    private bool start_transit;
    public GameObject my_camera;
	// Use this for initialization
	void Start () {
        start_transit = false;
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButton(0) || Input.GetButtonDown("Fire1"))
        {
            // Later clicks are ignored, so holding the button does not keep pushing both deadlines
            // back.
            if (!start_transit)
            {
                Debug.Log("starting transition");
                my_time = Time.time + transit_time;
                my_nested_time = Time.time + move_delta;
                start_transit = true;
            }
        }

        if (start_transit)
        {
            if (my_nested_time < Time.time)
            {
                my_camera.transform.position = new Vector3(my_camera.transform.position.x, my_camera.transform.position.y-move_speed, my_camera.transform.position.z);
                my_nested_time = Time.time + move_delta;
            }
                //transit to next level using an overlay
            if (my_time < Time.time)
            {
                //if gme scene is being anchored
                if(reset)
                {
                    // No level is loaded in this branch, and the deadline check keeps running on
                    // each later frame.
                    Destroy(GameObject.Find("score card"));
                }
                else
                {
                    Application.LoadLevel(next_level);
                }
            }
        }
	}
}
