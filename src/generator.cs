/*
 * Spawns a copy of my_object every rate seconds at an offset from this object. The extra y offset
 * is fixed, random or stepped upward, depending on two flags. random_offset_y takes precedence
 * over increment_offset.
 */
using UnityEngine;

public class generator : MonoBehaviour {
    private float my_time;
    public float offset_x;
    public float offset_y;
    public float rate;
    public GameObject my_object;
    public bool random_offset_y;
    public float random_offset_range_y;
    public bool increment_offset;
    /// <summary>
    /// Extra height used only in incremental mode; Start seeds it with offset_y, so offset_y counts
    /// twice in that mode's spawn height.
    /// </summary>
    private float increment_y;
	// Use this for initialization
	void Start () {
        my_time = Time.time + rate;
        increment_y = offset_y;
	}
	
	// Update is called once per frame
	void Update () {
        if(random_offset_y)
        {
            if (my_time < Time.time)
            {
                GameObject my_thing = Instantiate(my_object);
                // A float argument selects the float overload, so the added height is anywhere
                // from 0 to random_offset_range_y.
                my_thing.transform.position = new Vector3(transform.position.x + offset_x, transform.position.y + offset_y + Random.Range(0,random_offset_range_y), transform.position.z);
                my_time = Time.time + rate;
            }
        }
        else if (increment_offset)
        {
            if (my_time < Time.time)
            {
                GameObject my_thing = Instantiate(my_object);
                my_thing.transform.position = new Vector3(transform.position.x + offset_x,  transform.position.y + offset_y + increment_y, transform.position.z);
                my_time = Time.time + rate;
                // While positive it climbs by 1 per spawn with no upper bound; e.g. offset_y 2
                // gives extras 2, 3, 4 and so on. If offset_y is zero or negative, it is reset to
                // that same value each time, so every spawn lands at one height.
                if (increment_y > 0f)
                {
                    increment_y += 1f;
                }
                else
                {
                    increment_y = offset_y;
                }
            }
        }
        else
        {
            if (my_time < Time.time)
            {
                GameObject my_thing = Instantiate(my_object);
                my_thing.transform.position = new Vector3(transform.position.x + offset_x, transform.position.y + offset_y, transform.position.z);
                my_time = Time.time + rate;
            }
        }
	}
}
