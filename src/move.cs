/*
 * Runs a catching round. The player moves left and right, each Animal touched earns a point, and
 * each Animal that reaches the Destroy trigger instead costs one. Time stays frozen until Space.
 * Reaching 16 points skips ahead two scenes through GameManager, and falling to -5 ends the round.
 */
using TMPro;
using UnityEngine;

public class move : MonoBehaviour
{
    private Rigidbody2D _rb2D;
    private BoxCollider2D _col;
    public int _points;
    [SerializeField] private TMP_Text _pointstext;
    public float _playerSpeed;
    public bool _resta;
    public Destroy _pointsmenos;
    private Vector2 _direction = Vector2.right;
    [SerializeField] private bool isAlive;
    [SerializeField] private bool start;

    private void Awake()
    {
        _rb2D = GetComponent<Rigidbody2D>();
        _col = GetComponent<BoxCollider2D>();

        // Only one Destroy object is tracked, and because its flag is a bool, two misses in the
        // same frame cost only one point.
        _pointsmenos = FindObjectOfType<Destroy>();

        Time.timeScale = 1;
        isAlive = true;
        start = false;
        _resta = false;
    }

    void Update()
    {
        //Si no esta vivo lo deja en cero
        if (!isAlive)
        {
            Time.timeScale = 0;

            if (Input.GetKeyDown(KeyCode.Space))
            {
                GameManager.Instance.RestartGame();
                return;
            }
        }
        if (isAlive)
        {
            //Si no hay inicio el dino se queda quieto
            if (!start)
            {
                Time.timeScale = 0f;
                if (Input.GetKeyDown(KeyCode.Space))
                {
                    // Inicior el juego
                    start = true;
                    Time.timeScale = 1;

                    GameManager.Instance.StartGameRemove();
                }
            }

            if (start)
            {


                // Win and Lose run before the point text and the miss penalty, so a drop to -5 is
                // caught on the next frame.
                Win();
                Lose();

                _pointstext.text = _points.ToString();
                Moving();

                if (_pointsmenos._destroyed)
                {
                 _points--;

                    _pointsmenos._destroyed = false;
                }
            }

        }

    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Animal"))
        {
            _points++;
            Destroy(collision.gameObject);
        }
    }

    void Win()
    {
        if (_points >= 16)
        {
            GameManager.Instance.IndexLoadLevel(2);
        }
    }
    void Lose()
    {
        // Points change by one at a time, so the count passes through -5 exactly and the equality
        // check catches it.
        if (_points == -5)
        {
            GameManager.Instance.GameOver();
            isAlive = false;
        }
    }

    private void Moving() 
    {

        float Movimiento = Input.GetAxis("Horizontal");

        _rb2D.velocity = new Vector2(Movimiento * _playerSpeed, _rb2D.velocity.y);

        // The 0.1 dead zone keeps small axis values from flipping the sprite, and the last facing
        // is kept while input is near zero.
        if (Movimiento > 0.1f)
        {
            GetComponent<SpriteRenderer>().flipX = false;
            _direction = Vector2.right;
        }
        else if (Movimiento < -0.1f)
        {
            GetComponent<SpriteRenderer>().flipX = true;
            _direction = Vector2.left;
        }
    }
}
