/*
 * Tilts the object to -45 degrees while the button_control down flag is set, +45 while up is set,
 * and level otherwise; down wins when both are set.
 */
using UnityEngine;

public class rotate_with_phone : MonoBehaviour {

    private button_control up_down;

	// Use this for initialization
	void Start () 
    {
        up_down = GameObject.Find("ButtonControls").GetComponent<button_control>();
	}
	
	// Update is called once per frame
	void Update () 
    {
        //down
        if (up_down.down)
        {
            transform.rotation = Quaternion.Euler(0, 0, (-45));
        }
        else if (up_down.up)
        {
            transform.rotation = Quaternion.Euler(0, 0, (45));
        }
        else
        {
            transform.rotation = Quaternion.Euler(0, 0, 0);
        }
	}
}
