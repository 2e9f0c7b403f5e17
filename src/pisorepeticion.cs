/*
 * Scrolls a ground piece left at 8 units per second and, once x is -30 or less, jumps it right by
 * two collider widths; with a width of 20, it moves from -30 to 10.
 */
using UnityEngine;

public class pisorepeticion : MonoBehaviour
{
    private float scrollSpeed = 8;
    private float spriteWidth;

    private void Start()
    {
        BoxCollider2D groundCollider = GetComponent<BoxCollider2D>();

        spriteWidth = groundCollider.size.x;
    }

    private void Update()
    {
        transform.Translate(Vector2.left * scrollSpeed * Time.deltaTime);

        if (transform.position.x <= -30)
        {
            transform.Translate(Vector2.right * 2 * spriteWidth);
        }
    }
}
