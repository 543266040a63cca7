using UnityEngine;

/// <summary>
/// Every how_often seconds, jumps to x_buffer behind whichever tagged object lies furthest right.
/// </summary>
public class find_and_follow : MonoBehaviour {
    //how often to check for the map
    public float how_often;
    private float my_time;
    public string my_tag;
    public float x_buffer;
    public float force;
	// Use this for initialization
	void Start () {
        my_time = Time.time + how_often;
	}
	
	// Update is called once per frame
	void Update () {
        //check if to follow
        //this will find the last set game map
        if(Time.time > my_time)
        {
            // Objects at x -10 or less are never picked; with none further right it stays put.
            float x = -10;
            GameObject my_target = null;
            foreach(GameObject i in GameObject.FindGameObjectsWithTag(my_tag))
            {
                if (i.transform.position.x > x)
                {
                    x = i.transform.position.x;
                    my_target = i;
                }
            }

            if (my_target != null)
                transform.position = new Vector3((my_target.transform.position.x - x_buffer), my_target.transform.position.y, 0);
            my_time = Time.time + how_often;

        }
	
	}
}
