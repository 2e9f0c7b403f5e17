/*
 * Runs an endless-runner round. The game waits frozen for Space, then Space or Up jumps while
 * grounded. Cactus hits end the round, and passing Counter triggers raises the score shown on
 * screen. At 13 points it loads the next scene through GameManager.
 */
using TMPro;
using UnityEngine;

public class dinos : MonoBehaviour
{
    [SerializeField] private float upForce;

    private bool canJump;
    private bool alive;
    private bool start;

    private Rigidbody2D dinoRB;
    private Animator playerAnimator;

    [SerializeField] private TextMeshProUGUI ScoreText;
    public int score;

    private void Awake()
    {
        alive = true;
        canJump = true;
        start = false;
        // Resets the time scale in case the previous scene left it frozen; Update freezes it again
        // until the start key is pressed.
        Time.timeScale = 1f;
    }

    private void Start()
    {
        GameManager.Instance.StartGameApear();

        dinoRB = GetComponent<Rigidbody2D>();
        playerAnimator = GetComponent<Animator>();

    }

    private void Update()
    {
        //Si no esta vivo lo deja en cero
        if (!alive)
        {
            Time.timeScale = 0;

            if (Input.GetKeyDown(KeyCode.Space))
            {
                GameManager.Instance.RestartGame();
                return;
            }
        }
        if (alive)
        {

            //Si no hay inicio el dino se queda quieto
            if (!start)
            {
                Time.timeScale = 0f;
                // This uses GetKey rather than GetKeyDown, so holding Space when the scene opens
                // also starts the round.
                if(Input.GetKey(KeyCode.Space))
                {
                    // Inicior el juego
                    start = true;
                    Time.timeScale = 1;

                    GameManager.Instance.StartGameRemove();
                }
            }
            if(start)
            {
                // && binds before ||, so either key jumps only when canJump is true, and canJump
                // comes back only on touching Ground.
                if (Input.GetKeyDown(KeyCode.Space) && canJump || Input.GetKeyDown(KeyCode.UpArrow) && canJump)
                {
                    playerAnimator.SetBool("Run", false);
                    playerAnimator.SetBool("Jump", true);

                    dinoRB.AddForce(Vector2.up * upForce);
                    canJump = false;
                }

                if (score >= 13)
                {

                    // This is called on every frame while the score stays at 13 or more, until the
                    // scene changes.
                    GameManager.Instance.IndexLoadLevelBad();
                }
            }

        }

    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.tag == "Cactus")
        {
            playerAnimator.SetBool("Jump", false);
            playerAnimator.SetBool("Run", false);
            canJump = false;
            alive = false;

            playerAnimator.SetBool("Die", true);

            
            GameManager.Instance.GameOver();

            // Frozen time with alive false leaves Update waiting for Space to restart.
            Time.timeScale = 0;

        }

       

        if (collision.gameObject.tag == "Ground")
        {
            playerAnimator.SetBool("Jump", false);
            playerAnimator.SetBool("Run", true);

            canJump = true;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Counter")
        {
            score++;

            ScoreText.text = "Score: " + score.ToString();
        }
    }


}
