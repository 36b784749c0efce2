/*
 * Destroys any object entering this trigger whose name is exactly that of an instantiated
 * BulletHeli clone.
 */
using UnityEngine;

public class BulletNoPass : MonoBehaviour {

	void OnTriggerEnter(Collider other)
    {
        if (other.name == "BulletHeli(Clone)")
        {
            Destroy(other.gameObject);
        }
    }
}
