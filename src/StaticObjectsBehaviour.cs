/*
 * Destroys any Bullet-tagged object that enters this object's 2D trigger, so bullets do not pass
 * through it.
 */
using UnityEngine;

public class StaticObjectsBehaviour : MonoBehaviour {
    void OnTriggerEnter2D(Collider2D other)
    {
        DestroyBullet(other);
    }

    void OnTriggerStay2D(Collider2D other)
    {
    }

    private void DestroyBullet(Collider2D collider)
    {
        if (collider.gameObject.CompareTag("Bullet"))
        {
            Destroy(collider.gameObject);
        }
    }
}
