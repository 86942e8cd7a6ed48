/*
 * Plays clips by name on one 2D source, and Awake publishes the component through the static
 * Instance for other scripts.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    #region PROPERTIES
    public static AudioManager Instance;

    [SerializeField] private AudioSource source2D;
    [SerializeField] private AudioClip[] clips;
    #endregion

    private void Awake()
    {
        Instance = this;
    }

    public void Play2DSound(string name)
    {
        source2D.PlayOneShot(System.Array.Find(clips, c => c.name == name));
    }
}
