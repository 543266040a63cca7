using UnityEngine;

/// <summary>
/// Empty behaviour with no per-frame work; it only exists as an attachable component.
/// </summary>
public class custom_animation : MonoBehaviour {
    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }
}
