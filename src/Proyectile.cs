/*
 * Moves left at 8 units per second and deactivates itself after lifeTime seconds; RESET zeroes the
 * timer and reactivates it for reuse.
 */
using UnityEngine;

public class Proyectile : MonoBehaviour
{
    private float scrollSpeed = 8;
    private float lifeCount;

    [SerializeField] private float lifeTime;

    private void Start()
    {
        

    }

    private void Update()
    {
        transform.Translate(Vector2.left * scrollSpeed* Time.deltaTime);

        lifeCount += Time.deltaTime;
        if(lifeCount >= lifeTime)
        {
            gameObject.SetActive(false);
        }
    }

    public void RESET()
    {
        lifeCount = 0;
        gameObject.SetActive(true);
    }

}
