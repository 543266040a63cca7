using UnityEngine;

/// <summary>
/// Loads a scene by build index when this object's collider is clicked.
/// </summary>
public class button_down_scerne : MonoBehaviour {
	public int next_level;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown(){
		// next_level is a build index, so it must match the scene order in the build settings.
		Application.LoadLevel (next_level);
	}
}
