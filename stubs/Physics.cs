// Stand-in for Unity's physics: boxes, and bodies sliding with drag, no gravity or contact response.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public enum ForceMode { Force, Impulse }

/// <summary>
/// Unlike Unity's Rigidbody, which falls under gravity by default and is stopped by colliders, this
/// one only slides and slows by drag.
/// </summary>
public class Rigidbody : Component
{
    public Vector3 velocity;
    public float mass = 1, drag;

    public Vector3 position { get => transform.position; set => transform.position = value; }

    // A force acts over one fixed step, an impulse at once
    public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) =>
        velocity += force * (mode == ForceMode.Force ? Time.fixedDeltaTime : 1) / mass;

    public void AddExplosionForce(float force, Vector3 explosionPosition, float radius)
    {
        Vector3 away = position - explosionPosition;
        AddForce(away.normalized * force * Mathf.Clamp(1 - away.magnitude / radius, 0, 1));
    }

    internal void Step()
    {
        position += velocity * Time.deltaTime;
        velocity *= Mathf.Clamp(1 - drag * Time.deltaTime, 0, 1);
        // Bodies this slow sleep
        if (velocity.magnitude < 0.1f) velocity = Vector3.zero;
    }
}

public class Collider : Component { public bool enabled = true, isTrigger; }
public class BoxCollider : Collider { public Vector3 size = Vector3.one; }

public class Collision
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
}

public record struct Ray(Vector3 origin, Vector3 direction);

public struct RaycastHit
{
    public Collider collider;
    public Transform transform => collider.transform;
}

public static class Physics
{
    public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray.origin, ray.direction, out hit);

    // The nearest box the ray enters; one it starts inside is not hit
    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance = float.PositiveInfinity)
    {
        hit = default;
        foreach (var collider in Colliders())
        {
            Vector3 center = collider.transform.position, half = Half(collider);
            float near = 0, far = maxDistance;
            for (int axis = 0; axis < 3; axis++)
            {
                float a = (center[axis] - half[axis] - origin[axis]) / direction[axis];
                float b = (center[axis] + half[axis] - origin[axis]) / direction[axis];
                near = Math.Max(near, Math.Min(a, b));
                far = Math.Min(far, Math.Max(a, b));
            }
            if (near > 0 && near <= far) (maxDistance, hit.collider) = (near, collider);
        }
        return hit.collider;
    }

    public static Collider[] OverlapBox(Vector3 center, Vector3 halfExtents) => Colliders()
        .Where(c => Enumerable.Range(0, 3).All(i => Math.Abs(center[i] - c.transform.position[i]) < halfExtents[i] + Half(c)[i])).ToArray();

    internal static IEnumerable<Collider> Colliders() => Engine.Live<Collider>().Where(c => c.enabled);
    internal static Vector3 Half(Collider collider) => ((BoxCollider)collider).size / 2;
}
