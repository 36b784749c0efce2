using UnityEngine;

public class OffsetTexture : MonoBehaviour
{
    public Renderer rend;
    public float scrollSpeed = 0.5f;

	// Use this for initialization
	void Start ()
    {
        rend = GetComponent <Renderer>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        // The offset grows with time, e.g. at speed 0.5 it reaches 5 after ten seconds.
        float offset = Time.time * scrollSpeed;
        rend.material.mainTextureOffset = new Vector2(offset, 0);
	}
}
