/*
 * Picks the player's sprite each frame from PlayerMovement's running and jumping flags, and hands
 * control to the run AnimatedSprite while running.
 */
using UnityEngine;

public class PlayerSpriteRenderer : MonoBehaviour
{
    public Sprite idle;
    public Sprite jump;
    public Sprite slide;
    public AnimatedSprite run;

    private SpriteRenderer spriteRenderer;
    private PlayerMovement movement;

    private void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        movement = GetComponentInParent<PlayerMovement>();
    }

    private void OnEnable()
    {
        spriteRenderer.enabled = true;
    }

    private void OnDisable()
    {
        spriteRenderer.enabled = false;
    }

    private void LateUpdate()
    {
        // While running and not jumping, the sprite is left to the run animation; a jump overrides
        // it with the jump sprite.
        run.enabled = movement.running;

        if(movement.jumping) {
            spriteRenderer.sprite = jump;
        } else if(!movement.running) {
            spriteRenderer.sprite = idle;
        }
    }

}
