using UnityEngine;

/// <summary>
/// Only pushes its timer 9999 s ahead whenever it runs out, and changes nothing else.
/// </summary>
public class follow_cat_after_distance : MonoBehaviour {
    
    private smoothfollow2d my_camera;
    private GameObject my_whole_camera;
    public float snap_back_after_time;
    private float my_time;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if(my_time < Time.time)
        {
            my_time = Time.time + 9999;
        }
	}
}
