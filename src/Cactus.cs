/*
 * Periodically fires cactus projectiles from firePoint, reusing the first inactive object in the
 * pool.
 */
using UnityEngine;

public class Cactus : MonoBehaviour
{
    [SerializeField] Transform firePoint;
    [SerializeField] GameObject[] cactus;
   /// <summary>
   /// Starting at infinity makes the first Update attack at once.
   /// </summary>
   public float popCactus=Mathf.Infinity;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        popCactus += Time.deltaTime;
        // Integer Random.Range excludes its max, so the threshold is 2, 3 or 4 seconds, rerolled
        // every frame.
        if(popCactus >= Random.Range(2,5))
        {
            Attack();
            popCactus = 0;
        }
    }
    void Attack()
    {
       
        cactus[FindCactus()].transform.position=firePoint.position;
        cactus[FindCactus()].GetComponent<Proyectile>().RESET();
    }
   
    int FindCactus()
    {
        for(int i=0; i<cactus.Length; i++)
        {
            if(!cactus[i].activeInHierarchy)
            {
                return i;
            }
        }
        // When every pooled object is active, the first one is reused.
        return 0;
    }
}
