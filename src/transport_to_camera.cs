using UnityEngine;

/// <summary>
/// Moves in front of the camera at spawn, 5 units ahead on x, with an optional 3 s shake.
/// </summary>
public class transport_to_camera : MonoBehaviour {
    public bool add_shake;
	// Use this for initialization
	void Start () {
        transform.position = new Vector3(GameObject.Find("Main Camera").transform.position.x + 5, transform.position.y, transform.position.z);
        if (add_shake)
        {
            gameObject.AddComponent<shake>().shake_limit = 3;
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
