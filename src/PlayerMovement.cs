using UnityEngine;

/// <summary>
/// Platformer movement. The arrows run, Space jumps only from the ground and a hit on the head stops the
/// rise.
/// </summary>
public class PlayerMovement : MonoBehaviour
{
    [SerializeField] private float moveSpeed = 8f;
    [SerializeField] private float upForce = 400f;

    private Rigidbody2D rb;

    public bool running { get; private set; }
    public bool jumping { get; private set; }

    private void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    private void Update()
    {
        float Movimiento = Input.GetAxis("Horizontal");

        // Keeps the vertical velocity so gravity still applies.
        rb.velocity = new Vector2(Movimiento * moveSpeed, rb.velocity.y);
        running = Movimiento != 0f;

        //Solo salta si esta en el piso
        bool grounded = rb.Raycast(Vector2.down);

        // jumping lasts from the jump until it stands again, not rising.
        if (grounded && rb.velocity.y <= 0f)
        {
            jumping = false;
        }

        if (grounded && !jumping && Input.GetKeyDown(KeyCode.Space))
        {
            jumping = true;
            rb.AddForce(Vector2.up * upForce);
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // A hit from above stops the rise.
        if (transform.DotTest(collision.transform, Vector2.up))
        {
            rb.velocity = new Vector2(rb.velocity.x, 0f);
        }
    }
}
