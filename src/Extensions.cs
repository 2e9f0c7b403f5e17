/*
 * Adds physics helpers: a short circle cast that tests for nearby colliders, and a dot-product
 * test for relative direction.
 */
using UnityEngine;

public static class Extensions
{
    private static LayerMask layerMask = LayerMask.GetMask("Default");

    public static bool Raycast(this Rigidbody2D rigidbody, Vector2 direction)
    {
        if(rigidbody.isKinematic) {
            return false;
        }

        float radius = 0.05f;
        float distance = 1f;

        RaycastHit2D hit = Physics2D.CircleCast(rigidbody.position, radius, direction.normalized, distance, layerMask);
        // A hit on this rigidbody's own collider counts as no contact.
        return hit.collider != null && hit.rigidbody != rigidbody;
    }

    public static bool DotTest(this Transform transform, Transform other, Vector2 testDirection)
    {
        Vector2 direction = (other.position - transform.position).normalized;
        // With a unit-length testDirection, 0.25 lets through targets within about 75 degrees of
        // it.
        return Vector2.Dot(direction.normalized, testDirection) > 0.25f;
    }
}
