using UnityEngine;

/// <summary>
/// Jitters the transform around where it was on enable and pulls it left by 30 times the amount,
/// until shake_limit counts down to zero.
/// </summary>
public class shake : MonoBehaviour {
    // Transform of the camera to shake. Grabs the gameObject's transform
    // if null.
    public Transform camTransform;

    	//set this to shake and it will countdown until it isn't shaking
	public float shake_limit;
    //the trail that the camera makes
    public float move_x;
    
    // Amplitude of the shake. A larger value shakes the camera harder.
    public float shakeAmount = 0.5f;
    public float decreaseFactor = 1.0f;
    
    Vector3 originalPos;
    
    void Awake()
    {
        if (camTransform == null)
        {
            camTransform = GetComponent(typeof(Transform)) as Transform;
        }
    }
    
    void OnEnable()
    {
        // Saved on enable, so any movement made while enabled is undone once the shake ends.
        originalPos = camTransform.localPosition;
    }
    
    void Update()
    {
        if (shake_limit > 0)
        {
            // With 0.5 this is a 0.5 jitter plus a steady 15 units to the left.
            camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount + (Vector3.left * shakeAmount * 30);


            shake_limit -= Time.deltaTime * decreaseFactor;
        }
        else
        {
            // Keeps the value from going negative and snaps back to the saved position.
            shake_limit = 0f;
            camTransform.localPosition = originalPos;
        }
    }
}
