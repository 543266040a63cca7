/*
 * Eases this object toward a point height above and distance behind target. When rotate is set, it
 * tilts toward 15 or -15 degrees, depending on whether that point is above it.
 */
using UnityEngine;

public class smoothfollow2d : MonoBehaviour {

    public Transform target;
    public float distance = 3.0f;
    public float height = 3.0f;
    public float damping = 5.0f;
    public bool smoothRotation = true;
    public float rotationDamping = 10.0f;

    public bool rotate;
    public float rotation_speed;

    void Update ()
    {
        if (target != null)
        {
            //set the position
            Vector3 wantedPosition = target.TransformPoint(0, height, -distance);
            // Closes deltaTime*damping of the remaining gap each frame; e.g. damping 5 at 60 fps
            // closes about 8% per frame.
            transform.position = Vector3.Lerp(transform.position, wantedPosition, Time.deltaTime * damping);

            //use the following rotation methods to check which direction you are going
            if (rotate)
            {
                // Compared after this frame's move, so equal heights count as going down.
                if (wantedPosition.y > (transform.position.y))
                {
                    rotateup();
                }
                else
                {
                    rotatedown();
                }
            }
        }
    }
    public void rotateup()
    {
        // rotation_speed is a fixed fraction per call, not scaled by deltaTime, so the tilt rate
        // depends on frame rate.
        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(0, 0, 15)), rotation_speed);
    }

    public void rotatedown()
    {
        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(0, 0, -15)), rotation_speed);
    }
}
