/*
 * Sets the rigidbody's leftward velocity once at start, and physics keeps it moving from there.
 */
using UnityEngine;

public class Scroll : MonoBehaviour
{
    [SerializeField] private float speed;
    private Rigidbody2D rb;

    private void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        rb.velocity = Vector2.left * speed;
    }
}
