/*
 * Moves an object in a straight line from its start by (move_x, move_y) at speed units per second.
 * At the end it ping-pongs, destroys itself, or rests there. With follow_target set, both
 * endpoints slide right by speed_x each frame, so the path travels along. restart() re-anchors the
 * path at the current position.
 */
using UnityEngine;

public class lerp : MonoBehaviour {

	public float speed = 1f;
    public float smooth = 5f;
    public float move_x;
    public float move_y;
    public float speed_x;
    public bool follow_target;

    public bool random_speed;
    public bool destroy_when_done;
    public float min_speed;
    public float max_speed;
    public float my_destroy_time;
    public bool timed_destroy;


    private Vector3 endMarker;
    private Vector3 startMarker;
    private float startTime;
    private float journeyLength;

    public bool back_and_forth;
    // Use this for initialization
	void Start () {
        if (random_speed)
        {
            speed = Random.Range(min_speed, max_speed);
        }
        startTime = Time.time;
        endMarker = new Vector3(transform.position.x + move_x, transform.position.y + move_y, transform.position.z);
        startMarker = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        // The path length turns distance covered into a 0-to-1 fraction in move.
        journeyLength = Vector3.Distance(startMarker, endMarker);
    }

    //some things require a restart of the movement if the camera position changes
    public void restart()
    {
        if (random_speed)
        {
            speed = Random.Range(min_speed, max_speed);
        }
        startTime = Time.time;
        endMarker = new Vector3(transform.position.x + move_x, transform.position.y +move_y, transform.position.z);
        startMarker = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        journeyLength = Vector3.Distance(startMarker, endMarker);
    }
	
	// Update is called once per frame
	void Update () {
        move();
        if(follow_target)
        {
            follow();
        }
    }

    //move
    private void move()
    {
        //finds where we should be
        float distCovered = (Time.time - startTime) * speed;

        //gets the distance
        float fracJourney = distCovered / journeyLength;

        // Vector3.Lerp clamps the fraction, so overshoot rests on endMarker; e.g. speed 2 over
        // length 4 is halfway after 1 second.
        transform.position = Vector3.Lerp(startMarker, endMarker, fracJourney);
        if (fracJourney > 1)
        {
            // back_and_forth is checked first, so an object with both flags set is never
            // destroyed.
            if (back_and_forth)
            {
                if (random_speed)
                {
                    speed = Random.Range(min_speed, max_speed);
                }
                startTime = Time.time;
                // The old start is copied before startMarker is overwritten; swapping the other
                // way round would leave both ends on the same point.
                endMarker = new Vector3(startMarker.x, startMarker.y, startMarker.z);
                startMarker = new Vector3(transform.position.x, transform.position.y, transform.position.z);
                journeyLength = Vector3.Distance(endMarker, startMarker);
            }
            else if (destroy_when_done)
            {
                if (timed_destroy)
                {
                    // fracJourney stays above 1, so this delayed destroy is requested again on
                    // each frame until the object is gone.
                    Destroy(transform.gameObject, my_destroy_time);
                }
                else
                {
                    Destroy(transform.gameObject);
                }

            }
        }
    }


    //follow the target like a buddy
    private void follow()
    {
        // Shifting both ends equally keeps journeyLength valid; the shift is per frame, not scaled
        // by time, so drift depends on frame rate.
        startMarker.x = startMarker.x + speed_x;
        endMarker.x = endMarker.x + speed_x;

    }
}
