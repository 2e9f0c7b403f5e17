/*
 * Moves the spawner side to side, flipping at Borde triggers, and spawns a random prefab from
 * _animals at its position every few seconds.
 */
using UnityEngine;

public class gun : MonoBehaviour
{
    private Rigidbody2D _rb2D;
    /// <summary>
    /// Starting at infinity makes the first Update spawn at once.
    /// </summary>
    public float _respawn = float.PositiveInfinity;
    public float _speed;
    public GameObject[] _animals;

    void Start()
    {
        _rb2D = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        _respawn += Time.deltaTime;
        // Integer Random.Range excludes the upper bound, so the threshold is 2, 3 or 4 seconds,
        // drawn again each frame.
        if (_respawn >= Random.Range(2,5))
        {
            Disparar();
            _respawn = 0;
        }
        _rb2D.velocity = new Vector2(1 * _speed, _rb2D.velocity.y);
    }

    public void Disparar()
    {
        Instantiate(_animals[Random.Range(0, _animals.Length)], this.transform.position, Quaternion.identity);
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Borde"))
        {
            transform.localScale = new Vector3(transform.localScale.x * -1, 1, 1);
            _speed *= -1;
        }
    }
}
