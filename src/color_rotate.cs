using UnityEngine;

/// <summary>
/// Periodically gives the assigned renderer a random colour, at random intervals up to wait_time.
/// </summary>
public class color_rotate : MonoBehaviour {
	public float wait_time;
	private float my_time;
	public SpriteRenderer my_renderer;

	// Use this for initialization
	void Start () {
		my_time = wait_time + Time.time;
	}

	// Update is called once per frame
	void Update () {
		if (my_time < Time.time) {
			// Each channel is scaled into the 0 to 1 range that Color expects.
			my_renderer.color = new Color(Random.Range(0f,100f) / 100f, Random.Range(0f,255f) / 255f, Random.Range(0f,255f) / 255f);
			// The next change comes after a random delay between 0 and wait_time, so the flicker
			// is irregular.
			my_time = Random.Range(0,wait_time) + Time.time;
		}
	}
}
