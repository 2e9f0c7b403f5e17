/*
 * Makes this object follow the Player-tagged object vertically while keeping its own x and z; that
 * tag must exist when Awake runs.
 */
using UnityEngine;

public class SideScrolling : MonoBehaviour
{
    private Transform player;

    private void Awake()
    {
        player = GameObject.FindWithTag("Player").transform;
    }

    private void LateUpdate()
    {
        Vector3 cameraPosition = transform.position;
        cameraPosition.y = player.position.y;
        transform.position = cameraPosition;
    }
}
