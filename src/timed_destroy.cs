using UnityEngine;

/// <summary>
/// Removes its own object wait_time seconds after Start.
/// </summary>
public class timed_destroy : MonoBehaviour {
    public float wait_time;
    private float my_time;
	// Use this for initialization
	void Start () {
        my_time = wait_time + Time.time;
	}
	
	// Update is called once per frame
	void Update () {
	    if(my_time < Time.time)
        {
            Destroy(transform.gameObject);
        }
	}
}
