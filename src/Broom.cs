using UnityEngine;

/// <summary>
/// Sweeps the ice in front of the palet: the way it moves and the force it slices with.
/// </summary>
public class Broom : MonoBehaviour
{
    public float sliceForce = 10;

    public Vector3 direction => GetComponent<Rigidbody>().velocity.normalized;
}
