/*
 * Makes this object follow the Player-tagged object to the right only. Mathf.Max keeps x from ever
 * decreasing, so moving back left leaves it in place.
 */
using UnityEngine;

public class Sidescroll : MonoBehaviour
{
    private Transform player;

    private void Awake()
    {
        player = GameObject.FindWithTag("Player").transform;
    }

    private void LateUpdate()
    {
        Vector3 cameraPosition = transform.position;
        cameraPosition.x = Mathf.Max(cameraPosition.x, player.position.x);
        transform.position = cameraPosition;
    }
}
