/*
 * Cycles a SpriteRenderer through seven idle sprites, showing the next one each time wait_time
 * seconds pass and then wrapping back to the first.
 */
using UnityEngine;

public class guy_animator : MonoBehaviour {
    private SpriteRenderer my_renderer;
    public float wait_time;
    private float my_time;
    /// <summary>
    /// A float compared with exact integers; the branches below keep it within 1 to 7. If another
    /// script sets any other value, no branch matches and the timer is never renewed, so the
    /// animation halts.
    /// </summary>
    public float my_index;


    public Sprite idle1;
    public Sprite idle2;
    public Sprite idle3;
    public Sprite idle4;
    public Sprite idle5;
    public Sprite idle6;
    public Sprite idle7;
	// Use this for initialization
	void Start () {
        my_renderer = gameObject.GetComponent<SpriteRenderer>();
        my_time = wait_time + Time.time;
        my_index = 1;
	}
	
	// Update is called once per frame
	void Update () {
        // Start assigns no sprite, so the first idle frame appears only after the first wait.
        if (my_time < Time.time)
        {
            if(my_index == 1)
            {
                my_renderer.sprite = idle1;
                my_index += 1;
                my_time = wait_time + Time.time;
            }
            else if (my_index == 2)
            {
                my_renderer.sprite = idle2;
                my_index += 1;
                my_time = wait_time + Time.time;
            }
            else if (my_index == 3)
            {
                my_renderer.sprite = idle3;
                my_index += 1;
                my_time = wait_time + Time.time;
            }
            else if (my_index == 4)
            {
                my_renderer.sprite = idle4;
                my_index += 1;
                my_time = wait_time + Time.time;
            }
            else if (my_index == 5)
            {
                my_renderer.sprite = idle5;
                my_index += 1;
                my_time = wait_time + Time.time;
            }

            else if (my_index == 6)
            {
                my_renderer.sprite = idle6;
                my_time = wait_time + Time.time;
                my_index += 1;
            }
            else if (my_index == 7)
            {
                my_renderer.sprite = idle7;
                // Wraps back to the first frame, so with wait_time 0.1 one full loop takes at
                // least 0.7 seconds.
                my_index = 1;
                my_time = wait_time + Time.time;

            }
        }
	}
}
