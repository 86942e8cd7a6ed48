/*
 * Drives the chromatic aberration intensity and can restore the value read in Awake, so the field
 * must be wired before Awake runs.
 */
using UnityEngine;

public class PostProcessManager : MonoBehaviour
{
    #region PROPERTIES
    public static PostProcessManager Instance;

    [SerializeField] private ChromaticAberration chromaticAberration;
    private float startChromaAbe;
    #endregion

    private void Awake()
    {
        Instance = this;
        startChromaAbe = chromaticAberration.intensity;
    }

    public void SetChromaAbe(float value)
    {
        chromaticAberration.intensity = value;
    }

    public void SetChromaAbeToStart()
    {
        SetChromaAbe(startChromaAbe);
    }
}
