/*
 * Turns a mouse drag that starts in the left quarter of the screen into a launch. Pressing there
 * creates an arrow, and holding rotates and scales it against the drag. Releasing passes the
 * reversed drag direction, scaled by force_adjustment, to my_object's custom_collider and calls
 * release_charge. It then plays one of four sound prefabs and removes the arrow.
 */
using UnityEngine;

public class mouse_down : MonoBehaviour
{
    public float y_angle_adjustment;
    public GameObject my_object;
    public float float_adjustment;
    public float force_adjustment;
    private float playfield_X;
    public float increment_force;
    public float start_launch;
    public float end_launch;
    public Vector3 start_pos;
    public Vector3 end_pos;
    public GameObject arrow;
    private GameObject my_arrow;
    private float my_time;
    public float wait_time;
    public GameObject sound1;
    public GameObject sound2;
    public GameObject sound3;
    public GameObject sound4;
    public GameObject bomb;
    public Camera my_cam;
    //for end of level
    public bool gameover;
    // Use this for initialization
    void Start()
    {
        my_time = Time.time + wait_time;
        // Pixels, matching Input.mousePosition; e.g. a screen 1920 wide gives 480. Computed once
        // in Start.
        playfield_X = Screen.width * 0.25f;
        gameover = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            start_pos = Input.mousePosition;
            start_pos.z = 0;
            start_launch = Time.time;

            // start_pos persists across frames, so the hold and release branches repeat this test
            // and act only for drags begun in the zone.
            if (start_pos.x < playfield_X)
            {
                my_arrow = Instantiate(arrow);
            }
            else
            {
                if (gameover == false)
                {
                }
            }
        }

        if (Input.GetMouseButton(0))
        {
            if (start_pos.x < playfield_X)
            {
                Debug.Log("im rotating");
                // Points from the pointer back to the press point, so the arrow faces away from
                // the drag.
                Vector3 Pos = start_pos - Input.mousePosition;


                // Scale grows by 1 per 180 pixels dragged left; dragging right of the press point
                // gives a negative, mirrored scale.
                my_arrow.transform.localScale = new Vector3((start_pos.x - Input.mousePosition.x) / 180, (start_pos.x - Input.mousePosition.x) / 180, (start_pos.x - Input.mousePosition.x) / 180);

                float Angle = Mathf.Atan2(Pos.y, Pos.x) * Mathf.Rad2Deg;

                my_arrow.transform.eulerAngles = new Vector3(0, 0, Angle);
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            if (start_pos.x < playfield_X)
            {
                end_launch = Time.time;
                end_pos = Input.mousePosition;

                end_pos.z = 0;

                // Only direction survives normalising; e.g. a drag from (100,100) to (40,20) gives
                // dir (-0.6,-0.8), so up force is 0.8 and right 0.6 times force_adjustment.
                // Releasing on the press point yields zero force.
                Vector3 dir = end_pos - start_pos;
                dir.Normalize();

                try
                {
                    my_object.GetComponent<custom_collider>().variable_force_up = -dir.y * force_adjustment;
                    my_object.GetComponent<custom_collider>().variable_force_right = -dir.x * force_adjustment;
                    my_object.GetComponent<custom_collider>().release_charge();

                }
                catch
                {
                    // Any exception in the block above, such as my_object lacking a
                    // custom_collider, instead puts the object named catcher back into waiting.
                    GameObject.Find("catcher").GetComponent<custom_collider>().state = "waiting";
                }

                // Both arguments are integers, so the int overload returns 0 to 3 and each sound
                // has a 1 in 4 chance.
                float random_sound = Random.Range(0, 4);

                if (random_sound > 2)
                {
                    Instantiate(sound1);
                }
                else if (random_sound > 1)
                {
                    Instantiate(sound2);
                }
                else if (random_sound > 0)
                {
                    Instantiate(sound3);
                }
                else
                {
                    Instantiate(sound4);
                }
                Destroy(my_arrow);
            }
        }
    }

    void OnMouseDown()
    {
    }
}
