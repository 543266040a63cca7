using UnityEngine;

public class movement_control : MonoBehaviour {

    //player control script
    private Rigidbody2D my_rigidbody;
    public float force;
    //edit to increase sensitivity
    public float buffer;
    //do not edit, managed top speed
    public float top_speed;
    private button_control button_controls;
	// Use this for initialization
	void Start () {
        //assign the rigid body
        my_rigidbody = gameObject.GetComponent<Rigidbody2D>();
        button_controls = GameObject.Find("ButtonControls").GetComponent<button_control>();
	}
	
	// Update is called once per frame
	void Update () {
        //up
        if (Input.GetKey("up") || Input.GetAxis("Vertical") > buffer || button_controls.up)
        {
            my_rigidbody.AddForce(Vector2.up * force);
        }
        //down
        if (Input.GetKey("down") || Input.GetAxis("Vertical") < -buffer || button_controls.down)
        {
            my_rigidbody.AddForce(Vector2.up * -force);
        }
    }
}
