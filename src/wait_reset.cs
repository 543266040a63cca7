using UnityEngine;

/// <summary>
/// After wait_time, clears the kept score card and reloads scene 0.
/// </summary>
public class wait_reset : MonoBehaviour {

    public float wait_time;
    private float my_timer;
	// Use this for initialization
	void Start () {
        my_timer = wait_time + Time.time;
	}
	
	// Update is called once per frame
	void Update () {
        //reset
        if (my_timer < Time.time)
        {
            // The score card persists between scenes, so it has to be destroyed here or a second
            // one would appear when the reloaded scene builds its own.
            Destroy(GameObject.Find("score card"));
            Application.LoadLevel(0);
        }
	}
}
