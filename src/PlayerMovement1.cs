/*
 * Moves and tilts the aircraft from four direction flags that button callbacks set and clear in
 * pairs. Each frame Update keeps the aircraft inside the CameraBorder camera's view. For each held
 * flag it pushes velocity, moves against it, damps it and slerps toward a roll or pitch angle.
 * With no flag held, or when inactive, the aircraft levels out.
 */
using UnityEngine;

[System.Serializable]
public class PlayerMovement1 : MonoBehaviour                                        // Depreciated, using new joystick system
{
    public bool active;                                                                         // Is that Vehicle switch active? V active, turbofans and turrets

    public float speed = 15f;
    public float friction = 0.5f;
    public float pitchAngle = 23.0f;
    public float rollAngle = 45.0f;
    public float angleRotationSpeed = 5.0f;
    private bool isBack;

    public bool left;                                                                           // Left
    public bool right;                                                                          // Right
    public bool up;                                                                             // Up
    public bool down;                                                                           // Down
                                                                                                
    private Vector3 velocity;
    Camera clamp;

    void Start()
    {
        clamp = GameObject.Find("CameraBorder").GetComponent<Camera>();
    }

    public void Update()
    {
        if (active)  
        {
            // The round trip through viewport space clamps x and y to 0.1–0.9, keeping the
            // aircraft off the outer tenth of the view on each side.
            Vector3 p = clamp.WorldToViewportPoint(transform.position);
            p.x = Mathf.Clamp(p.x, 0.1f, 0.9f);
            p.y = Mathf.Clamp(p.y, 0.1f, 0.9f);
            transform.position = clamp.ViewportToWorldPoint(p);

            transform.Translate(0f, 0.0002f, 0f);
        }

        // Position is subtracted, so right moves toward negative x. With speed 15 at 60 fps, 0.25
        // is added per frame, and friction 0.5 makes the move settle at 0.5 units per frame.
        // Velocity is kept, not reset, while no flag is held.
        if (right)
        {
            velocity.x += speed * Time.deltaTime;
            transform.position -= velocity;

            velocity *= friction;

            isBack = false;
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, 0, rollAngle), angleRotationSpeed * Time.deltaTime);
        }

        // If both opposite flags are held, their pushes partly cancel and the later slerp mostly
        // decides the tilt.
        if (left)
        {
            velocity.x -= speed * Time.deltaTime;
            transform.position -= velocity;

            velocity *= friction;

            isBack = false;
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, 0, -rollAngle), angleRotationSpeed * Time.deltaTime);
        }

        if (up)
        {
            velocity.z += speed * Time.deltaTime;
            transform.position -= velocity;

            velocity *= friction;

            isBack = false;
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(-pitchAngle, 0, 0), angleRotationSpeed * Time.deltaTime);
        }

        if (down)
        {
            velocity.z -= speed * Time.deltaTime;
            transform.position -= velocity;

            velocity *= friction;

            isBack = false;
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(pitchAngle, 0, 0), angleRotationSpeed * Time.deltaTime);
        }

        // With no flag set the aircraft eases back to level.
        if (!right && !left && !up && !down)
        {
            isBack = true;
        }

        if (isBack || !active)
        {
            // The return is 0.5 faster than the tilt and snaps to identity within half a degree,
            // so it does not creep on forever.
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.identity, (angleRotationSpeed + 0.5f) * Time.deltaTime);
            if (Quaternion.Angle(transform.rotation, Quaternion.identity) < 0.5f)
            {
                transform.rotation = Quaternion.identity;
                isBack = false;
            }
        }
    }

    /// <summary>
    /// Each flag stays set until its matching Stop call.
    /// </summary>
    public void Right()
    {
        right = true;
    }

    public void Left()
    {
        left = true;
    }

    public void Up()
    {
        up = true;
    }

    public void Down()
    {
        down = true;
    }

    public void RightStop()
    {
        right = false;
    }

    public void LeftStop()
    {
        left = false;
    }

    public void UpStop()
    {
        up = false;
    }

    public void DownStop()
    {
        down = false;
    }
}
