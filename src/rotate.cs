using UnityEngine;

/// <summary>
/// Turns in steps every rotation_wait_time seconds instead of smoothly.
/// </summary>
public class rotate : MonoBehaviour {
    public float rotation_speed;
    //depending on your velocity the rotation will be wild, so set a wait time
    public float rotation_wait_time;
    private float my_time;
	// Use this for initialization
	void Start () {
        //me time is the buffer the rotation has 
        my_time = rotation_wait_time + Time.time;

	}
	
	// Update is called once per frame
	void Update () {
	    if(my_time < Time.time)
        {
            // The step uses only this frame's deltaTime, so each step stays small and does not add
            // up the waiting time.
            transform.Rotate(Vector3.forward * Time.deltaTime * rotation_speed);
            my_time = rotation_wait_time + Time.time;
        }
	}
}
