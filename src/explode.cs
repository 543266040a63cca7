/*
 * Lives for wait_time seconds. On any 2D collision it destroys the other object, spawns two
 * explosion prefabs at its own x (one high, one low) and removes itself.
 */
using UnityEngine;

public class explode : MonoBehaviour {
    public float wait_time;
    public float my_time;
    public GameObject explosion;
    public GameObject explosion2;
	// Use this for initialization
	void Start () {
        // Absolute deadline: wait_time 2 set at time 10 expires just after 12.
        my_time = wait_time + Time.time;
	}
	
	// Update is called once per frame
	void Update () {
        if (my_time < Time.time)
        {
            Destroy(transform.gameObject);
        }
	}

    void OnCollisionEnter2D(Collision2D other)
    {
        Destroy(other.gameObject);
        Instantiate(explosion).transform.position = new Vector3(transform.position.x, 31.7f, 0);
        Instantiate(explosion2).transform.position = new Vector3(transform.position.x, -6, 0);
        Destroy(transform.gameObject,.1f);
    }
}
