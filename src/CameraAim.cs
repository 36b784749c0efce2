using UnityEngine;

/// <summary>
/// The point the camera looks at. It trails the player at speed; the shield speeds it up and a
/// win stops it.
/// </summary>
public class CameraAim : MonoBehaviour
{
    public float speed = 5f;

    private Transform player;

    void Awake()
    {
        player = GameObject.Find("PlayerHeli").transform;
    }

    void Update()
    {
        // The player is gone once it has exploded.
        if (player != null)
        {
            transform.position = Vector3.Lerp(transform.position, player.position, speed * Time.deltaTime);
        }
    }
}
