/*
 * Spawns copies of effect prefabs picked by name, either placed freely with a rotation and scale,
 * or offset from a parent and optionally attached to it.
 */
using UnityEngine;

public class ParticlesManager : MonoBehaviour
{
    #region PROPERTIES
    public static ParticlesManager Instance;

    [SerializeField] private GameObject[] particles;
    #endregion

    private void Awake()
    {
        Instance = this;
    }

    public void SpawnParticles(string name, Vector3 position, Vector3 rotation, Vector3 scale)
    {
        Transform particle = Instantiate(GetParticles(name)).transform;
        particle.position = position;
        particle.rotation = Quaternion.Euler(rotation);
        particle.localScale = scale;
    }

    // followParent keeps the effect on its parent, as the charge follows the palet being pulled
    public void SpawnParticles(string name, Transform parent, Vector3 position, bool followParent)
    {
        Transform particle = Instantiate(GetParticles(name), followParent ? parent : null).transform;
        // Set after parenting as a world position, so the offset from the parent is the same
        // either way.
        particle.position = parent.position + position;
    }

    private GameObject GetParticles(string name)
    {
        return System.Array.Find(particles, p => p.name == name);
    }
}
