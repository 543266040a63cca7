using UnityEngine;

/// <summary>
/// Launches a spawned cat once, from the Fire1 button or a click, and then removes itself, so only
/// one launch can happen.
/// </summary>
public class launch : MonoBehaviour {
    public float launch_power;
    public GameObject pending_object;
    // Destroy waits for the frame's end, so a click that is also Fire1 must not launch twice.
    private bool launched;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetButtonDown("Fire1") && !launched)
        {
            // The clone must exist before the lookup by name, so spawn_cat has to come first.
            GameObject.Find("GameRunner").GetComponent<custom_generator>().spawn_cat();
            Debug.Log("cat has spawned 2");
            // Looks up the clone by its exact name. If the prefab is renamed, the lookup finds
            // nothing and the next line throws.
            pending_object = GameObject.Find("cat_4.16.16(Clone)");
            Debug.Log(pending_object.ToString());
            // The cat has to stop being kinematic, or AddForce has no effect on it.
            pending_object.gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
            pending_object.gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.right * launch_power);
            Debug.Log(pending_object.gameObject.GetComponent<Rigidbody2D>().velocity.ToString());

            //get rid of self
            launched = true;
            Destroy(transform.gameObject);
        }
	}

    //in case they use the mouse
    void OnMouseDown()
    {
        if (launched) return;
        //puts cat in a managed state
        GameObject.Find("GameRunner").GetComponent<custom_generator>().spawn_cat();
        Debug.Log("cat has spawned");
        pending_object = GameObject.Find("cat_4.16.16(Clone)");
        pending_object.gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
        pending_object.gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.right * launch_power);
        //get rid of self
        launched = true;
        Destroy(transform.gameObject);
    }
}
