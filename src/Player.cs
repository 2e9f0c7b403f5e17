/*
 * Runs a flap-to-fly round. Time stays frozen until Space is pressed, and each later Space resets
 * vertical speed and pushes the player up. Any collision ends the round unless the other object is
 * tagged Win, which loads the next scene.
 */
using UnityEngine;

public class Player : MonoBehaviour
{

    [SerializeField] private float upForce = 350f;
    private bool isDead;
    [SerializeField] private bool start;

    private Rigidbody2D playerRb;
    private Animator playerAnimator;

    private void Awake()
    {
        isDead = false;
        start = false;

        playerRb = GetComponent<Rigidbody2D>();
        playerAnimator = GetComponent<Animator>();
    }

    private void Start()
    {
        GameManager.Instance.StartGameApear();
    }

    private void Update()
    {
        if (!isDead)
        {
            if (!start)
            {
                // Time.timeScale is held at 0 every frame until the first Space; Update still
                // runs, so the key can still be read.
                Time.timeScale = 0;
                if (Input.GetKeyDown(KeyCode.Space))
                {
                    start = true;
                    Time.timeScale = 1;

                    GameManager.Instance.StartGameRemove();
                }
            }


            // The same press that starts the game also flaps, since start is already true by this
            // point.
            if (start && Input.GetKeyDown(KeyCode.Space) && !isDead)
            {
                Flap();
                return;
            }

        }
        else if (isDead && Input.GetKeyDown(KeyCode.Space))
        {

            GameManager.Instance.RestartGame();
        }


    }

    private void Flap()
    {
        // Clearing velocity first makes each flap the same height, whatever the fall speed.
        playerRb.velocity = Vector2.zero;    // p = 0
        playerRb.AddForce(Vector2.up * upForce);  //utilizamos el rigidbody para darle la fuerza
        playerAnimator.SetTrigger("Flap");

    }

    private void OnCollisionEnter2D(Collision2D collider)
    {
        if (isDead) return;
        if (collider.gameObject.tag == "Win")
        {
            GameManager.Instance.IndexLoadLevelBad();

            // Time stays frozen into the loaded scene until that scene's own scripts set
            // Time.timeScale again.
            Time.timeScale = 0;

            Debug.Log("Win");
            return;

        }
        isDead = true;
        playerAnimator.SetTrigger("Die");

        GameManager.Instance.GameOver();
    }
}
