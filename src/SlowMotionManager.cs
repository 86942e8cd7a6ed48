/*
 * Drops the time scale on each DoSlowMotion call and, once real time has moved past the last call,
 * eases it back to 1.
 */
using UnityEngine;

public class SlowMotionManager : MonoBehaviour
{
    #region PROPERTIES
    public static SlowMotionManager Instance;

    [SerializeField] private float slowFactor = 0.2f;
    [SerializeField] private float recoverDuration = 1;
    private bool slowed;
    private float lastCall;
    #endregion

    private void Awake()
    {
        Instance = this;
    }

    private void Update()
    {
        // Eases back once the calls stop
        if (slowed && Time.unscaledTime > lastCall)
        {
            // With the defaults each real second adds 0.8, so recovering from 0.2 to 1 takes one
            // second, about 60 frames at 1/60 s.
            Time.timeScale = Mathf.Clamp(Time.timeScale + (1 - slowFactor) * Time.unscaledDeltaTime / recoverDuration, 0, 1);
            slowed = Time.timeScale < 1;
        }
    }

    public void DoSlowMotion(bool slow)
    {
        slowed = slow;
        lastCall = Time.unscaledTime;
        Time.timeScale = slow ? slowFactor : 1;
    }
}
