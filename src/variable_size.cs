using UnityEngine;

/// <summary>
/// Gives a random whole size of 1 or 2, and the int overload excludes 3.
/// </summary>
public class variable_size : MonoBehaviour {
	// Use this for initialization
	void Start () {
        float size = Random.Range(1, 3);
        transform.localScale = new Vector3(size, size, 1);
        // Color takes values from 0 to 1, so 255 clamps to white. The alpha is 1/3 or 2/3.
        gameObject.GetComponent<SpriteRenderer>().color = new Color(255,255,255,(size/3));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
