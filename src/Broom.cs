using UnityEngine;

/// <summary>
/// Sweeps the ice: the way the palet moves and the force it slices with.
/// </summary>
public class Broom : MonoBehaviour
{
    public float sliceForce = 10;

    public Vector3 direction => GetComponent<Rigidbody>().velocity.normalized;
}
