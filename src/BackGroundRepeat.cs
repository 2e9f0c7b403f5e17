/*
 * Moves a background piece right once it has scrolled far enough left, using its collider width as
 * the tile width.
 */
using UnityEngine;

public class BackGroundRepeat : MonoBehaviour
{

    public float spriteWidth;
    
    private void Start()
    {
        BoxCollider2D groundCollider = GetComponent<BoxCollider2D>();
        
        spriteWidth = groundCollider.size.x;
    }

    private void Update()
    {
       

        if (transform.position.x < -spriteWidth - spriteWidth/4 )
        {
            ResetPosition();
        }
    }

    private void ResetPosition()
    {

        // With a width of 20, the jump happens once x is below -25 and moves the piece right by
        // 47.
        transform.Translate(new Vector2(2.5f * spriteWidth - 2.3f, 0));
    }
}
