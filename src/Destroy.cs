/*
 * Destroys Animal-tagged objects that enter its trigger and raises a flag that move reads and
 * clears to take off a point.
 */
using UnityEngine;

public class Destroy : MonoBehaviour
{
   public bool _destroyed;

    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag("Animal"))
        {
            _destroyed = true;
            Destroy(collision.gameObject);
        }
    }
}
