using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

// Control our flight 

public class PlayerMovement : MonoBehaviour
{
    public float speed = 15f;               // Speed calculation for acceleration
    public float friction = 0.5f;           // Friction calculation for deacceleration

    public float pitchAngle = 23.0f;        // The angle that the aircraft will pitch forward or back
    public float rollAngle = 45.0f;         // The angle that the aircraft will roll side to side
    public float angleRotationSpeed = 5.0f; // The smoothing speed at which the aircraft will longitudinally drag and return to 0f - 0f - 0f

    private bool isBack;                    // Are we returning the aircraft back to 0f - 0f - 0f

    private Vector3 velocity;               // Calculation Vector3 for delta x and z positions

    public bool active = true;              // Active or not, control from World or mission switch

    Camera clamp;                           // Camera bounds

    Joystick joy;                           // Mobile controller

    void Start()
    {
        clamp = GameObject.Find("CameraBorder").GetComponent<Camera>();     // Find Camera
        joy = GameObject.Find("MobileJoystick").GetComponent<Joystick>();
    }

    /// <summary>
    /// Position is clamped before this frame's movement, so the aircraft can leave the 0.1 to 0.9
    /// viewport band for one frame before being pulled back.
    /// </summary>
    void Update()
    {
        if (active)                                                                             // Active, move aircraft
        {
            Vector3 p = clamp.WorldToViewportPoint(transform.position);                         // Convert viewport point from camera into relative world space along x and z axis, 90 degree axis
            p.x = Mathf.Clamp(p.x, 0.1f, 0.9f);                                                 // Clamp max and min view space for x
            p.y = Mathf.Clamp(p.y, 0.1f, 0.9f);                                                 // Clamp max and min view space for y
            transform.position = clamp.ViewportToWorldPoint(p);                                 // If greater than 0.9f or less than 0.1f, stop, so 0.1f to 0.9f is max world view space along aircraft SortingLayer='Default'

            // Translate is in local space, so on a tilted aircraft this tiny offset follows the
            // tilt.
            transform.Translate(0f, 0.0002f, 0f);                                               // Add slight upward movement to simulate downward cammera controls on aircraft

            // Joystick axes must be set up on the MobileJoystick object; GetValue is smoothed,
            // GetValueRaw below is used only for direction.
            velocity.x += joy.m_HorizontalVirtualAxis.GetValue * speed * Time.deltaTime;        // Acceleration x and z to aircraft
            velocity.z += joy.m_VerticalVirtualAxis.GetValue * speed * Time.deltaTime;

            // Subtracting velocity inverts input, so pushing right moves the aircraft toward
            // negative x.
            transform.position -= velocity;                                                 // Translate calculation
            // With friction 0.5 velocity halves every frame, so drift length depends on frame
            // rate.
            velocity *= friction;                                                               // Decelerate calculation (friction)


            if (joy.m_HorizontalVirtualAxis.GetValueRaw < 0)
            {
                isBack = false;                                                                         // Don't return to default rotation
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, 0, -rollAngle), angleRotationSpeed * Time.deltaTime);     // Move aircraft in relation to controller multiplied against delta time, left / right
            }

            if (joy.m_HorizontalVirtualAxis.GetValueRaw > 0)
            {
                isBack = false;
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, 0, rollAngle), angleRotationSpeed * Time.deltaTime);
            }

            if (joy.m_VerticalVirtualAxis.GetValueRaw < 0)
            {
                isBack = false;
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(pitchAngle, 0, 0), angleRotationSpeed * Time.deltaTime);   // Up / Down
            }

            if (joy.m_VerticalVirtualAxis.GetValueRaw > 0)
            {
                isBack = false;
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(-pitchAngle, 0, 0), angleRotationSpeed * Time.deltaTime);
            }

            if (joy.m_HorizontalVirtualAxis.GetValue == 0 && joy.m_VerticalVirtualAxis.GetValue == 0)                                   // If no buttons being pressed, aircraft will always return to rest
            {
                isBack = true;
            }
        }

        if (isBack || !active)
        {
            // Return rate is angleRotationSpeed plus 0.5; within half a degree the rotation snaps
            // exactly to identity.
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.identity, (angleRotationSpeed + 0.5f) * Time.deltaTime);      // Constant return overide modifier
            if (Quaternion.Angle(transform.rotation, Quaternion.identity) < 0.5f)
            {
                transform.rotation = Quaternion.identity;
                isBack = false;
            }
        }
    }
}
